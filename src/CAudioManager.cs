//==============================================================
/**
 * 演出用サウンドの番号
*/
public class CAudioManager
{
	/// <summary>
	/// BGM のパック(ファイルID)
	/// </summary>
	public enum eBGMPACK
	{
		BGM_JINGLE_4	= 4,
	}

	/// <summary>
	/// ジングルのキューID
	/// </summary>
	public enum eBGM
	{
		BGM_JINGLE39	= 39,
		BGM_JINGLE40	= 40,
		BGM_JINGLE41	= 41,
		BGM_JINGLE42	= 42,
		BGM_JINGLE44	= 44,
		BGM_JINGLE45	= 45,
		BGM_JINGLE49	= 49,
		BGM_JINGLE50	= 50,
		BGM_JINGLE54	= 54,
		BGM_JINGLE55	= 55,
	}

	/// <summary>
	/// 演出SE のキューID
	/// </summary>
	public enum eSE
	{
		SE_ROYAL_2	= 2,
		SE_ROYAL_3	= 3,
		SE_ROYAL_4	= 4,
	}
}
