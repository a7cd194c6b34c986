/*
 * Runs the stage-select scene. A step machine in Update handles the one-time startup: the network
 * request, the music list load, the tutorial and the fade-out. It then idles in the main loop
 * until m_iSceneID is set, and after that it fades, releases and hands off to the chosen scene
 * with that scene's own create parameter. Inside the scene, button callbacks and coroutines move
 * between three panels (area/stage selection, friend selection and costume set), using m_Mode,
 * m_isButtonDown and the touch-blocking m_BoxCollider as shared guards. Popups park the step
 * machine in eMAX_POPUP_WAIT, and several coroutines poll for that step to end so they know when
 * the popup has closed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class CStageSelectMain : CSceneBase
{
	/// <summary>
	/// Scene create parameter carrying an event flag, which is false unless the creator sets it.
	/// </summary>
	public class CMusicSelectMainCreateParam : CCreateSceneParameter
	{
		public bool m_bEvent;

		public CMusicSelectMainCreateParam()
		{
			m_bEvent = false;
		}
	};

	//-----------------------------------------------------
	// ステップ.
	//-----------------------------------------------------
	/// <summary>
	/// 遷移先のシーン (CSceneList.eSCENE の値)
	/// </summary>
	private enum eSCENE
	{
		/// <summary>
		/// Each member aliases a CSceneList.eSCENE value, so the int m_iSceneID can be compared
		/// against these casts and passed straight to ChangeScene.
		/// </summary>
		MUSIC_MAIN			= CSceneList.eSCENE.eMUSIC_REBOOT,
		MUSIC_SELECT		= CSceneList.eSCENE.eMUSIC_SELECT,
		ACTIITY				= CSceneList.eSCENE.eACTIVITY,
		EVENT_MUSIC_SELECT	= CSceneList.eSCENE.eEVENT_TOP,
		COSTUME_CREATE		= CSceneList.eSCENE.eIDOL_SELECT,
		MAIN_SCREEN			= CSceneList.eSCENE.eHOME,
		PROFILE				= CSceneList.eSCENE.ePROFILE,
	}

	/// <summary>
	/// Startup steps run in declaration order because most cases advance with ++m_Step, so
	/// reordering members changes the sequence. eMAX_POPUP_WAIT is only entered by direct
	/// assignment and returns to eMAIN_LOOP.
	/// </summary>
	private enum eSTEP
	{
		eSTART = 0,
		eNETWORK,
		eNETWORK_END,
		eLIST_LOAD_END,
		eSETUP,
		eTUTORIAL_LOAD,
		eTUTORIAL_LOAD_WAIT,
		eFADE_OUT,
		eFADE_OUT_WAIT,
		eTUTORIAL,
		eTUTORIAL_WAIT,
		eMAIN_LOOP,
		eWAIT_FADE,
		eWAIT_PREVIEWEND,
		eCHANGE_SCENE,
		eMAX_POPUP_WAIT,
		eEND
	};

	/// <summary>
	/// Holds an eSTEP value as int and starts at eSTART (0).
	/// </summary>
	private int m_Step;
	/// <summary>
	/// -1 means no destination has been chosen; any other value makes eMAIN_LOOP begin leaving the
	/// scene.
	/// </summary>
	private int m_iSceneID = -1;

	/// <summary>
	/// Tracks which panel is showing; eANIMATION is set while a panel-transition coroutine runs.
	/// </summary>
	private enum eMODE
	{
		eMUSIC_SELECT = 0,
		eFRIEND_SELECT = 1,
		eCOSTUME_SET = 2,
		eANIMATION = 3
	};

	//-----------------------------------------------------
	// 変数.
	//-----------------------------------------------------
	[SerializeField] CStageSelect m_StageSelect;
	[SerializeField] CMusicCostumeSet m_CostumeSet;
	[SerializeField] CMusicList m_MusicList;
	[SerializeField] CMusicFriendSelect m_MusicFriendSelect;
	[SerializeField] Animator m_ToMusicFadeAnim;
	[SerializeField] CGenkiCheckDialog m_GenkiCheckDialog;

	[SerializeField] CMusicSelectNetwork m_Network;

	[SerializeField] CPopup m_Popup;

	/// <summary>
	/// Activated to block touches while a transition or request runs, and deactivated when a
	/// transition finishes or a start request fails.
	/// </summary>
	[SerializeField] public GameObject m_BoxCollider;

	[SerializeField] UITexture m_bg;
	[SerializeField] UITexture m_bgSwap;

	[SerializeField] CStageSelectCharacter m_character;
	[SerializeField] CStageSelectCharacter2D m_character2d;
	/// <summary>
	/// Reads through to the 2D character's resource; EmuCostumeSetToMusicCheck checks it for null
	/// before playing the voice.
	/// </summary>
	CCharaResource.CDataList m_ChrResource{ get { return m_character2d.m_ChrResource; } }

	private eMODE m_Mode = eMODE.eMUSIC_SELECT;
	/// <summary>
	/// Re-entrancy guard: set when an input is accepted and cleared by the coroutine that input
	/// started, so a second tap during a transition is ignored.
	/// </summary>
	private bool m_isButtonDown = false;

	/// <summary>
	/// Both flags are set from asynchronous callbacks (character load in eSETUP, background load in
	/// Start), and eFADE_OUT waits for both.
	/// </summary>
	bool isCharacterLoadComplete = false;
	bool isBGTextureLoadComplete = false;

	/// <summary>
	/// Master stage id of the last clicked stage; it is sent with the start request and written to
	/// the music save data.
	/// </summary>
	public int m_stage_id;

	/// <summary>
	/// The coin form takes the required and owned counts; the item form below takes the item name,
	/// the required count and the owned count.
	/// </summary>
	private const string AREA_OPEN_CONFIRM_COIN = "コインを\n{0}消費して\nこのエリアを開放しますか？\n\n所持コイン：{1}";
	private const string AREA_OPEN_CONFIRM_ITEM = "{0}を\n{1}消費して\nこのエリアを開放しますか？\n\n所持数：{2}";
	private const string AREA_OPEN = "エリアを開放しました！";
	private const string AREA_OPEN_FAIL_ITEM = "アイテムが足りません！";
	private const string AREA_OPEN_FAIL_COIN = "コインが足りません！";


	/// <summary>
	/// 初期化.
	/// </summary>
	private void Start()
	{
		//バックグラウンド消す.
		CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive( false );

		// Runs in parallel with the step machine; eFADE_OUT will not fire until this callback has
		// set isBGTextureLoadComplete.
		CMonoSingleton<CCommonStatus>.Instance.SetUseAllStatusView( true );

		StartCoroutine( LoadBG( delegate( Texture2D tex )
		{
			m_bg.mainTexture = tex;
			isBGTextureLoadComplete = true;
		} ) );

		//アイドルIDから曲を再生
		int instrumentMstID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1;
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_BGM, ( int )SoundDefine.eSoundID_Select.SOUND_SELECT_BGM, CDefine.ClassBGMList[instrumentMstID] );
	}


	/// <summary>
	/// メインループ.
	/// </summary>
	private void Update()
	{
		// Each frame handles only the current step; a waiting step just breaks until its condition
		// holds.
		switch( m_Step )
		{
		case ( int )eSTEP.eSTART:
			{
				++m_Step;
				break;
			}
		case ( int )eSTEP.eNETWORK:
			{
				//受け取り申請.
				if( m_Network.isRequest() == false )
				{
					m_Network.Request( CMusicSelectNetwork.REQUEST_TYPE.MUSIC );
					++m_Step;
				}
				break;
			}
		case ( int )eSTEP.eNETWORK_END:
			{
				if( m_Network.isRequest() == false )
				{
					CMonoSingleton<CCommonStatus>.Instance.SetNow();

					++m_Step;
				}
				break;
			}
		case ( int )eSTEP.eLIST_LOAD_END:
			{
				// SetMusicList in eSETUP needs the list to be fully loaded first.
				if( m_MusicList.IsLoadEnd() == true )
				{
					++m_Step;
				}

				break;
			}
		case ( int )eSTEP.eSETUP:
			{
				m_MusicList.SetMusicList();

				// The character load completes asynchronously and is checked at eFADE_OUT.
				m_character2d.Load( delegate { isCharacterLoadComplete = true; } );

				++m_Step;
				break;
			}
		case ( int )eSTEP.eTUTORIAL_LOAD:
			{
				//チュートリアルデータ取得リクエスト.
				CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( CTutorialMain.eTUTORIAL_TYPE.MUSIC_SELECT );

				++m_Step;
				break;
			}
		case ( int )eSTEP.eTUTORIAL_LOAD_WAIT:
			{
				//データ取れていなかったら最後まで飛ばされない.
				if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true )
				{
					// Started only once tutorial data is ready; its completion is one of the three
					// eFADE_OUT conditions.
					m_StageSelect.FuncStart();

					++m_Step;
				}

				break;
			}

		case ( int )eSTEP.eFADE_OUT:
			{
				// All three must hold: stage select start has finished, the character has loaded
				// and the background texture has loaded.
				if (m_StageSelect.IsFuncStartEnd () && isCharacterLoadComplete && isBGTextureLoadComplete)
				{
					//フェードアウト開始.
					CMonoSingleton<CFadeManager>.Instance.FadeOut( 1.0f, 0 );
					++m_Step;
				}
				break;
			}
		case ( int )eSTEP.eFADE_OUT_WAIT:
			{
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
				{
					// Once the screen fade finishes, the 3D character is set up and the status
					// bar, back button and stage select play their in-animations together.
					m_character.Setup( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id, CDefine.IDOL_UI_FILE_NAME );

					CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
					CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
					m_StageSelect.PlayInAnim(true);
					++m_Step;
				}

				break;
			}
		case ( int )eSTEP.eTUTORIAL:
			{
				// The tutorial starts only after the stage select in-animation ends, so it
				// overlays a finished screen.
				if( m_StageSelect.IsPlayAnimEnd() == true )
				{
					CMonoSingleton<CTutorialMain>.Instance.TutorialStart( CTutorialMain.eTUTORIAL_TYPE.MUSIC_SELECT );
					++m_Step;
				}

				break;
			}
		case ( int )eSTEP.eTUTORIAL_WAIT:
			{
				if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true )
				{
					m_Step++;
				}

				break;
			}

		//メインループ.
		case ( int )eSTEP.eMAIN_LOOP:
			{
				if( m_iSceneID != -1 )
				{
					// Leaving also waits for any pending request, such as START_CHEER sent from
					// the costume check.
					if( m_Network.isRequest() == false )
					{
						CMonoSingleton<CFadeManager>.Instance.SetColor(0,0,0);
						// Only these five destinations get a 0.2 fade here; the music path already
						// faded instantly in EmuCostumeSetToMusic.
						if( m_iSceneID == ( int )eSCENE.ACTIITY ||
							m_iSceneID == ( int )eSCENE.EVENT_MUSIC_SELECT ||
							m_iSceneID == ( int )eSCENE.COSTUME_CREATE ||
							m_iSceneID == ( int )eSCENE.MAIN_SCREEN ||
							m_iSceneID == ( int )eSCENE.PROFILE )
						{
							CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.2f, 0 );
						}
						++m_Step;
					}
				}
				break;
			}
		case ( int )eSTEP.eWAIT_FADE:
			{
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
				{
					// Costume set resources are released only after the fade completes.
					Release();
					++m_Step;
				}

				break;
			}
		case ( int )eSTEP.eWAIT_PREVIEWEND:
			{
				// Waits until no preview BGM channel is partway through a volume fade (see
				// IsFadePreview).
				if( IsFadePreview() == false )
				{
					++m_Step;
				}

				break;
			}
		case ( int )eSTEP.eCHANGE_SCENE:
			{
				// Each destination gets its own create-parameter type. An id that matches none of
				// these branches changes no scene, but the step still moves to eEND.
				if( m_iSceneID == ( int )eSCENE.MUSIC_MAIN )
				{
					CMusicListParam.CMusicData musicParam = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
					CMusicMainReboot.CMusicMainCreateParam Param = new CMusicMainReboot.CMusicMainCreateParam();

					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, Param );
				}
				else if( m_iSceneID == ( int )eSCENE.ACTIITY )
				{
					CActivityMain.CActivityMainCreateParam Param = new CActivityMain.CActivityMainCreateParam();

					Param.m_bFade		= true;

					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, Param );
				}
				else if ( m_iSceneID == ( int )eSCENE.EVENT_MUSIC_SELECT )
				{
					CSceneBase.CCreateSceneParameter Param = new CSceneBase.CCreateSceneParameter();

					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, Param );
				}
				else if( m_iSceneID == ( int )eSCENE.PROFILE )
				{
					// 作成用情報作成
					CProfile.CProfileCreateParam Param = new CProfile.CProfileCreateParam();
					// Profile and idol select are both given the music select scene as their
					// return target.
					Param.m_iBackSceneID = ( int )eSCENE.MUSIC_SELECT;
					Param.m_bOutFade = true;
					CMonoSingleton<CSceneManager>.Instance.ChangeScene( ( int )eSCENE.PROFILE, Param );
				}
				else if( m_iSceneID == ( int )eSCENE.COSTUME_CREATE )
				{
					CIdolSelect.CIdolSelectCreateParam Param = new CIdolSelect.CIdolSelectCreateParam();
					Param.m_iBackSceneID = ( int )eSCENE.MUSIC_SELECT;
					Param.m_bOutFade = true;
					CMonoSingleton<CSceneManager>.Instance.ChangeScene( ( int )eSCENE.COSTUME_CREATE, Param );
				}
				else if( m_iSceneID == ( int )eSCENE.MAIN_SCREEN )
				{
					CHome.CHomeCreateParam createParam = new CHome.CHomeCreateParam();
					createParam.m_bFade = true;

					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iSceneID, createParam );
				}

				// eEND has no case, so Update runs no further steps after the handoff.
				m_Step = ( int )eSTEP.eEND;
				break;
			}
		case ( int )eSTEP.eMAX_POPUP_WAIT:
			{
				// Polls the popup only while IsPlayingAnimation is true; any pressed button hides
				// it and returns to the main loop, which is the change WaitRequest and
				// AreaOpenEffect wait for.
				if( m_Popup.IsPlayingAnimation() == true )
				{
					CPopup.ePOPUP_BUTTON_RET	ret = m_Popup.GetPushButton();
					if( ret != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE )
					{
						m_Popup.PlayViewAnimation( false );
						m_Step = ( int )eSTEP.eMAIN_LOOP;
					}
				}
				break;
			}
		}

		// Setting the serialized flag in the inspector runs DEBUG_GetAssist once, because the flag
		// is cleared before the coroutine starts.
		if(DEBUG_EXEC)
		{
			DEBUG_EXEC = false;
			StartCoroutine(DEBUG_GetAssist(
				delegate ()
				{
					Debug.Log("Get Assist Success !!");
				}
			));
		}
	}

	void Release()
	{
		// Called from eWAIT_FADE when the scene is being left.
		m_CostumeSet.Release();
	}

	/// <summary>
	/// ボタンを押された.
	/// </summary>
	public void MusicSelectToFriendSelect()
	{
		// Reached from ChangeFriend after a stage click. It rejects the input while a transition
		// runs, while the stage select animation is unfinished, or while CCommonStatus reports
		// IsPlayingAnimation false.
		if( m_isButtonDown == true ) return;

		if( m_StageSelect.IsPlayAnimEnd() == false )
		{
			return;
		}

		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			return;
		}

		m_isButtonDown = true;

		m_BoxCollider.SetActive( true );

		if( m_Mode != eMODE.eANIMATION )
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 2 );
			StartCoroutine( EmuMusicSelectToFriendSelect() );
		}
	}

	public void FriendSelectToCostumeSet()
	{
		if( m_isButtonDown == true ) return;

		if( m_StageSelect.IsPlayAnimEnd() == false )
		{
			return;
		}

		// Same guards as MusicSelectToFriendSelect, plus the friend panel must report that a
		// selection can be entered.
		if( m_MusicFriendSelect.IsEnterOK() == false )
		{
			return;
		}

		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			return;
		}

		m_isButtonDown = true;

		m_BoxCollider.SetActive( true );

		if( m_Mode != eMODE.eANIMATION )
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 2 );
			StartCoroutine( EmuFriendSelectToCostumeSet() );
		}
	}

	public void CostumeSetToMusic()
	{
		// Returns early while IsNetworkEnd reports true. The m_isButtonDown check is done inside
		// the coroutine, after the collider is already active.
		if(m_GenkiCheckDialog.IsNetworkEnd())
		{
			return;
		}

		m_BoxCollider.SetActive( true );

		StartCoroutine( EmuCostumeSetToMusicCheck() );
	}

	/// <summary>
	/// 戻るボタン.
	/// </summary>
	public void TouchBackButton()
	{
		if( m_isButtonDown == true ) return;

		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			return;
		}

		if(m_GenkiCheckDialog.IsNetworkEnd())
		{
			return;
		}

		m_isButtonDown = true;

		m_BoxCollider.SetActive( true );

		switch( m_Mode )
		{
		case eMODE.eMUSIC_SELECT:
			// From the stage list, back returns to the area list; from the area list, it leaves
			// the scene.
			if (m_StageSelect.state == CStageSelect.STATE.STAGE_SELECT)
			{
				StartCoroutine(ChangeStageToArea());
			}
			else
			{
				// A nonzero selected event id sends the player to the event top scene; otherwise
				// it goes to home.
				if( CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID != 0 )
				{
					m_iSceneID = ( int )eSCENE.EVENT_MUSIC_SELECT;
				}
				else
				{
					m_iSceneID = ( int )eSCENE.MAIN_SCREEN;
				}
			}
			break;

		case eMODE.eFRIEND_SELECT:
			if( m_Mode != eMODE.eANIMATION )
			{
				StartCoroutine( EmuFriendSelectToMusicSelect() );
			}
			break;

		case eMODE.eCOSTUME_SET:
			if( m_Mode != eMODE.eANIMATION )
			{
				StartCoroutine( EmuCostumeSetToFriendSelect() );
			}
			break;

		case eMODE.eANIMATION:
			break;
		}
	}


	private IEnumerator EmuCostumeSetToMusicCheck()
	{
		// Ends at once if another input already holds the guard.
		if( m_isButtonDown == true ) yield break;

		int iCodeSetNum = m_CostumeSet.GetCoordSetNum();

		string sAssistUserID = m_MusicFriendSelect.GetAssistUserID();

		// A -1 set number is only logged; the request still proceeds with it.
		if ( iCodeSetNum == -1 )
		{
			Debug.LogError( "WearSet Num Error" );
		}

		string assist_usr_ID = m_MusicFriendSelect.GetAssistUserID();
		string assist_coordinate_ID = m_MusicFriendSelect.GetAssistCoordinateID();

		// Assist user, auto mode, combined id and start parameters are all set on m_Network before
		// START_CHEER is sent.
		m_Network.SetAssistUser(m_MusicFriendSelect.GetAssistUserID(), m_MusicFriendSelect.GetAssistCoordinateID());
		m_Network.SetAutoMode(0);
		m_Network.SetAssistUserCoordID(GetAssistUserCoordID());
		m_Network.SetStartCheerParams(0, m_stage_id, assist_usr_ID, assist_coordinate_ID, iCodeSetNum);
		m_Network.Request( CMusicSelectNetwork.REQUEST_TYPE.START_CHEER );

		// Waits one frame, then saves the selection to music save data while the request is still
		// in flight.
		yield return null;

		CMusicParameter musicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		musicParam.m_SelectWearSetNum = iCodeSetNum;
		musicParam.m_AssistUserID     = assist_usr_ID;
		// The music id is taken from the stage master entry of the clicked stage.
		musicParam.mst_music_id       = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStageFromMstID(m_stage_id).mst_music_id;
		musicParam.mst_stage_id       = m_stage_id;
		CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		while( m_Network.isRequest() == true )
		{
			yield return 0;
		}

		// On success, input stays locked, the card URL save starts, EmuCostumeSetToMusic waits for
		// it, and the selection voice plays if a character resource exists.
		if( m_Network.IsStartCheer() == true )
		{
			m_isButtonDown = true;

			m_BoxCollider.SetActive( true );

			CMonoSingleton<CCoordinateCardResourceManager>.Instance.SaveURL();

			StartCoroutine( EmuCostumeSetToMusic() );

			if( m_ChrResource != null ){
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_VOICE, m_ChrResource.MusicSelectVoicePackID, m_ChrResource.MusicSelectVoiceCueID );
			}
		}
		else
		{
			CAsGetNowPlayerStatusAll param = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
			CAsGetStageList stage		   = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStageFromMstID(m_stage_id);
			// 体力不足
			if( m_Network.recentCode == 30201 ){
				// Marked as stamina shortage. If the maximum stamina can cover the cost, the
				// stamina dialog opens; otherwise, e.g. max 50 against cost 60, a popup says to
				// level up.
				if( param.max_stamina >= stage.cost_stamina )
				{
					m_GenkiCheckDialog.gameObject.SetActive(true);
					m_GenkiCheckDialog.StartDialogAnim(true);
				}
				else
				{
					m_Popup.Create( "体力が不足しています。\n\n体力はレベルアップする事で最大値がアップすることがあります。\nレベルアップしてから再度チャレンジしてみましょう！", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
					m_Popup.PlayViewAnimation( true );
					m_Step = ( int )eSTEP.eMAX_POPUP_WAIT;
				}
			}else{
				// Every other failure code is shown as a coin shortage.
				m_Popup.Create( "コインが不足しています。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				m_Popup.PlayViewAnimation( true );
				m_Step = ( int )eSTEP.eMAX_POPUP_WAIT;
			}

			// Unblocks touches so the popup or dialog can be used.
			m_BoxCollider.SetActive( false );
		}
	}

	private IEnumerator EmuCostumeSetToMusic()
	{
		// Steps: play the fade animation, wait until it completes a pass, wait for the URL save,
		// fade instantly, then set the destination for eMAIN_LOOP to act on.
		m_ToMusicFadeAnim.Play( "FadeIn" );

		yield return 0;

		while( IsPlayFadeAnim() == false )
		{
			yield return 0;
		}

		while( CMonoSingleton<CCoordinateCardResourceManager>.Instance.IsEndSaveURL() == false ){
			yield return 0;
		}

		CMonoSingleton<CFadeManager>.Instance.FadeIn( 0, 0 );
		yield return 0;

		m_iSceneID = ( int )eSCENE.MUSIC_MAIN;

		m_isButtonDown = false;
	}

	public bool IsPlayFadeAnim()
	{
		bool bRet = false;

		// True once layer 0's current state has played one full pass; e.g. 0.5 (halfway) returns
		// false and 1.0 returns true.
		if( m_ToMusicFadeAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f )
		{
			bRet = true;
		}

		return bRet;
	}


	private IEnumerator EmuMusicSelectToFriendSelect()
	{
		// Shared transition pattern: set eANIMATION, start the outgoing animations, yield one
		// frame so the animation flags update, wait for both, swap the active panels, play the
		// incoming animation, then set the new mode and clear the guard and collider.
		m_Mode = eMODE.eANIMATION;

		m_StageSelect.PlayOutAnim(true);
		CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( false );
		yield return 0;

		while( m_StageSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}

		// Waits for CCommonStatus to report IsPlayingAnimation true again, the same state the
		// button handlers require.
		while( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			yield return 0;
		}

		m_StageSelect.gameObject.SetActive( false );

		m_MusicFriendSelect.gameObject.SetActive( true );
		
		m_MusicFriendSelect.PlayInAnim();

		yield return 0;

		while( m_MusicFriendSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}

		// The web view opens only after the friend panel's in-animation has ended.
		m_MusicFriendSelect.StartWebView();
		m_Mode = eMODE.eFRIEND_SELECT;

		m_isButtonDown = false;

		m_BoxCollider.SetActive( false );

	}

	private IEnumerator EmuFriendSelectToCostumeSet()
	{
		m_Mode = eMODE.eANIMATION;

		// The web view is closed before any outgoing animation.
		m_MusicFriendSelect.EndWebView();
		m_MusicFriendSelect.PlayToCodeAnim();
		CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
		yield return 0;

		while( m_MusicFriendSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}


		while( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			yield return 0;
		}

		m_CostumeSet.gameObject.SetActive( true );
		// The costume set is released and set up fresh on every entry; event-specific setup runs
		// only when an event is selected.
		m_CostumeSet.Release();
		m_CostumeSet.Setup();
		if( CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID != 0 )
		{
			m_CostumeSet.EventSetup();
		}
		m_CostumeSet.PlayInAnim();

		yield return 0;

		while( m_CostumeSet.IsPlayAnim() == false )
		{
			yield return 0;
		}

		// Scrolling waits until the in-animation has finished.
		m_CostumeSet.ScrollToSelected();

		//end

		m_Mode = eMODE.eCOSTUME_SET;

		m_isButtonDown = false;

		m_BoxCollider.SetActive( false );
	}

	private IEnumerator EmuFriendSelectToMusicSelect()
	{
		m_Mode = eMODE.eANIMATION;

		m_MusicFriendSelect.EndWebView();
		m_MusicFriendSelect.PlayToMusicSelectAnim();
		CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
		yield return 0;

		while( m_MusicFriendSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}

		while( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			yield return 0;
		}

		m_MusicFriendSelect.gameObject.SetActive( false );

		m_StageSelect.gameObject.SetActive( true );

		// The 2D character, hidden by ChangeFriend, fades back in over 0.5 before the stage select
		// plays its in-animation.
		yield return StartCoroutine( m_character2d.Show( 0.5f ) );

		m_StageSelect.PlayInAnim(false);

		yield return 0;

		while( m_StageSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}

		//end

		m_Mode = eMODE.eMUSIC_SELECT;

		m_isButtonDown = false;

		m_BoxCollider.SetActive( false );
	}

	private IEnumerator EmuCostumeSetToFriendSelect()
	{
		m_Mode = eMODE.eANIMATION;

		// Reverse of EmuFriendSelectToCostumeSet: costume set out, then friend panel in and web
		// view reopened.
		m_CostumeSet.PlayOutAnim();
		CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( false );
		yield return 0;

		while( m_CostumeSet.IsPlayAnim() == false )
		{
			yield return 0;
		}

		while( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			yield return 0;
		}

		m_CostumeSet.gameObject.SetActive( false );

		m_MusicFriendSelect.PlayFromCodeAnim();

		yield return 0;

		while( m_MusicFriendSelect.IsPlayAnimEnd() == false )
		{
			yield return 0;
		}

		m_MusicFriendSelect.StartWebView();
		//end

		m_Mode = eMODE.eFRIEND_SELECT;

		m_isButtonDown = false;

		m_BoxCollider.SetActive( false );
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		// Takes the destination from the status bar; eMAIN_LOOP then leaves the scene once no
		// request is pending.
		if( m_isButtonDown == true ) return;

		m_isButtonDown = true;
		m_BoxCollider.SetActive( true );

		m_iSceneID = a_status.m_SceneID;
	}

	private void CheckStopPreview( bool a_bCrossFade )
	{
		bool bPrev = false;

		// The loop checks BGM channels 1 and 2 only. Each one playing is faded out, and channel 0
		// is faded back in on a cross-fade or otherwise stopped if already silent.
		for( int i = 1; i < 3; i++ ){
			if( CMonoSingleton<CSoundManager>.Instance.IsPlaying( CSoundManager.eSoundType.eST_BGM, i ) == true ){
				CMonoSingleton<CSoundManager>.Instance.VolumeFadeOut( CSoundManager.eSoundType.eST_BGM, i, 30.0f, 0.0f, true );
				bPrev = true;
			}
		}

		if( bPrev == true ){
			if( a_bCrossFade == true ){
				CMonoSingleton<CSoundManager>.Instance.VolumeFadeIn( CSoundManager.eSoundType.eST_BGM, 0, 30.0f, 1.0f, false );
			}else{
				CheckStopCommonBGM();
			}
		}else{
			CheckStopCommonBGM();
		}
	}

	private bool IsFadePreview()
	{
		bool bFade = false;

		// True when channel 1 or 2 is playing at a volume strictly between 0 and 1; e.g. 0.4
		// returns true, while 0 or 1 returns false.
		for( int i = 1; i < 3; i++ ){
			if( CMonoSingleton<CSoundManager>.Instance.IsPlaying( CSoundManager.eSoundType.eST_BGM, i ) == true ){
				float fVol = CMonoSingleton<CSoundManager>.Instance.GetVolume( CSoundManager.eSoundType.eST_BGM, i, false );
				if( ( fVol != 0.0f ) && ( fVol != 1.0f ) ){
					bFade = true;
					break;
				}
			}
		}

		return bFade;
	}

	private void CheckStopCommonBGM()
	{
		// Stops channel 0 only when its volume is exactly 0.
		if( CMonoSingleton<CSoundManager>.Instance.GetVolume( CSoundManager.eSoundType.eST_BGM, 0, true ) == 0.0f ){
			CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_BGM, 0 );
		}
	}

	string GetAssistUserCoordID()
	{
		// Joins the assist user id and coordinate id with an underscore; e.g. "A" and "B" give
		// "A_B".
		return m_MusicFriendSelect.GetAssistUserID() + "_" + m_MusicFriendSelect.GetAssistCoordinateID();
	}

	public void OnClickArea(GameObject obj)
	{
		// The clicked object's name must be a numeric index, otherwise int.Parse throws.
		int areaIndex = int.Parse(obj.name);
		CAsGetAreaList area = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetArea(areaIndex);
		// The current area is set before branching, so a later AREA_OPEN or STAGELIST request uses
		// it.
		m_Network.SetCurrentArea( area.mst_area_id );

		// 0 means locked: a confirm popup is shown, and an open request is sent only if the player
		// accepts.
		if (area.open_flg == 0)
		{
			//未開放
			string dialogText = string.Empty;
			// A nonzero request item id means the area costs items; otherwise it costs coins.
			if (area.request_item_id != 0)
			{
				//アイテム
				string itemName = area.request_item_name;
				string requestNum = area.request_item_num.ToString();
				string hasNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemNum(area.request_item_id).ToString();
				dialogText = string.Format(AREA_OPEN_CONFIRM_ITEM, itemName,requestNum,hasNum);
			}
			else
			{
				// コイン
				string requestNum = area.request_coin_num.ToString();
				string hasNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num.ToString();
				dialogText = string.Format(AREA_OPEN_CONFIRM_COIN, requestNum,hasNum);
			}

			m_Popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
			m_Popup.PlayViewAnimation(true);
			// The eMAX_POPUP_WAIT handler hides the popup once a button is pressed, while
			// WaitDialog passes that same button to the callback below.
			m_Step = (int)eSTEP.eMAX_POPUP_WAIT;
			StartCoroutine(WaitDialog(delegate(CPopup.ePOPUP_BUTTON_RET ret)
			{
					if (ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
					{
					// WaitRequest waits for the request to finish and for the popup step to be
					// left before running the result handling.
					m_Network.Request(CMusicSelectNetwork.REQUEST_TYPE.AREA_OPEN);
						StartCoroutine(WaitRequest(delegate()
						{
							// recentCode 0 is success: the area is marked open locally, a popup is
							// shown, and AreaOpenEffect waits for it to close before animating the
							// panel.
							if (m_Network.recentCode == 0)
							{
								//成功.
								area.open_flg = 1;
								m_Popup.Create( AREA_OPEN, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
								m_Popup.PlayViewAnimation(true);
								m_Step = (int)eSTEP.eMAX_POPUP_WAIT;
								StartCoroutine(AreaOpenEffect(obj.GetComponent<CAreaPanel>()));
							}
							else
							{
								//項目が足りない
								if (m_Network.recentCode == 1)
								{
									//コイン
									dialogText = string.Format(AREA_OPEN_FAIL_COIN);
								}
								else if (m_Network.recentCode == 2)
								{
									//アイテム
									dialogText = string.Format(AREA_OPEN_FAIL_ITEM);
								}
								m_Popup.Create(dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
								m_Popup.PlayViewAnimation(true);
								m_Step = (int)eSTEP.eMAX_POPUP_WAIT;
							}
						}));
					}
					else if (ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
					{
					}
			}));

		}
		else
		{
			//選択
			m_StageSelect.SetAreaNameLabel(area.name);
			// The area index is recorded in the costume set before moving to the stage list.
			m_CostumeSet.m_areaIndex = areaIndex;
			StartCoroutine(ChangeAreaToStage());
		}

	}

	private IEnumerator WaitDialog(System.Action<CPopup.ePOPUP_BUTTON_RET> Callback)
	{
		// Polls every frame until any button is pressed, then passes that button to the callback.
		while (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
		{
			yield return null;
		}
		Callback(m_Popup.GetPushButton());
	}

	private IEnumerator WaitRequest(System.Action Callback)
	{
		// Waits for the request first, then for any popup step to end, so the callback never runs
		// while a popup is up.
		while( m_Network.isRequest() == true )
		{
			yield return null;
		}
		while (m_Step == (int)eSTEP.eMAX_POPUP_WAIT)
		{
			yield return null;
		}
		Callback();
	}

	public void OnClickStage(GameObject obj)
	{
		// Parses the object name as a stage index, as OnClickArea does, and records the stage id
		// and index before leaving the stage list.
		int stageIndex = int.Parse(obj.name);
		CAsGetStageList stage = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStage(stageIndex);
		m_stage_id = stage.mst_stage_id;
		m_CostumeSet.m_stageIndex = stageIndex;
		StartCoroutine(ChangeFriend());
	}

	private IEnumerator ChangeFriend()
	{
		// The control mask blocks input during the stage select out-animation and the 0.5
		// character hide; MusicSelectToFriendSelect can still reject the transition afterwards.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		yield return StartCoroutine(m_StageSelect.PlayOutAnimFlow(false));
		yield return StartCoroutine(m_character2d.Hide(0.5f));
		MusicSelectToFriendSelect();
		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}

	private IEnumerator ChangeAreaToStage()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// Fetches the stage list for the area set in OnClickArea, then builds the panels before
		// any animation plays.
		m_Network.Request(CMusicSelectNetwork.REQUEST_TYPE.STAGELIST);
		while( m_Network.isRequest() == true )
		{
			yield return null;
		}

		yield return StartCoroutine(m_StageSelect.CreateStagePanels());
		yield return StartCoroutine(m_StageSelect.PlayOutAnimFlow(true));
		// The state is switched between the out and in animations, so the back button later sees
		// STAGE_SELECT.
		m_StageSelect.state = CStageSelect.STATE.STAGE_SELECT;
		yield return StartCoroutine(m_StageSelect.PlayInAnimFlow(false));
		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}

	private IEnumerator ChangeStageToArea()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		yield return StartCoroutine(m_StageSelect.PlayOutAnimFlow(false));
		m_StageSelect.state = CStageSelect.STATE.AREA_SELECT;
		yield return StartCoroutine(m_StageSelect.PlayInAnimFlow(true));
		CMonoSingleton<CControlMask>.Instance.SetActive(false);
		// Clears the guard and collider that TouchBackButton set.
		m_isButtonDown = false;
		m_BoxCollider.SetActive(false);
	}

	private IEnumerator AreaOpenEffect(CAreaPanel panel)
	{
		// Waits until the success popup has closed before the open animation plays.
		while (m_Step == (int)eSTEP.eMAX_POPUP_WAIT)
		{
			yield return null;
		}
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		yield return StartCoroutine(panel.OpenAnim());
		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}

	private IEnumerator LoadBG( System.Action<Texture2D>Callback )
	{
		// Looks up a fixed texture by name. If it is not found (-1), the coroutine ends without
		// calling back, so the callback never runs.
		int index = CMonoSingleton<CResourceManager>.Instance.FindResourceID( CJsonResource.DATA_TYPE.TEXTURE_ALL , "bga_99etc_F_cam03" );
	
		if( index == -1 ) yield break;
	
		int hRes = CMonoSingleton<CResourceManager>.Instance.Load( CJsonResource.DATA_TYPE.TEXTURE_ALL , index );

		while( !CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( hRes ) )
		{
			yield return null;
		}

		// The `as` cast hands the callback null if the loaded data is not a Texture2D.
		Callback.Invoke( CMonoSingleton<CResourceManager>.Instance.GetData( hRes ) as Texture2D );
	}

	private IEnumerator SwapBackground( string textureName , float time , System.Action Callback )
	{
		// The callback receives the texture LoadBG looks up; the swap layer is then faded in over
		// it.
		yield return StartCoroutine( LoadBG( delegate( Texture2D tex ){
			m_bgSwap.mainTexture = tex;
		} ) );

		float alpha = 0.0f;

		while( alpha < 1.0f )
		{
			// Alpha rises by deltaTime / time each frame; e.g. time 0.5 at 60 fps adds about
			// 0.033, so the fade takes about 30 frames.
			alpha += Time.deltaTime / time;
			m_bgSwap.alpha = alpha;

			yield return null;
		}

		// The finished texture moves to the base layer and the swap layer returns to transparent,
		// ready for the next swap.
		m_bg.mainTexture = m_bgSwap.mainTexture;
		m_bgSwap.alpha = 0.0f;
		
		Callback.Invoke();
	}

	[SerializeField] private bool DEBUG_EXEC;
	[SerializeField] private string DEBUG_assist_usr_ID;
	[SerializeField] private string DEBUG_assist_coordinate_ID;

	private IEnumerator DEBUG_GetAssist(System.Action Callback )
	{
		// Requests a page for the current player id, takes 32 characters from the first
		// `id="point-` match, and splits out the user and coordinate ids.
		var pID = CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
		WWW www = new WWW("http://dev-server.example/amf/php/friend/?template=cheerFriend&usr_player_id=" + pID);
		yield return www;

		string html = www.text;

		int assistIndex = html.IndexOf("id=\"point-");

		string parts = html.Substring(assistIndex, 32);

		string[] assist = parts.Split('\"');
		// Splitting on '-' and '_' turns a value like point-U_C into ["point", "U", "C"].
		string[] assistID = assist[1].Split('-','_');
		DEBUG_assist_usr_ID = assistID[1];
		DEBUG_assist_coordinate_ID = assistID[2];
		Callback.Invoke();
	}
}
