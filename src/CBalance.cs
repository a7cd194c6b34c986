//=================================================
//@Brief:バランス定義.
//=================================================
public static class CBalance
{
	/// <summary>
	/// Accessory part IDs. Part 5 takes the place of the head (CCharacter uses it as the head
	/// object), so no separate head is waited for when a slot holds it.
	/// </summary>
	public enum eID
	{
		ID_NONE = 0,
		ID_SOCKS = 5,
	}
}
