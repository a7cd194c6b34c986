/// <summary>
/// Keeps the static screen tables; m_SceneInfo is indexed by eSCENE, while m_SceneJsonID follows a
/// different order of its own.
/// </summary>
public class CSceneList
{
	/// <summary>
	/// Broad group of a screen; Launch is declared here but no entry in m_SceneInfo uses it.
	/// </summary>
	public enum ESceneLargeAttribute
	{
		/// <summary>
		/// Launch is 0, the default of the enum, so a default stSceneInfo reports this attribute.
		/// </summary>
		Launch,//起動直後
		Home,//ホーム
		Other,//その他
	}
	
	//シーンリスト
	public enum eSCENE
	{
		/// <summary>
		/// Values run from 0 with no gaps, and each value is used as an index into m_SceneInfo, so
		/// any new screen must be added both here and in the table at the same position.
		/// </summary>
		eTITLE,					//ゲームタイトル画面
		eHOME,					//ホーム画面
		eMENU,					//プレイヤーメニュー
		eADVENTURE,				//冒険
		eSTORY,					//ストーリー
		ePRESENT,				//プレゼント
		eMUSIC_REBOOT,			//新楽曲リスト
		eMANAGE,				//マネージメント
		eIDOL_SELECT,			//アイドル選択
		eCOSTUME_NEW,			//新衣装リスト
		eSHOP,					//ショップ
		eSETTING,				//ゲーム設定
		eCHALLENGE,				//闘技場
		eHELP,					//ヘルプ
		eSUPPORT,				//お問い合わせ
		ePROFILE,				//プレイヤー情報
		eCOS_CATALOG,			//衣装カタログ
		eITEM_LIST,				//保持アイテム一覧
		eDATA_CHANGE,			//データの引き継ぎ
		eACTIVITY,				//アクティビティ
		eSTREET_LIVE,			//ライブシーン
		eMUSIC_SELECT,			//選曲
		eGACHA,					//ガチャ
		eCOSTUME_IDOL_STATUS,	//衣装かアイドルの強化
		eCOSTUME_LIST,			//衣装一覧
		eCOSTUME_STRENGTHENING,	//衣装強化
		eGACHA_PRODUCTION,		//ガチャ演出
		eMUSIC_RESULT,			//楽曲結果
		eGACHA_WAIT,			//ガチャ演出待ち
		eFRIEND,				//ライバル
		eRESOURCE_DOWNLOAD,		//リソースダウンロード
		eAFTER_TITLE,			//ログイン処理
		eADD_IDOL_SELECT,		//ライブに追加するアイドル
		eEVENT_TOP,             //イベントトップ
		eRANKING,               //ランキング
		ePHOTO_MODE,            //フォトモード

		/// <summary>
		/// Marks the count of screens, not a screen; m_SceneInfo is expected to hold exactly this
		/// many entries, one per value above.
		/// </summary>
		eMAX,					//最大値
	};

	/// <summary>
	/// Display settings for one screen: the scene name, the class name, the large attribute
	/// (launch, home or other) and whether tips are shown while it loads.
	/// </summary>
	public struct stSceneInfo
	{
		public string m_sceneName;
		public string m_className;
		public ESceneLargeAttribute m_sceneLargeAttribute;
		public bool m_displayTipsWhileLoading;
		/// <summary>
		/// Takes the four fields in declaration order; nothing is checked, so an empty scene or
		/// class name is stored as given.
		/// </summary>
		public stSceneInfo ( string a_scene, string a_class, ESceneLargeAttribute in_sceneLargeAttribute, bool in_displayTipsWhileLoading)
		{
			m_sceneName = a_scene;
			m_className = a_class;
			m_sceneLargeAttribute = in_sceneLargeAttribute;
			m_displayTipsWhileLoading = in_displayTipsWhileLoading;
		}
	};
	//シーン情報テーブル
	//必ずeSCENEの順番で定義してください
	public static stSceneInfo[] m_SceneInfo = 
	{
		//シーン名		クラス名
		new stSceneInfo("Title",		"CTitle",				ESceneLargeAttribute.Other,		true ), //ゲームタイトル画面
		new stSceneInfo("Home",			"CHome",				ESceneLargeAttribute.Home,		true ), //ホーム画面
		new stSceneInfo("Menu",			"CMenu",				ESceneLargeAttribute.Home,		true ), //プレイヤーメニュー
		new stSceneInfo("Adventure",	"CAdventure",			ESceneLargeAttribute.Other,		true ), //冒険
		new stSceneInfo("Story",		"CStoryMain",			ESceneLargeAttribute.Home,		true ), //ストーリー
		new stSceneInfo("Present",		"CPresent",				ESceneLargeAttribute.Home,		true ), //プレゼント
		new stSceneInfo("MusicReboot",	"CMusicMainReboot",		ESceneLargeAttribute.Other,	    true ), //楽曲リスト
		new stSceneInfo("Manage",		"CManageMain",			ESceneLargeAttribute.Home,		true ), //マネージメント
		new stSceneInfo("IdolSelect",	"CIdolSelect",			ESceneLargeAttribute.Home,		true ), //アイドル選択
		new stSceneInfo("CostumeNew",	"CCostumeNew",			ESceneLargeAttribute.Other,	    true ), //新衣装リスト
		new stSceneInfo("Shop",			"CShop",				ESceneLargeAttribute.Home,		true ), //ショップ
		new stSceneInfo("Setting",		"CSetting",				ESceneLargeAttribute.Home,		true ), //ゲーム設定
		new stSceneInfo("Challenge",	"CChallenge",			ESceneLargeAttribute.Home,		true ), //闘技場
		new stSceneInfo("Help",			"CHelp",				ESceneLargeAttribute.Home,		true ), //ヘルプ
		new stSceneInfo("Support",		"CSupportMain",			ESceneLargeAttribute.Home,		true ), //お問い合わせ
		new stSceneInfo("Profile",		"CProfile",				ESceneLargeAttribute.Home,		true ), //プレイヤー情報
		new stSceneInfo("CosCatalog",	"CCosCatalog",			ESceneLargeAttribute.Home,		true ), //衣装カタログ
		new stSceneInfo("ItemList",		"CItemList",			ESceneLargeAttribute.Home,	    true ), //保持アイテム一覧
		new stSceneInfo("DataChange",	"CDataChange",			ESceneLargeAttribute.Home,		true ), //データの引き継ぎ
		new stSceneInfo("Activity",		"CActivityMain",		ESceneLargeAttribute.Other,	    true ), //アクティビティ
		new stSceneInfo("StreetLive",	"CStreetLive",			ESceneLargeAttribute.Other,	    true ), //ライブシーン
		new stSceneInfo("MusicSelect",	"CStageSelectMain",		ESceneLargeAttribute.Other,	    true ), //選曲
		new stSceneInfo("Gacha",		"CGachaMain",			ESceneLargeAttribute.Other,	    true ), //ガチャ
		new stSceneInfo("CostumeIdolStatus", "CCostumeIdolStatusMain",	ESceneLargeAttribute.Home,	true ),//衣装かアイドルの強化
		new stSceneInfo("CostumeList",		 "CCostumeListMain",		ESceneLargeAttribute.Home,	true ),	//衣装一覧
		new stSceneInfo("CostumeStrengthening", "CCostumeStrengthening",ESceneLargeAttribute.Other,	    true ), //衣装強化
		new stSceneInfo("GachaProduction", "CGachaProduction",			ESceneLargeAttribute.Other,	    false ), //ガチャ演出
		new stSceneInfo("MusicResult",	"CResultMain",					ESceneLargeAttribute.Other,	    false ), //楽曲結果
		new stSceneInfo("GachaWait","CGachaWait",						ESceneLargeAttribute.Other,	    true ), //ガチャ演出待ち
		new stSceneInfo("Friend",		"CFriend",						ESceneLargeAttribute.Other,	    true ), //ライバル
		new stSceneInfo("ResourceDownload","CResourceDownloadScene",	ESceneLargeAttribute.Other,	    true ), //リソースDL
		new stSceneInfo("AfterTitle",	"CAfterTitle",					ESceneLargeAttribute.Other,	    true ), //ログイン
		new stSceneInfo("AddIdolSelect","CAddIdolSelect",				ESceneLargeAttribute.Other,	    true ), //ライブに追加で使用するアイドル
		new stSceneInfo("EventTop","CEventMain",						ESceneLargeAttribute.Other,	    true ), //イベントトップ
		new stSceneInfo("Ranking","CRankingMain",						ESceneLargeAttribute.Other,	    true ), //ランキング
		new stSceneInfo("PhotoMode","CPhotoMode",						ESceneLargeAttribute.Other,	    true ), //フォトモード
	};
	//CSV記載順に並べ替える(シーンではない為、ESceneリストに追加していない為、追加)
	public static int[] m_SceneJsonID = 
	{
		//JSON
		0,
		208,	//CCostumeIdolStatusMain,//衣装かアイドルの強化
		212,	//CCostumeListMain,//衣装一覧
		193,	//CStreetLive,	//ライブシーン
		220,	//CResourceDownloadScene,//リソースDL
		216,	//CRankingMain,//ランキング
		235,	//CPhotoMode,//フォトモード
		211,	//CAddIdolSelect,//ライブに追加で使用するアイドル
		209,	//CMusicSelectMain,//選曲画面
		234,	//CEventMain,//イベントトップ
		219,	//CAfterTitle,//ログイン用
		218,	//CGachaProduction,//ガチャ演出用
		195,	//CResultMain,	//楽曲結果
		207,	//CGachaMain,	//ガチャ
		222,	//CSupportMain,	//お問い合わせ
		217,	//CGachaWait,	//ガチャ演出待ち
		196,	//CDataChange,	//データの引き継ぎ
		210,	//CCostumeStrengthening,//衣装強化
		201,	//CItemList,			//保持アイテム一覧
		191,	//CActivityMain,		//アクティビティ
		221,	//CTitle,		//ゲームタイトル画面
		214,	//CHome,			//ホーム画面
		206,	//CMenu,			//プレイヤーメニュー
		197,	//CAdventure,	//冒険
		198,	//CStoryMain,	//ストーリー
		199,	//CPresent,		//プレゼント
		204,	//CMusicMainReboot,	//楽曲リスト	
		213,	//CManageMain,	//マネージメント
		205,	//CIdolSelect,	//アイドル選択
		203,	//CCostumeNew,	//新衣装リスト	
		0,	//CShop(現状使用していない)
		194,	//CSetting,	//ゲーム設定
		192,	//CChallenge,	//闘技場
		202,	//CHelp,		//ヘルプ
		236,	//CProfile,		//プレイヤー情報
		237,	//CCosCatalog,	//衣装カタログ
	}; 
}
