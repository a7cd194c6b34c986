//==============================================================
/**
 * アイコン管理の定義
*/
public class CIconManager
{
	/// <summary>
	/// アイコンの土台に使うアトラスのデータID
	/// </summary>
	public enum eICON_ATLAS
	{
		COSTUME		= 1,	// 衣装
		COIN_GREEN	= 2,	// コイン(緑)
	}
}
