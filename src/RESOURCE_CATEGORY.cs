/// <summary>
/// 部品・ステータス表示が読み込むリソースのカテゴリ(初期化リストの行番号)
/// </summary>
public enum RESOURCE_CATEGORY
{
	ASSET_BUNDLE	= CResourceManager.eCATEGORY.eATLAS,	// アセットバンドルのアトラス
	ATLAS_CATEGORY	= CResourceManager.eCATEGORY.eATLAS,	// UIアトラス
	FONT_CATEGORY	= 4,									// フォント
}
