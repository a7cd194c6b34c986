/// <summary>
/// リソースのカテゴリ(初期化リストの行番号)
/// </summary>
public enum EF_CATEGORY_LIST
{
	ID_PLACE_DATA	= CResourceManager.eCATEGORY.eCATEGORY_MST_DATA,		// 外部に置くテーブルデータ
	ID_MAX			= 21,		// カテゴリ数
}
