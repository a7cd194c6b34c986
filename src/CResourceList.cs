/// <summary>
/// 演出で読み込むモデルのカテゴリ(初期化リストの行番号)
/// <para>ダウンロードのリソースリストは CDownloadManager.CResourceList です</para>
/// </summary>
public static class CResourceList
{
	public enum eCATEGORY
	{
		MSTID	= eOBJECT_TYPE.eMODEL,					// キャラクターモデル(必須)
		BG		= CResourceManager.eType.eType_Mesh,	// 背景
		DANCE	= CResourceManager.eType.eType_Mesh,	// ステージ演出
	}
}
