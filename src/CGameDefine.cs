//=================================================
//@Brief:ゲームの定義.
//=================================================
public static class CGameDefine
{
	/// <summary>Model categories given as an actor's master idol ID.</summary>
	public enum MstIdolID
	{
		Item = 0,
	}
}
