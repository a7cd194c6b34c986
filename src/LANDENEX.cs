/// <summary>
/// リソース一覧ツールの定義
/// </summary>
namespace LANDENEX
{
	/// <summary>
	/// リソースのカテゴリ(初期化リストの行番号)
	/// </summary>
	public enum eCATEGORY
	{
		ATLAS_UI_VIEWER	= CResourceManager.eCATEGORY.eATLAS,		// UIアトラス
		DDS_TEXTURE		= CResourceManager.eCATEGORY.eCATEGORY_TEXTURE,		// テクスチャ
		PREFAB_ITEM		= 10,		// アイテムのプレハブ
		MATERIAL_PARAM	= 14,		// マテリアル設定
	}
}
