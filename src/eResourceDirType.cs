/// <summary>
/// リソースの置き場所の種類ごとのカテゴリ(初期化リストの行番号)
/// </summary>
public enum eResourceDirType
{
	eATLAS	= CResourceManager.eCATEGORY.eATLAS,				// UIアトラス
	eTABLE	= CResourceManager.eCATEGORY.eCATEGORY_TABLE_DATA,	// 組み込みのテーブル
}
