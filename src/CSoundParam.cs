//==============================================================
/**
 * サウンドのファイル番号
*/
public class CSoundParam
{
	/// <summary>
	/// SE のファイルID(ボタンの共通音は共通SEファイルのキュー)
	/// </summary>
	public enum eNo
	{
		BtCommon1	= 8,	// ボタン共通音1
		BtCommon2	= 8,	// ボタン共通音2
	}
}
