/// <summary>
/// ゲーム全体の定義
/// </summary>
public static class GlobalDefine
{
	/// <summary>
	/// リソースの種類ごとのカテゴリ(初期化リストの行番号)
	/// </summary>
	public enum eCategoryTag
	{
		eRAW_JPG	= CResourceManager.eCATEGORY.eCATEGORY_TEXTURE,	// 画像
		ePREFAB		= LANDENEX.eCATEGORY.PREFAB_ITEM,				// プレハブ
	}
}
