/*
 * Drives the home screen as a per-frame state machine held in m_iMainProgress: Update sends the
 * game-start request, loads the action-list JSON, optionally preloads a tutorial, builds the main
 * character and its collision model, plays the entry animation, then moves through the info
 * window, login bonus and tutorial into the idle main state. The network, loading, login bonus,
 * notice and coin-box procedures share m_iSubProgress, and each resets it to 0 before handing
 * control back. In the main state, taps and idle time pick a motion, face, hands and voice from
 * the loaded action list, and LateUpdate returns the character to its default action when the
 * timer runs out. Button and menu callbacks only record a target in m_iSceneID; SceneChange then
 * plays the exit animation and the change-scene state builds the next scene's parameters.
 */
using UnityEngine;

public class CHome : CSceneBase 
{
	//Inspector用
	public CInfoWindow 	m_InfoWindow = null;			//お知らせウィンドウ
	public GameObject CharaCamera;

	public GameObject m_HomeMainPanel = null;		//インアウト用

	public CRenderTexture m_RenderTexture = null;

	public GameObject m_CollisionModel;
	public Animator m_CollisionModelAnim;
	/// <summary>
	/// Assigned at runtime in CharacterCreate, where an Animator is added to the model's "neck"
	/// child, so an Inspector value is replaced.
	/// </summary>
	public Animator m_CollisionModelAnimHead;

	public CInformation m_Information;

	public UISprite PresentNewNum;
	public UILabel NextGoalText;
	public UISprite FriendNewNum;
	public GameObject FriendPresentPanel;
	public UISprite m_NotiNewNum;
	public UILabel m_NotiTextLabel;
	public UILabel m_NotiNewNumLabel;

	public CCoinBoxIcon m_coinBoxIcon;

	public GameObject m_CharacterNode;

	// レイ
	private RaycastHit m_Hit;
	private Ray m_Ray;

	//処理管理用定数
	private enum ePROG_UPDATE
	{
		ePROG_NET_START,				//ネットワーク処理開始
		ePROG_JSON,							//Json読み込み
		ePROG_TUTORIAL_LOAD,			//チュートリアルリソース管理ONGUI作成
		ePROG_TUTORIAL_LOAD_WAIT,		//チュートリアル読み込み待ち
		ePROG_START,					//シーン開始
		ePROG_FADE_WAIT,				//フェード終了待ち
		ePROG_SCENE_ANIM_START,			//シーン開始アニメーション
		ePROG_SCENE_ANIM_WAIT,			//シーン開始アニメーション終了待ち
		ePROG_INFO,						//情報ウィンドウ表
		ePROG_TUTORIAL,					//チュートリアル開始
		ePROG_TUTORIAL_WAIT,			//チュートリアル終了待ち
		ePROG_MAIN,						//メイン処理(入力待ち)
		ePROG_SCENE_OUT_WAIT,			//シーン終了アニメーション終了待ち
		ePROG_CHANGE_SCENE,				//シーン変更
		ePROG_NOTICE,					//お知らせ
		ePROG_LOGIN_BONUS,				//ログインボーナス
		ePROG_COINBOX,					//コインボックス

		ePROG_MAX,
	}

	private const int kIDOL_ID_OFFSET = (1);
	/// <summary>
	/// Seconds without a touch in the main state before an idle (eNO_USE) action is played.
	/// </summary>
	private const float kNO_USE_TIME = (15.0f);//何もしないモーション間の時間

	/// <summary>
	/// Step counter for CharacterCreate (0 create, 1 wait for load, 2 render texture).
	/// </summary>
	private int m_iCreateProgress = 0;
	private int m_iMainProgress = 0;
	/// <summary>
	/// Shared by NetworkSceneStart, LoadJson, LoginBonusProc, NoticeProc and CoinBoxProc; only one
	/// of them runs at a time and each sets it back to 0 when it moves m_iMainProgress on.
	/// </summary>
	private int m_iSubProgress = 0;	
	
	/// <summary>
	/// Accumulated only while no touch is held in ePROG_MAIN, reset to 0 by any touch and after a
	/// tap action ends.
	/// </summary>
	private float m_fScreenNoUseTime = 0.0f;

	/// <summary>
	/// Seconds since the current character action began; compared with the action's Time and with
	/// the 0.6 s return window in LateUpdate.
	/// </summary>
	private float m_fEventTime = 0.0f;
	/// <summary>
	/// Pending destination scene; -1 means none. SceneChange acts on it only while in ePROG_MAIN.
	/// </summary>
	private int m_iSceneID = -1;

	private Animator m_Animator;
	/// <summary>
	/// Class-specific entry picked from the action-list JSON in JsonSetup; CharacterCreate and all
	/// action setup read it, so JSON loading must finish first.
	/// </summary>
	private CHomeActionList.CClassData m_ActionList;
	/// <summary>
	/// Index into m_ActionList.ActionData of the action currently playing, chosen by
	/// CommunicationActionNumSetup.
	/// </summary>
	private int m_iActionNum = 0;
	private int m_iVoicePackID = 0;

	public enum eANIM_STATE
	{
		eANIM_STATE_OUT,
		eANIM_STATE_IN,
	}
	/// <summary>
	/// Tracks which of HomeMainIn / HomeMainOut was last played so MoveAnim does not restart the
	/// same clip.
	/// </summary>
	private eANIM_STATE m_AnimState = eANIM_STATE.eANIM_STATE_OUT;

	/// <summary>
	/// Non-negative values are matched directly against ActionData[].ActionID (eSTART 0, eNO_USE 1,
	/// eHEAD_TAP 2, eBREAST_TAP 3, eBODY_TAP 4); eRETURN marks the short window after the default
	/// action is restored and eNONE means no action.
	/// </summary>
	public enum eEVENT_TYPE
	{
		eRETURN = -2,
		eNONE = -1,
		eSTART=0,
		eNO_USE=1,
		eHEAD_TAP,
		eBREAST_TAP,
		eBODY_TAP,
	}
	private const float kMOT_MOVE_TIME = 0.5f;

	/// <summary>
	/// Parameters for entering this scene; m_bFade makes the start state run a fade-out and wait
	/// for it before the entry animation.
	/// </summary>
	public class CHomeCreateParam : CCreateSceneParameter
	{
		public float m_fBackBGTime;		//背景ロードフラグ
		public bool m_bFade = false;

		public CHomeCreateParam() : base()
		{
			m_fBackBGTime = 0.0f;
			m_bFade = false;
		}
	}

	/// <summary>
	/// Guards StartRenderTex so a second request during a running fade is ignored; cleared by
	/// UpdateRenderTex when the fade finishes.
	/// </summary>
	private bool m_bRenderingStart = false;
	/// <summary>
	/// Actors handed to StartRenderTex, kept so UpdateRenderTex can restore their layers and
	/// visibility afterwards.
	/// </summary>
	private CActorBase[] m_BackupRenTexObj;

	/// <summary>
	/// True while a character action is playing; blocks CharaEventListener from starting another
	/// until LateUpdate clears it.
	/// </summary>
	private bool m_bEventFlag = false;
	private CHome.eEVENT_TYPE m_eEventType = eEVENT_TYPE.eNONE;

	/// <summary>
	/// Label font sizes indexed by eFONT_SIZE, filled in Start as small 14, middle 18, big 26.
	/// </summary>
	private int[]	m_iFontSize = null;

	private enum eFONT_SIZE
	{
		eFONT_SIZE_SMALL,
		eFONT_SIZE_MIDDLE,
		eFONT_SIZE_BIG,

		eFONT_SIZE_MAX,
	};
	
	private enum eLOAD_TARGET
	{
		eACTION_LIST_JSON,

		eMAX
	}
	private int[] m_iLoadTarget;

	/// <summary>
	/// Position of the last idle pick within the subset of eNO_USE actions (not the ActionData
	/// index), used to avoid repeating it; -1 before any pick.
	/// </summary>
	private int m_iNoUseActionNum = -1;

	public CLoginBonus m_LoginBonus = null;

	private void Awake()
	{
	}

	void Start () 
	{
		// Every entry into the home scene loads the user save data, sets firstFlag to 1 and writes
		// it back.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>
									(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CUserParameter userData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>
									(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		userData.firstFlag = 1;
		CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		//必ずこの記述を初めに書く
		if (CSceneBase.m_CreateParam as CHomeCreateParam == null)
		{
			// Other scenes may leave a parameter of a different type in the shared static;
			// replacing it lets the later cast to CHomeCreateParam in the start state succeed.
			CSceneBase.m_CreateParam = new CHomeCreateParam();
		}

		// 変数の初期化
		m_iCreateProgress = 0;
		// All state is reset here, so re-entering the scene always begins from the network start
		// step.
		m_iMainProgress = (int)ePROG_UPDATE.ePROG_NET_START;
		m_fScreenNoUseTime = 0.0f;
		m_bEventFlag = false;
		m_fEventTime = 0.0f;
		m_iSceneID = -1;
		m_iActionNum = 0;
		m_iVoicePackID = 0;
		m_eEventType = eEVENT_TYPE.eNONE;

		m_Animator = m_HomeMainPanel.GetComponent<Animator>();
		m_AnimState = eANIM_STATE.eANIM_STATE_OUT;

		m_iFontSize = new int[(int)eFONT_SIZE.eFONT_SIZE_MAX]{ 14, 18, 26};

		m_iLoadTarget = new int[(int)eLOAD_TARGET.eMAX];

		// Input is masked from the first frame; the mask is lifted once the entry animation
		// completes.
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		return;

	}

	/// <summary>
	/// 通知の表示・非表示
	/// </summary>
	private void NotificationSetting()
	{
		// Both values come from the same new-notice data; the badge count picks a font size and
		// the text is shown in the notification label.
		int     num = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().information_count;
		string  text = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().information_string;
		int		iTempSize = 0;
		string	tempstr = string.Empty;
		if ( string.IsNullOrEmpty( text ) == false )
		{
			m_NotiNewNum.enabled = true;
			m_NotiNewNumLabel.enabled = true;
			m_NotiNewNumLabel.text = num.ToString();
			// Fewer digits get a bigger font: for example 7 uses 26, 42 uses 18 and 150 uses 14.
			if( num < 10 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_BIG];
			}
			else if( 10 <= num && num < 100 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_MIDDLE];
			}
			else
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_SMALL];
			}

			// A count of 0 with non-empty text still shows the text but hides the number badge.
			if( num == 0 )
			{
				m_NotiNewNumLabel.enabled = false;
				m_NotiNewNum.enabled = false;
			}
			else
			{
				m_NotiNewNumLabel.enabled = true;
				m_NotiNewNum.enabled = true;
			}
			m_NotiNewNumLabel.fontSize = iTempSize;
			// Turns each literal backslash-n pair in the server text into a real line break before
			// display.
			tempstr = System.Text.RegularExpressions.Regex.Replace( text, @"\\n", "\n" );
		}
		else
		{
			m_NotiNewNumLabel.enabled = false;
			m_NotiNewNum.enabled = false;
			tempstr = "通知なし";
		}

		m_NotiTextLabel.text = tempstr;

	}

	/// <summary>
	/// ともだち表示、非表示
	/// </summary>
	private void FriendSetting()
	{
		GameObject	label;
		UILabel		num;
		int			iTempSize = 0;

		int friend_num = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().friend_new_count;
		// The number label is looked up by name under the badge sprite on every call.
		label = FriendNewNum.gameObject.FindDeep("Fri_NewNum", true);
		num = label.GetComponent<UILabel>();
		if ( friend_num == 0 )
		{
			//ともだち新規がいないので表示しない
			num.enabled = false;
			FriendNewNum.enabled = false;
		}
		else
		{
			FriendNewNum.enabled = true;
			num.enabled = true;
			num.text = friend_num.ToString();
			// Same digit-based sizing as the notification badge: 1–9 big, 10–99 middle, 100 and
			// above small.
			if( friend_num < 10 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_BIG];
			}
			else if( 10 <= friend_num && friend_num < 100 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_MIDDLE];
			}
			else
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_SMALL];
			}
			num.fontSize = iTempSize;
		}
	}

	/// <summary>
	/// ネクストゴールの変更
	/// </summary>
	private void NextGoalSetting()
	{
		// The goal name gets the same backslash-n to line-break conversion as the notification
		// text.
		string tempstr = System.Text.RegularExpressions.Regex.Replace( CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetTargetParam().name, @"\\n", "\n" );

		NextGoalText.text = tempstr;
	}

	/// <summary>
	/// プレゼントの表示、非表示
	/// </summary>
	private void PresentSetting()
	{
		GameObject	label;
		UILabel		num;
		int			iTempSize = 0;

		int present_num = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().present_count;

		// Called at scene start and again after the login bonus, so a bonus that adds presents
		// updates the badge.
		label = PresentNewNum.gameObject.FindDeep("Pre_NewNum", true);
		num = label.GetComponent<UILabel>();
		if ( present_num == 0 )
		{
			//新規プレゼントがいないので表示しない
			num.enabled = false;
			PresentNewNum.enabled = false;
			// With no new presents the whole parent object of the badge is deactivated, not only
			// the sprite and label.
			PresentNewNum.gameObject.transform.parent.gameObject.SetActive( false );
		}
		else
		{
			PresentNewNum.enabled = true;
			num.enabled = true;
			num.text = present_num.ToString();
			if( present_num < 10 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_BIG];
			}
			else if( 10 <= present_num && present_num < 100 )
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_MIDDLE];
			}
			else
			{
				iTempSize = m_iFontSize[(int)eFONT_SIZE.eFONT_SIZE_SMALL];
			}
			num.fontSize = iTempSize;
		}
	}

	void Update () 
	{
		switch (m_iMainProgress)
		{
		// Normal flow: NET_START → JSON → (TUTORIAL_LOAD → TUTORIAL_LOAD_WAIT on first visit) →
		// START → (FADE_WAIT) → SCENE_ANIM_START → SCENE_ANIM_WAIT → INFO or LOGIN_BONUS →
		// TUTORIAL or MAIN.
		case (int)ePROG_UPDATE.ePROG_NET_START:
			NetworkSceneStart();
			break;
		case (int)ePROG_UPDATE.ePROG_JSON:
			LoadJson();
			break;
		case (int)ePROG_UPDATE.ePROG_TUTORIAL_LOAD:
			// Tutorial resources are loaded only when LoadJson found InfoWinFirst false, meaning
			// the info window has not yet been shown.
			CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( 1, 1 );
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_TUTORIAL_LOAD_WAIT;
			break;
		case (int)ePROG_UPDATE.ePROG_TUTORIAL_LOAD_WAIT:
			//クラス検索ONGUIの読み込みが終わったら
			if ( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true)
			{
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_START;
			}
			break;
		case (int)ePROG_UPDATE.ePROG_START:
			// CharacterCreate takes several frames and returns true only once the render texture
			// exists; until then this case repeats each frame.
			if (CharacterCreate() == true)
			{
				//お知らせをバナーに送る
				m_Information.SetBannerData( CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetInformationMax() );

				//フレンド&プレゼントの表示非表示
				FriendSetting();
				PresentSetting();

				// お知らせの表示
				NotificationSetting();
				// ネクストゴールの表示
				NextGoalSetting();

				CMonoSingleton<CCommonStatus>.Instance.SetNow();

				m_coinBoxIcon.Init();

				CPartyTrack.SendPartyTrack( CPartyTrack.PARTYTRACK_TYPE.GO_FIRST_HOME );

				// mst_class_id is 1-based; subtracting 1 turns it into the index into the class
				// BGM list, the same conversion JsonSetup and CharacterCreate use.
				int iBgmId = ((CAsGetMyCharacter)( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam() )).mst_class_id - 1;
				CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, (int)CSoundManager.eSoundResourceType.eSR_MUSIC, CDefine.ClassBGMList[iBgmId], false, 0, false, 0);
				CMonoSingleton<CCommonMenu>.Instance.SetClickActive( false );

				// m_CreateParam is guaranteed to be a CHomeCreateParam by the replacement in
				// Start.
				if (( m_CreateParam as CHomeCreateParam ).m_bFade == true)
				{
					CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f, 0);
					Debug.Log("fadeout");
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_FADE_WAIT;
				}
				else
				{
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_START;
				}
			}
			break;
		case (int)ePROG_UPDATE.ePROG_FADE_WAIT:
			if ( CMonoSingleton<CFadeManager>.Instance.IsFade() == false)
			{
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_START;
			}
			break;
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_START:
			//カメラを頭にフォーカス
			Vector3 pos = CharaCamera.transform.position;
			// Lines the camera up vertically with the character's head, lowered by a fixed small
			// offset; x and z stay as placed in the scene.
			pos.y = CMonoSingleton<CActorManager>.Instance.GetMainCharacter<CCharacter>().GetHeadPos().y - 0.00336995f;
			CharaCamera.transform.position = pos;

			// Fades the character in through the render texture and plays the panel, menu and
			// status entry animations.
			SceneAnim(true);

			m_iMainProgress = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_WAIT;
			break;
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_WAIT:

			// IsSceneEnterAnim is true only when the menu and status report playing animations and
			// the main panel's layer 0 has reached its end.
			if ( IsSceneEnterAnim() )
			{
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				CMonoSingleton<CCommonMenu>.Instance.SetClickActive( true );

				// On first visit the info window opens before the login bonus; otherwise it is
				// skipped.
				if ( CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst == false )
				{
					m_InfoWindow.PlayViewAnimation(true);
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_INFO;
				}
				else
				{
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_LOGIN_BONUS;
				}
			}
			break;
		case (int)ePROG_UPDATE.ePROG_INFO:
			//Jobとアニメーションによる終了待ち
			if ( m_InfoWindow.m_bVisible == true )
			{
				break;
			}
			//ウィンドウが閉じられたらコントロールマスク
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			if ( m_InfoWindow.IsPlayingAnimation() == false )
			{
				//アニメーション終了したら次へ
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_LOGIN_BONUS;
			}
			break;
		case (int)ePROG_UPDATE.ePROG_TUTORIAL:
			// Menu clicks are re-enabled before the tutorial runs; the control mask stays on until
			// the tutorial ends.
			CMonoSingleton<CCommonMenu>.Instance.SetClickActive( true );

			//メインチュートリアルを流す
			CMonoSingleton<CTutorialMain>.Instance.TutorialStart( 1, 1 );
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_TUTORIAL_WAIT;
			break;
		case (int)ePROG_UPDATE.ePROG_TUTORIAL_WAIT:
			//チュートリアルが終わったらマスク解除
			if ( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == false )
			{
				break;
			}
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAIN;
			break;
		case (int)ePROG_UPDATE.ePROG_LOGIN_BONUS:
			LoginBonusProc();
			break;
		case (int)ePROG_UPDATE.ePROG_MAIN:
			//Start内メイン処理
			CMonoSingleton<CNoticeWindowManager>.Instance.SetAwakeFlag(true);

			// Idle time only grows while touch 0 is not down; any touch resets it to 0.
			if (CSingleton<CTouch>.Instance.isTouch(0) == false)
			{
				m_fScreenNoUseTime += Time.deltaTime;
			}
			else
			{
				m_fScreenNoUseTime = 0;
			}

			//キャラクター操作検知
			CharaEventListener();

			if( CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst == false )
			{
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst = true;
			}

			// シーンの遷移予約をチェック
			SceneChange();
			
			break;
		case (int)ePROG_UPDATE.ePROG_SCENE_OUT_WAIT:
			
			// Reuses the entry check: the change happens once the menu, status and panel exit
			// animations report as described in IsSceneEnterAnim.
			if ( IsSceneEnterAnim() )
			{
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_CHANGE_SCENE;
			}
			break;
		case (int)ePROG_UPDATE.ePROG_CHANGE_SCENE:
			//シーン遷移開始
			bool bIsLoadSync = false;	//同期か非同期
			CSceneBase.CCreateSceneParameter pCreateParam = null;

			CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
			CCharacter mainChara = actorMgr.GetMainCharacter<CCharacter>();
			// Lip-sync is stopped before the character is detached so no voice continues into the
			// next scene.
			if (null != mainChara)
			{
				mainChara.StopLip(0.0f);
			}

			switch (m_iSceneID)
			{
			// Profile and class select receive a create parameter pointing back to home; the other
			// listed targets only choose synchronous loading, and any unlisted target passes a
			// null parameter with asynchronous loading.
			case (int)CSceneMgr.SCENE_INDEX.SI_PROFILE:
			{
					pCreateParam = new CProfile.CProfileCreateParam();
					(pCreateParam as CProfile.CProfileCreateParam).m_iBackSceneID = (int)CSceneMgr.SCENE_INDEX.SI_HOME;
			}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_CLASS_SELECT:
			{
					pCreateParam = new CIdolSelect.CIdolSelectCreateParam();
					(pCreateParam as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = (int)CSceneMgr.SCENE_INDEX.SI_HOME;
				}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_MUSIC_SELECT:
			{
					bIsLoadSync = true;
				}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_PRESENT:
			{
					bIsLoadSync = true;
				}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_TREND:
			{
					bIsLoadSync = true;
				}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_FRIEND:
			{
					bIsLoadSync = true;
				}
				break;
			case (int)CSceneMgr.SCENE_INDEX.SI_ICON:
			{
					bIsLoadSync = false;
				}
				break;

			default:
				break;
			}

			actorMgr.DetachMainCharacter();
			// Parking in ePROG_MAX makes Update a no-op so the change is requested only once.
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAX;

			CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, pCreateParam, bIsLoadSync, 0.2f);
			break;
		case (int)ePROG_UPDATE.ePROG_NOTICE:
			NoticeProc();
			break;
		case (int)ePROG_UPDATE.ePROG_COINBOX:
			CoinBoxProc();
			break;
		}

		return;
	}

	/// <summary>
	/// ログインボーナス処理
	/// </summary>
	private void LoginBonusProc()
	{
		switch (m_iSubProgress)
		{
		// Lifts the control mask so the login bonus can take input, then waits for it to finish
		// playing.
		case 0:
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_LoginBonus.Play();
			m_iSubProgress++;
			break;
		case 1:
			if (m_LoginBonus.IsPlay())
			{
				// 再生中は何もしない
				break;
			}
			m_iSubProgress = 0;

			// プレゼントの更新
			PresentSetting();

			// First visits continue to the tutorial; later visits go straight to the main state.
			if ( CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst == false )
			{
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_TUTORIAL;
			}
			else
			{
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAIN;
			}
			break;
		default:
			break;
		}

	}


	/// <summary>
	/// お知らせ
	/// </summary>
	private void NoticeProc()
	{
		switch (m_iSubProgress){
		case 0:
			// Sends the announcement check request, then waits on the same component until it
			// finishes.
			GetComponent<CHomeNetwork>().Request((int)CHomeNetwork.eREQUEST_TYPE.eREQUEST_CHECK_ANN);
			m_iSubProgress++;
			break;
		case 1:
			if (GetComponent<CHomeNetwork>().isRequest())
			{	//リクエスト終了するまで待つ
				break;
			}

			// シーン遷移へ
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAIN;
			// With no status codes returned, the notice's destination scene is stored so
			// SceneChange moves there on the next main frame; with codes, the mask raised by
			// ButtonClick is released and the player stays here.
			if (GetComponent<CHomeNetwork>().GetStatusCodes().Count <= 0)
			{
				m_iSceneID = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().information_move_scene;
				//情報の遷移先からシーン遷移
			}
			else
			{
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
			}
			m_iSubProgress =0;
			break;
		default:
			break;
		}
	}
	
	//***************************************
	//非同期ロード
	//***************************************
	private void LoadJson()
	{
		switch (m_iSubProgress)
		{
		case 0:
			// Resource manager returns a handle stored in m_iLoadTarget; the same handle is
			// polled, read by JsonSetup and then unloaded.
			m_iLoadTarget[(int)eLOAD_TARGET.eACTION_LIST_JSON] = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eRESOURCE_TYPE.eRT_OTHER_JSON, (int)CResourceManager.REFERENCE_TABLE_OTHER_JSON_INDEX.ROTJI_ACTION_LIST);
			m_iSubProgress++;
			break;
		case 1:
			if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadTarget[(int)eLOAD_TARGET.eACTION_LIST_JSON]) == true)
			{
				// Json解析開始
				JsonSetup();

				// 読み込んだリソースの片づけ
				CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadTarget[(int)eLOAD_TARGET.eACTION_LIST_JSON]);
				// InfoWinFirst false routes through tutorial loading before the scene start step.
				if ( CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst == false )
				{
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_TUTORIAL_LOAD;
				}
				else{
					m_iMainProgress = (int)ePROG_UPDATE.ePROG_START;
				}
				m_iSubProgress = 0;
			}
			break;
		}
		return;
	}

	/// <summary>
	/// Json解析
	/// </summary>
	private void JsonSetup()
	{
		CAsGetMyCharacter ui_response = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

		//クラス番号取得
		int iClassID = ui_response.mst_class_id - 1;

		//アドベンチャー用データ取得
		string txt = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadTarget[(int)eLOAD_TARGET.eACTION_LIST_JSON]);

		// The second argument is a caller label passed to the deserializer.
		CHomeActionList actionList = CHTLoadResourceManager.GetInstance().Deserialize<CHomeActionList>(txt, "CHome::JsonSetup()");
		//モーションをアイドルID・クラスIDが合ったものと入れ替える
		foreach(CHomeActionList.CActionList actionList2 in actionList.HomeActionList)
		{
			if (actionList2.IdolID == ui_response.mst_character_id)
			{
				// ClassData is indexed by the zero-based class (mst_class_id - 1).
				m_ActionList = actionList2.ClassData[iClassID];
				//音声ID設定
				m_iVoicePackID = actionList2.VoicePackID;
				break;
			}
		}
	}

	/// <summary>
	///  ネットワーク処理開始
	/// </summary>
	private void NetworkSceneStart()
	{
		switch (m_iSubProgress)
		{
		case 0:
			// Waits for any request still in flight from the previous scene before sending the
			// game-start request.
			if (GetComponent<CHomeNetwork>().isRequest() == false)
			{	//リクエスト終了してるか確認
				m_iSubProgress++;
			}
			break;
		case 1:
			//プロトコル通信開始
			GetComponent<CHomeNetwork>().Request((int)CHomeNetwork.eREQUEST_TYPE.eREQUEST_GAMESTART);	
			m_iSubProgress++;	
			break;
		case 2:
			if (GetComponent<CHomeNetwork>().isRequest() == false)
			{
				// After the game-start reply, the selected character and class IDs are stored in
				// the append save data, creating a new object if none was loaded.
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.HomeSceneFirstFlag = true;

				CMonoSingleton<CSaveDataManager>.Instance.Load<CAppEndParameter>
										(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
				CAppEndParameter appendData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CAppEndParameter>
										(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
				if (appendData == null)
				{
					appendData = new CAppEndParameter();
				}
				appendData.selectCharaID = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetSelectIdolMstID();
				appendData.selectClassID = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetSelectIdolClassMstID();
				CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eAPPEND_DATA );
				
				//ネットワーク処理終了
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_JSON;
				m_iSubProgress = 0;
			}
			break;
		default:
			break;
		}
		return;
	}
	
	void LateUpdate()
	{
		// Runs every frame, not only in the main state, so render-texture fades started during
		// entry or exit are closed out.
		UpdateRenderTex();	//レンダーテクスチャの描画終了確認

		if (true == m_bEventFlag)
		{
			m_fEventTime += Time.deltaTime;
			// Duration of the current action from the JSON; read every frame while an event runs.
			float fActionTime = m_ActionList.ActionData[m_iActionNum].Time;

			if(m_eEventType == eEVENT_TYPE.eRETURN)//タップ系モーション終了判定
			{
				//0.6f秒で復帰モーションに戻す
				if(m_fEventTime >= 0.6f)
				{
					m_fScreenNoUseTime = (0.0f);
					m_bEventFlag = false;
					m_fEventTime = 0.0f;
					m_eEventType = eEVENT_TYPE.eNONE;
				}
			}
			else if(m_fEventTime >= fActionTime)//何もしない系モーション用復帰コール
			{
				m_fEventTime = 0.0f;
				// The timer is reset first so the 0.6 s return window is counted from this point;
				// DefaultActionSetup switches the event type to eRETURN.
				DefaultActionSetup(eEVENT_TYPE.eRETURN);
			}
		}
	}

	/// <summary>
	/// レンダーテクスチャ開始処理
	/// </summary>
	/// <param name="a_iFadeInOutNum">0:インまず 1:アウトから</param>
	/// <param name="a_fFadeTime">フェード時間</param>
	/// <param name="a_ActorData">アクター情報配列</param>
	public void StartRenderTex(int a_iFadeInOutNum, float a_fFadeTime, CActorBase[] a_ActorData)
	{
		CRenderTexFadeManager RenTexPanel = CMonoSingleton<CRenderTexFadeManager>.Instance;

		//２度予約でフェードがオンになるのを防ぐため1回だけ
		if (false == m_bRenderingStart)
		{
			// 0 fades in, any other value fades out; SceneAnim passes 0 for entry and 1 for exit.
			if (0 == a_iFadeInOutNum){RenTexPanel.FadeIn(a_fFadeTime);}
			else {RenTexPanel.FadeOut(a_fFadeTime);}

			m_BackupRenTexObj = a_ActorData;

			m_RenderTexture.StartRendering();
			//レイヤー設定
			foreach (CActorBase Actor in a_ActorData)
			{
				if (null != Actor)
				{
					// Each actor's layer is saved and the actor is pointed at the render texture
					// so it draws through it during the fade; UpdateRenderTex restores the layer.
					Actor.BackupLayerNum();
					CCharacter Actor2 = Actor as CCharacter;
					Actor2.SetRenderTexObj(m_RenderTexture);
					// On fade-in the actors are shown here; CharacterCreate leaves the main
					// character hidden until this point.
					if (CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_IN == RenTexPanel.m_eRenderTexState)
					{
						Actor.SetActive(true);
					}
				}
			}
			RenTexPanel.gameObject.SetActive(true);

			m_bRenderingStart = true;
		}
	}

	/// <summary>
	/// レンダーテクスチャ描画終了確認、状態変更
	/// </summary>
	private void UpdateRenderTex()
	{
		if (false == m_bRenderingStart)
		{
			return;
		}
		CRenderTexFadeManager RenTexPanel = CMonoSingleton<CRenderTexFadeManager>.Instance;

		// When the panel reports the fade finished, rendering stops, layers are restored, and on a
		// fade-out the actors are hidden.
		if (false == RenTexPanel.IsFade())
		{
			m_RenderTexture.EndRendering();

			RenTexPanel.gameObject.SetActive(false);
			m_bRenderingStart = false;
			foreach (CActorBase Actor in m_BackupRenTexObj)
			{
				if (null != Actor)
				{
					Actor.RestoreLayerNum();
					if (CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_OUT == RenTexPanel.m_eRenderTexState)
					{
						Actor.SetActive(false);
					}
				}
			}
			// State goes back to none so the next StartRenderTex starts from a known state.
			RenTexPanel.m_eRenderTexState = CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_NONE;
			m_BackupRenTexObj = null;
		}

	}

	/// <summary>
	/// アニメーションイン、アウト処理
	/// </summary>
	/// <param name="a_bIn"></param>
	private void MoveAnim(bool a_bIn)
	{
		// Plays a clip only when the requested direction differs from the last one, so repeated
		// calls do not restart it.
		if (true == a_bIn && eANIM_STATE.eANIM_STATE_IN != m_AnimState)
		{
			m_AnimState = eANIM_STATE.eANIM_STATE_IN;
			m_Animator.Play("HomeMainIn");
		}
		else if (false == a_bIn && eANIM_STATE.eANIM_STATE_OUT != m_AnimState)
		{
			m_AnimState = eANIM_STATE.eANIM_STATE_OUT;
			m_Animator.Play("HomeMainOut");
		}
	}

	/// <summary>
	/// アニメ
	/// </summary>
	/// <returns></returns>
	private bool IsAnimEnd()
	{
		bool bEnd = false;
		
		// normalizedTime reaches 1.0 at the end of one pass of the clip on layer 0.
		if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			bEnd = true;
		}
		
		return bEnd;
	}

	/// <summary>
	/// シーン切り替わるときのアニメ
	/// </summary>
	/// <param name="bIn"></param>
	private void SceneAnim(bool bIn)
	{
		CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter mainChara = actorMgr.GetMainCharacter<CCharacter>();

		// Entry plays the menu and status animations here; for exit SceneChange plays them itself
		// when it needs them.
		if (true == bIn)
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(bIn);
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(bIn);
		}

		// Only the main character is faded; bIn true maps to 0 (fade in) and false to 1 (fade
		// out).
		CActorBase[] ActorData ={ mainChara };
		StartRenderTex(System.Convert.ToInt32(!bIn), 0.5f, ActorData);
		//ネクスト選手ランクのアニメーションは子オブジェクトなのでシーン遷移のアニメーションで同時再生されている
		MoveAnim(bIn);
	}

	/// <summary>
	/// シーン遷移アニメーションしているか
	/// </summary>
	/// <returns></returns>
	private bool IsSceneEnterAnim()
	{
		if (CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false)
		{
			return false;
		}
		if (CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false)
		{
			return false;
		}
		//メインアニメーションが終了するまで待つ
		if (IsAnimEnd() == false)
		{
			return false;
		}
		return true;
	}

	private void CharaEventListener()
	{
		bool bCharaTouch = false;
		bool bNoUse = false;
		//イベントシーン関係なし
		if (true == m_bEventFlag)
		{
			return;
		}

		// A tap counts when touch 0 ends; an idle action is considered only on frames without such
		// a release.
		if (CSingleton<CTouch>.Instance.GetTouchEnded(0))
		{
			//全コライダーオン
			foreach (CapsuleCollider col in m_CollisionModel.GetComponentsInChildren<CapsuleCollider>(true))
			{
				col.enabled = true; 
			}
			foreach (BoxCollider col in m_CollisionModel.GetComponentsInChildren<BoxCollider>(true))
			{
				col.enabled = true; 
			}

			Vector3 touchPos = Input.mousePosition;
			// The ray goes from the character camera through the pointer position at release.
			m_Ray = CharaCamera.GetComponent<Camera>().ScreenPointToRay(touchPos);

			if (Physics.Raycast(m_Ray, out m_Hit))
			{
				// レイが当たった場合の処理
				bCharaTouch = true;
			}

			//全コライダーオフ
			foreach (CapsuleCollider col in m_CollisionModel.GetComponentsInChildren<CapsuleCollider>(true)) 
			{
				col.enabled = false; 
			}
			foreach (BoxCollider col in m_CollisionModel.GetComponentsInChildren<BoxCollider>(true)) 
			{
				col.enabled = false; 
			}
		}
		else
		{
			// Idle action fires once 15 s without touch have built up; the tap-return path resets
			// the counter.
			if (m_fScreenNoUseTime >= kNO_USE_TIME)
			{
				bNoUse = true;
			}
		}
		if (!CMonoSingleton<CParamManager>.Instance.m_LocalParam.InfoWinFirst)
		{
			// First-visit greeting; if a tap also lands in this frame, the tap's setup below
			// replaces it.
			CommunicationSetup(eEVENT_TYPE.eSTART);
			m_bEventFlag = true;
		}


		//開始時 or 放置
		//レイが当たっていない or 画面を触っていない、いつものアクション
		if (true == bCharaTouch)
		{
			//ヒットしたパーツ
			string partsName = m_Hit.collider.gameObject.name;
			// Collider object names select the action type: "FACE" is a head tap, "P_arm_bust" a
			// breast tap, anything else a body tap.
			switch (partsName)
			{
				case "FACE":
					CommunicationSetup(eEVENT_TYPE.eHEAD_TAP);
					break;

				case "P_arm_bust":
					CommunicationSetup(eEVENT_TYPE.eBREAST_TAP);
					break;

				default:
					CommunicationSetup(eEVENT_TYPE.eBODY_TAP);
					break;
			}

			Debug.Log(m_Hit.collider.gameObject.name);

			// Tap sound effect is played for every character hit, whatever the part.
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundResourceType.eSR_CUE, 43, false);
			m_bEventFlag = true;
		}
		else if ( true == bNoUse )
		{
			//"触ってない時"
			CommunicationSetup(eEVENT_TYPE.eNO_USE);
			m_bEventFlag = true;
		}
	}

	/// <summary>
	/// 会話進行設定
	/// </summary>
	private void CommunicationSetup(eEVENT_TYPE a_eType)
	{
		CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter mainChara = actorMgr.GetMainCharacter<CCharacter>();

		if (null == mainChara)
		{
			return;
		}

		// Event type is stored first because its numeric value is the ActionID used to pick the
		// action.
		m_eEventType = a_eType;
	
		//タイプに応じたモーション＆ボイスID乱数で選出
		CommunicationActionNumSetup((int)m_eEventType);

		// All five IDs come from the same ActionData entry chosen just above.
		int iMotionID = m_ActionList.ActionData[m_iActionNum].MotionID;
		int iFaceID = m_ActionList.ActionData[m_iActionNum].FaceID;
		int iLFaceID = m_ActionList.ActionData[m_iActionNum].LeftHandID;
		int iRFaceID = m_ActionList.ActionData[m_iActionNum].RightHandID;
		int iVoiceID = m_ActionList.ActionData[m_iActionNum].VoiceID;

		CommunicationMotionSetup(iMotionID, kMOT_MOVE_TIME);
		//フェイス変更、ボイス変更、
		mainChara.m_MorphFace.Set(iFaceID, 0.2f);
		mainChara.m_MorphHand.Set(iLFaceID, iRFaceID, 0.5f);
		mainChara.ChangeLip(iVoiceID);
		// Voice is swapped then started at once with lip-sync.
		mainChara.PlayLip(0.0f);
	}

	/// <summary>
	/// 何もしない系モーション(放置系含む)準備処理
	/// </summary>
	/// <param name="a_eType">RETURN or NONE</param>
	private void DefaultActionSetup(eEVENT_TYPE a_eType)
	{
		CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter mainChara = actorMgr.GetMainCharacter<CCharacter>();

		if (null == mainChara)
		{
			return;
		}

		// Default action has no voice, so the lip-sync left from the previous action is not
		// changed here.
		int iMotionID = m_ActionList.DefActionData.MotionID;
		int iFaceID = m_ActionList.DefActionData.FaceID;
		int iLFaceID = m_ActionList.DefActionData.LeftHandID;
		int iRFaceID = m_ActionList.DefActionData.RightHandID;

		CommunicationMotionSetup(iMotionID, kMOT_MOVE_TIME);
		//フェイス変更、
		mainChara.m_MorphFace.Set(iFaceID, 0.2f);
		mainChara.m_MorphHand.Set(iLFaceID, iRFaceID, 0.5f);

		//コール終了処理
		m_eEventType = a_eType;
	}

	
	/// <summary>
	/// 会話時モーション設定
	/// </summary>
	/// <param name="a_iMotionID">会話モーションID</param>
	/// <param name="a_fTime">遷移時間</param>
	private void CommunicationMotionSetup(int a_iMotionID, float a_fTime)
	{
		CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
		CCharacter mainChara = actorMgr.GetMainCharacter<CCharacter>();

		if (null == mainChara)
		{
			return;
		}

		Debug.Log("[CommunicationMotionSetup] MotionID::" + a_iMotionID.ToString() );

		// Motion ID is applied to the character, and the same motion's parameter names drive both
		// collision animators.
		CCustomMotion pMusicMotion = mainChara.GetMusicMotion();
		if (null != pMusicMotion)
		{
			pMusicMotion.ChangeMotion(a_iMotionID, a_fTime);
			string strParamName = pMusicMotion.GetParamName(a_iMotionID);
			string strParamNameHead = pMusicMotion.GetParamNameHead(a_iMotionID);

			if( m_CollisionModelAnim != null )
			{
			//コリジョンモデルのモーション変更
				for( int i = 0; i < m_CollisionModelAnim.parameters.Length; i++ )
				{
					m_CollisionModelAnim.SetBool(pMusicMotion.GetParamName(i), false);
				}
				m_CollisionModelAnim.SetBool(strParamName, true);
			}

			if( m_CollisionModelAnimHead != null )
			{
				for( int i = 0; i < m_CollisionModelAnimHead.parameters.Length; i++ )
				{
					m_CollisionModelAnimHead.SetBool(pMusicMotion.GetParamNameHead(i), false);
				}
				m_CollisionModelAnimHead.SetBool(strParamNameHead, true);
			}
		}
		else
		{
			Debug.LogError("[CommunicationMotionSetup] Motion Null Error!!!");
		}
	}

	/// <summary>
	/// アクションID同一アクションの配列番号のランダム決め
	/// </summary>
	/// <param name="a_iActionID"></param>
	private void CommunicationActionNumSetup(int a_iActionID)
	{
		//タイプ数の数え上げ
		int iIDNum =0;
		// Counts how many entries carry this ActionID; e.g. IDs [0,1,2,1,1] and ID 1 give 3.
		for (int n = 0; n < m_ActionList.ActionData.Length;++n)
		{
			if (m_ActionList.ActionData[n].ActionID == a_iActionID)
			{	
				iIDNum++;
			}
		}

		bool bIsFinish = false;
		while (!bIsFinish)
		{
			// Random.Range with int bounds excludes the upper bound; with 0 candidates it returns
			// 0 and no entry is matched, leaving m_iActionNum unchanged.
			int iRnd = UnityEngine.Random.Range(0, iIDNum);

			//放置モーションのみ前に呼んだ番号と被らない処理
			if (a_iActionID == (int)eEVENT_TYPE.eNO_USE)
			{
				// Idle picks redraw until they differ from the last idle pick, unless only 0 or 1
				// candidates exist.
				if (m_iNoUseActionNum != iRnd || iIDNum <= 1)
				{
					m_iNoUseActionNum = iRnd;
					bIsFinish = true;
				}
				else
				{
					continue;
				}
			}
			else
			{
				bIsFinish = true;
			}

			int iTemp = 0;
			//actiondataの番号決定
			for (int n = 0; n < m_ActionList.ActionData.Length; ++n)
			{
				if (m_ActionList.ActionData[n].ActionID == a_iActionID)
				{
					if (iTemp == iRnd)
					{
						m_iActionNum = n;
						break;
					}
					else
					{
						iTemp++;
					}
				}
			}
		
		}
	}

	private void SceneChange()
	{
		// Runs each main frame; a pending target raises the mask and leaves the main state, so it
		// fires once.
		if (-1 != m_iSceneID)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			
			switch (m_iSceneID)
			{
			// Icon target also plays the menu and status exit and starts a 1 s fade with color
			// (0,0,0).
			case (int)CSceneMgr.SCENE_INDEX.SI_ICON:
					SceneAnim(false);
					CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(false);
					CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(false);
					CMonoSingleton<CFadeManager>.Instance.SetColor(0, 0, 0);
					CMonoSingleton<CFadeManager>.Instance.FadeIn(1.0f);
					break;

			// Present and music select skip the exit animation.
			case (int)CSceneMgr.SCENE_INDEX.SI_PRESENT:
			case (int)CSceneMgr.SCENE_INDEX.SI_MUSIC_SELECT:
				break;

			default:
					SceneAnim(false);
					CMonoSingleton<CCommonStatus>.Instance.SetClickActive(false);
					break;
			}

			m_iMainProgress = (int)ePROG_UPDATE.ePROG_SCENE_OUT_WAIT;
		}
	}

	/// <summary>
	/// クリックイベント受ける処理
	/// </summary>
	/// <param name="a_Obj">Unity engine</param>
	public void ButtonClick(GameObject a_Obj)
	{
		// Clicks are ignored outside the main state, including while another transition or request
		// is in progress.
		if ( m_iMainProgress != (int)ePROG_UPDATE.ePROG_MAIN )
		{
			return;
		}

		// クリック音再生
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundResourceType.eSR_CUE, 1, false);

		int isceneid = -1;
		
		switch (a_Obj.name)
		{
		case "Friend_Button":
			isceneid = ((int)CSceneMgr.SCENE_INDEX.SI_FRIEND);
			break;
		case "Present_Button":
			isceneid = ((int)CSceneMgr.SCENE_INDEX.SI_PRESENT);
			break;
		case "NextGoal":
			//ネクストゴールの設定によって遷移先IDが変わるよう指定を受けた
			isceneid = (CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetTargetParam().move_scene);
			break;
		case "Notification":
		{
			// お知らせに文字列が入っていないときは何もしない
			string  text = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().information_string;
			// Notice handling moves to ePROG_NOTICE, which sends a request and may set the
			// destination; no scene ID is set here.
			if ( string.IsNullOrEmpty( text ) == false )
			{
				CMonoSingleton<CControlMask>.Instance.SetActive( true );

				//お知らせをもろもろやる処理へ
				m_iMainProgress = (int)ePROG_UPDATE.ePROG_NOTICE;
			}
		}
			break;

		case "CoinBox_Button":
			// Coin box opens without a scene change; isceneid stays -1 so the check below does
			// nothing.
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_COINBOX;
			break;

		case "Cheer_Button":
			isceneid = ((int)CSceneMgr.SCENE_INDEX.SI_TREND);
			break;
		}

		// Only IDs in 0..SI_MAX-1 are accepted; unknown buttons leave -1 and are ignored.
		if (isceneid >= 0 && isceneid < (int)CSceneMgr.SCENE_INDEX.SI_MAX)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			m_iSceneID = isceneid;
		}
		return;
	}

	/// <summary>
	/// メイン参加ゲームオブジェクト生成
	/// </summary>
	/// <returns></returns>
	private bool CharacterCreate()
	{
		CActorManager actorMgr = CMonoSingleton<CActorManager>.Instance;
 		switch (m_iCreateProgress)
 		{
		case 0:
			{
				// Step 0 creates and attaches the character and needs m_ActionList from JsonSetup
				// for motion, morph, lip and class data.
				CCharacter chara = actorMgr.CreateActorComponent<CCharacter>();
				CCharacter.CSetupParameter charaParam = new CCharacter.CSetupParameter();
				CAsGetMyCharacter ui_response = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
				int classid = ui_response.mst_class_id - 1;
				// Colors are copied by the length of the parameter's list, so colorID must have at
				// least that many entries.
				int  []colorID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolWearColorID(ui_response.usr_character_id, ui_response.mst_class_id);
	
				// メインのキャラクタを取得する前に、存在していたらデタッチ要求を出しておく。
				actorMgr.DetachMainCharacter();
				// リソースを取得してモデルを差し替える
				charaParam.Create();
				int[] iModelIDList = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolResourceID();
				// Model IDs from the selected idol are copied into the setup parameter's list
				// created by Create().
				for (int modelNo = 0; modelNo < iModelIDList.Length; modelNo++)
				{
					charaParam.m_iModelIDList[modelNo]          = iModelIDList[modelNo];
					// Debug:ID確認用
					Debug.Log("[CharacterCreate] ModelID::" + charaParam.m_iModelIDList[modelNo].ToString() );
				}

				// 装着アクセサリを配置する
				chara.SetAccPartsID(CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolEquipAccessoryPartID());

				charaParam.m_iCategory                      = 1;
				charaParam.m_iMusicMotionID                 = m_ActionList.MotCtrlID;
				charaParam.m_iMorphID                       = m_ActionList.MorphPackID;
				charaParam.m_uiClassNum                     = (uint)classid;
				charaParam.m_sAttachNodeName                = "CharacterNode";
				//audio
				charaParam.m_iVoiceID                       = m_iVoicePackID;
				charaParam.m_iLipID	  = m_ActionList.LipPackID;

				//マスターのアイドルのID
				charaParam.m_iMstIdolID                     = ui_response.mst_character_id;

				// 衣装色を更新する
				for (int index = 0; index < charaParam.m_iColorIDList.Length; ++index)
				{
					charaParam.m_iColorIDList[index] = colorID[index];
				}

				actorMgr.AttachMainCharacter(chara, charaParam);
				CMonoSingleton<CBackGroundObject>.Instance.Attach(true);

				m_iCreateProgress++;
			}
			break;

			case 1:		
				CCharacter chara1 = actorMgr.GetMainCharacter<CCharacter>();
				// Step 1 waits for the model to load, applies the default action and starts its
				// motion.
				if ( true == chara1.IsLoadEnd() )
				{
					chara1.SetActive(true);
					DefaultActionSetup(eEVENT_TYPE.eNONE);
					chara1.GetMusicMotion().PlayMotion();
					CMonoSingleton<CRenderTexFadeManager>.Instance.m_RenderCamera = m_RenderTexture.m_RenderCamera;

					// Character is hidden again here; StartRenderTex shows it when the entry
					// fade-in begins.
					chara1.SetActive(false);

					//仮　触り判定モデル設定
					m_CollisionModel.SetActive(true);
					m_CollisionModelAnim = m_CollisionModel.GetComponent<Animator>();
					// Collision model uses the character's own controllers so it can play the same
					// motions.
					m_CollisionModelAnim.runtimeAnimatorController = chara1.GetMusicMotion().GetAnimator().runtimeAnimatorController;
					//頭用のアニメーターを追加
					m_CollisionModel.gameObject.FindDeep("neck", true).AddComponent<Animator>();
					m_CollisionModelAnimHead = m_CollisionModel.gameObject.FindDeep("neck", true).GetComponent<Animator>();
					m_CollisionModelAnimHead.runtimeAnimatorController = chara1.GetMusicMotion().GetAnimatorHead().runtimeAnimatorController;
					m_CollisionModel.transform.localPosition = chara1.GetPosition();
					m_CollisionModel.transform.localScale = chara1.GetScale();

					//欠伸などの時に背中にコライダをつける。スケール調整のために真下にコアのオブジェクトを置いているため処理を微調整
					GameObject Core = m_CollisionModel.gameObject.FindDeep("core", true);
					Vector3 tempScale = Core.transform.localScale;
					// Divides by the parent's scale so the core's effective scale equals
					// CollModelScale; e.g. scale 1.0 under a parent scaled 2 gives local 0.5.
					tempScale.x = m_ActionList.CollModelScale / m_CollisionModel.transform.localScale.x;
					tempScale.y = m_ActionList.CollModelScale / m_CollisionModel.transform.localScale.y;
					tempScale.z = m_ActionList.CollModelScale / m_CollisionModel.transform.localScale.z;
					Core.transform.localScale = tempScale;

					foreach (CapsuleCollider col in m_CollisionModel.GetComponentsInChildren<CapsuleCollider>(true)) 
					{
						col.enabled = false; 
					}
					foreach (BoxCollider col in m_CollisionModel.GetComponentsInChildren<BoxCollider>(true)) 
					{
						col.enabled = false; 
					}

					//ネクストはカメラの角度の都合で毎回ずれているのでずれをここで補正
					Vector3 temp = new Vector3(0,m_ActionList.YRotValue,0);
					Quaternion YRotValue =  Quaternion.Euler(temp);
					m_CharacterNode.transform.localRotation = YRotValue;

	                // ネクスト選手視点追従
	                chara1.m_EyeController.FollowObject(CharaCamera, 0.0f, 0, true);

					m_iCreateProgress++;
				}
			break;

		case 2:
			//レンダーテクスチャ作成
			if (CMonoSingleton<CRenderTexFadeManager>.Instance.CreateRenderTex(Screen.width, Screen.height))
			{
				return true;
			}
			break;
		}
		return false;
	}

	public void ChangeScene( CCommonMenu a_menu )
	{
		// 現在表示しているシーンへの遷移要求は無視
		if ( CMonoSingleton<CSceneManager>.Instance.IsSameScene( a_menu.m_SceneID ) )
		{
			return;
		}
		// シーン遷移の予約
		if ( a_menu.m_SceneID != -1 )
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );

			m_iSceneID = a_menu.m_SceneID;
		
			Debug.Log( "Change Scene:" + a_menu.m_SceneID );
		}
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		// シーンの遷移予約
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		m_iSceneID = a_status.m_SceneID;
		
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}

	public void ChangeBannerScene( CInformation a_Info )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		m_iSceneID = a_Info.m_iSceneID;
		Debug.Log("Change Banner");
	}

	public void SceneChangeEvent( CWebView a_webview )
	{
		// Closes the info window first, then records the web view's destination.
		m_InfoWindow.PlayViewAnimation(false);
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_webview.m_ToSceneNo;
		Debug.Log("Scene Change " + a_webview.m_ToSceneNo);
	}
	/// <summary>
	/// コインボックス処理
	/// </summary>
	private void CoinBoxProc()
	{
		switch (m_iSubProgress){
		case 0:
			// Opens the coin box icon and sends the obtain request; once the request finishes the
			// icon resumes and control returns to the main state.
			m_coinBoxIcon.Open();
			GetComponent<CHomeNetwork>().Request((int)CHomeNetwork.eREQUEST_TYPE.eREQUEST_OBTAIN_COINBOX);
			m_iSubProgress++;
			break;
		case 1:
			if (GetComponent<CHomeNetwork>().isRequest())
			{	//リクエスト終了するまで待つ
				break;
			}
			m_coinBoxIcon.Resume();
			m_iMainProgress = (int)ePROG_UPDATE.ePROG_MAIN;
			m_iSubProgress = 0;
			break;
		default:
			break;
		}
	}
}
