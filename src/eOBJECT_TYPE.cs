/// <summary>
/// 表示するオブジェクトの種類(読み込みカテゴリ)
/// </summary>
public enum eOBJECT_TYPE
{
	eMODEL	= 1,	// キャラクターモデル
}
