/// <summary>
/// 共通メニュー・共通ステータスから移る先のシーン(値は CSceneList.eSCENE)
/// </summary>
public enum SCENE_NAME
{
	HOME			= CSceneList.eSCENE.eHOME,					// ホーム
	ACTIVITY		= CSceneList.eSCENE.eACTIVITY,				// 活動
	STRENGTH_SELECT	= CSceneList.eSCENE.eCOSTUME_IDOL_STATUS,	// 強化
	GACHA			= CSceneList.eSCENE.eGACHA,					// ガチャ
	SHOP			= CSceneList.eSCENE.eSHOP,					// ショップ
	PRODUCE_ONE		= CSceneList.eSCENE.eSTORY,					// ストーリー(メニュー)
	MYBOX			= CSceneList.eSCENE.eITEM_LIST,				// マイボックス
	MYPROFILE		= CSceneList.eSCENE.ePROFILE,				// プロフィール
	SELECT_IDOL		= CSceneList.eSCENE.eIDOL_SELECT,			// アイドル選択
	MAX				= CSceneList.eSCENE.eMAX,
}
