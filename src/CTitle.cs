/*
 * Runs the title screen as a frame-driven state machine: Update looks up a handler for the current
 * main progress in a table and lets it pick the next progress through a ref argument. Each handler
 * steps through its own sub-progress counter, which Update resets to zero whenever the main
 * progress changes. Button callbacks only set flags (tap type, terms button, recovery type) or the
 * take-over sub-progress, and the handlers read those flags on later frames. The normal path is
 * start-up loading, then tap wait, server status check, then terms, name input, take-over or
 * login, and finally the next scene. Several failure or cancel paths reset the tap flag and go
 * back to the start state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// タイトルシーン
/// </summary>

public class CTitle : CSceneBase 
{
	/// <summary>
	/// Main states of the title flow, used as keys of m_ExecTable and stored as ints in
	/// m_iMainProgress; eMAX has no handler registered in Start.
	/// </summary>
	private enum eMAIN_PROGRESS
	{
		eSTART = 0,								//	開始
		eSERVER_STATUS_CHECK,					//	サーバー稼働チェック
		eTAP_WAIT,								//	タッチ待ち
		eAPP_UPDATE_CHECK,
		eMAINTENANCE,							//	メンテナンス
		eLOGIN,									//	ログイン
		ePLAYER_NAME_INPUT,						//	名前入力
		eTERMS,									//	規約同意
		eTAKE_OVER,								//	データ引継ぎ
		eNEXT_SCENE,							//	次のシーンへ
		eMAX,
	}

	/// <summary>
	/// Indexes into m_iLoadIdx, one slot per resource loaded at start-up; eMAX equals the array
	/// length of 2.
	/// </summary>
	private enum eLOAD_TYPE
	{
		eJASRAC_CODE = 0,
		eCHARA_RES_JSON,
		eMAX,
	}

	/// <summary>
	/// Sub-progress steps of StartExec; eSTART is 0 so the reset in Update lands on it.
	/// </summary>
	private enum eSTART_PROG
	{
		eSTART = 0,
		eJASRAC_CODE_LOAD,
		eJASRAC_CODE_WAIT,
		eCHARA_RES_JSON_LOAD,
		eCHARA_RES_JSON_WAIT,
		eEND,
	}

	/// <summary>
	/// Sub-progress steps of TakeOverExec; eOK_WAIT and eEND are also set from
	/// OnDataTakeOverButtonClick.
	/// </summary>
	private enum eTAKEOVER_PROG
	{
		eSTART = 0,
		eSTART_WAIT,
		eUPDATE,
		eOK_WAIT,
		eDATA_ERROR,
		eNET_WAIT,
		eSUCCESS,
		eOUT_PERIOD,
		ePASS_REMOVE,
		eEND,
	}

	/// <summary>
	/// Which input the player gave on the title screen; set by click handlers and read by
	/// TapWaitExec to leave the tap-wait state.
	/// </summary>
	private enum eTAP_TYPE
	{
		eNONE = 0,
		eNORMAL,
		eTAKE_OVER,
		eRECOVERY,	// 3
		eMAX
	}

	/// <summary>
	/// Last terms-window button pressed; TermsExec clears it back to eNONE after each frame in
	/// eUPDATE so a press is handled once.
	/// </summary>
	private enum eTERMS_BUTTON_TYPE
	{
		eNONE = 0,
		eOK,
		eNO,
		eTERMS,
	}

	/// <summary>
	/// Sub-progress steps of TermsExec.
	/// </summary>
	private enum eTERMS_PROG
	{
		eSTART = 0,
		eSTART_WAIT,
		eUPDATE,
		eNO_WAIT,
		eCHECK,
		eCHECK_RETURN,
		eEND,
	}

	/// <summary>
	/// Recovery mode picked in the recovery popups, read by LoginExec once the fade has finished to
	/// choose full, simple or no download.
	/// </summary>
	private enum eRECOVERY_TYPE
	{
		eNONE = 0,
		eSIMPLE,
		eFULL,
		eMAX
	}

	//	クラス宣言

	private delegate void ExecProc(ref int a_iMainProgress);

	//	クラス定義

	public class CTitleCreateParam : CCreateSceneParameter
	{
		/// <summary>
		/// When true, Start tears down managers and resources left over from earlier scenes before
		/// the title runs.
		/// </summary>
		public bool		m_bIsFade;

		public CTitleCreateParam()
		{
			m_bIsFade = false;
		}
	}

	//	メンバ変数

	[SerializeField] private		CTitleNetwork		m_TitleNetwork    = null;	//  タイトルネットワーク

	[SerializeField] private		GameObject			m_TitleObj        = null;	//	TITLEタップテキスト
	[SerializeField] private		GameObject			m_NameInputObj    = null;	//	名前入力系
	[SerializeField] private		GameObject			m_TitleLogo       = null;	//	タイトルロゴ
	[SerializeField] private		UILabel				m_VersionLabel    = null;	//	バージョン
	[SerializeField] private		UILabel				m_IDLabel         = null;	//	ID

	[SerializeField] private		UISprite			m_JasLog          = null;	//	JASLOG(動的生成)

	[SerializeField] private		CPopup				m_Popup           = null;	//	ポップアップ
	[SerializeField] private		CMaintenance		m_Maintenance     = null;	//	メンテナンス
	[SerializeField] private		CDataTakeOver		m_DataTakeOver    = null;	//	データ引き継ぎ初期化
	[SerializeField] private		CInfoWindow			m_WebviewWin      = null;
	[SerializeField] private		CWindowBase			m_TermsCheckWin   = null;	//	WindowBaseをスクリプトで持つ

	[SerializeField] private		UISprite			m_RecoveryButton  = null;
	[SerializeField] private		CWindowBase			m_SupportWindow   = null;
	[SerializeField] private		CWindowBase			m_RecoveryWindow  = null;
	[SerializeField] private		CPopup				m_RecoveryPopup   = null;

	/// <summary>
	/// Starts at 0, which is eSTART, so the first Update runs StartExec.
	/// </summary>
	private	int						m_iMainProgress;						//	状態(起動時にui変数のコメント見て)
	private int						m_iSubProgress = 0;						//	実行中のコルーチンなどのメインとは別の状態
	private	int						m_iBackProgress;						//	戻るボタン
	/// <summary>
	/// Stays set after TapWaitExec reads it; paths that return to eSTART clear it, or the next tap
	/// wait would act on the old value.
	/// </summary>
	private			eTAP_TYPE		m_eTap           = eTAP_TYPE.eNONE;		//	画面の押下状態
	/// <summary>
	/// Filled by ConfigureUserParam; true when the saved user data has firstFlag 0, and it decides
	/// name input, the terms step and the first-game download mode.
	/// </summary>
	private			bool			m_bFirst         = false;				//	起動回数が０かどうか
	private			eTERMS_BUTTON_TYPE	m_eTermsTap  = eTERMS_BUTTON_TYPE.eNONE;	//	利用規約の画面押下状態
	/// <summary>
	/// Stays null until the character JSON is deserialized; TitleCall does nothing while it is
	/// null.
	/// </summary>
	private			CCharaResource[]	m_CharaRes   = null;
	/// <summary>
	/// Counts title-call voices played; StartExec resets it so OnScreenClick plays the voice only
	/// once per pass through start.
	/// </summary>
	private			int					m_iCallCnt   = 0;						//	タイトルコールインデックス
	//  2015/12/10
	private			bool				m_bTakeOverFlag = false;				// データ引継ぎ情報
	/// <summary>
	/// Reset to eNONE only by OnRecoveryCancelButtonClick, and set to eFULL after an auth error so
	/// the next login does a full recovery.
	/// </summary>
	private 		eRECOVERY_TYPE		m_eRecoveryType = eRECOVERY_TYPE.eNONE;	//	リカバリータイプ

	/// <summary>
	/// Each slot holds a resource manager load index or -1 when nothing has been loaded, which lets
	/// StartExec skip a load on a later pass and NextSceneExec unload only what was loaded.
	/// </summary>
	private					int[]		m_iLoadIdx       = new int[2];									//	リソースロード用(ゲーム内で扱うリソースなどのデータあたりの配列)
	/// <summary>
	/// Filled in Start; Update indexes it without a check, so every state written to
	/// m_iMainProgress needs an entry here.
	/// </summary>
	private Dictionary<eMAIN_PROGRESS, ExecProc>	m_ExecTable = new Dictionary<eMAIN_PROGRESS, ExecProc>();	//	処理テーブル
									/// <summary>
									/// -1 until StartExec starts the BGM, so returning to eSTART
									/// does not start it a second time.
									/// </summary>
									int			m_iBGMHandle     = -1;											//	BGMのハンドル

	//	関数定義

	private void Start() //MonoBehaviourのStart
	{
		// The timer entry for app start is pushed only once per run, guarded by GetOnly and
		// CalledOnly.
		if (!WWWTimer.GetOnly())
		{
			WWWTimer.PushStatic(new WWWTimer.APIArgument(
				SystemInfo.operatingSystem,
				CSceneList.eSCENE.eTITLE.ToString(),
				"app  start"
			));
			WWWTimer.CalledOnly();
		}
		CBugTrace.Init();
		//	パーティートラック初期化
		CPartyTrack.InitPartyTrack();
		CMonoSingleton<CSaveDataManager>.Instance.CreateData();

		//	バージョン表示
		m_VersionLabel.text = "Ver. 1.0.0";

		//	処理テーブルに処理を登録など
		m_ExecTable[eMAIN_PROGRESS.eSTART] = StartExec;
		m_ExecTable[eMAIN_PROGRESS.eSERVER_STATUS_CHECK] = ServerStatusCheckExec;
		m_ExecTable[eMAIN_PROGRESS.eTAP_WAIT] = TapWaitExec;
		m_ExecTable[eMAIN_PROGRESS.eAPP_UPDATE_CHECK] = VersionUpCheckExec;
		m_ExecTable[eMAIN_PROGRESS.eMAINTENANCE] = MaintenanceExec;
		m_ExecTable[eMAIN_PROGRESS.eLOGIN] = LoginExec;
		m_ExecTable[eMAIN_PROGRESS.ePLAYER_NAME_INPUT] = NameInputExec;
		m_ExecTable[eMAIN_PROGRESS.eTERMS] = TermsExec;
		m_ExecTable[eMAIN_PROGRESS.eNEXT_SCENE] = NextSceneExec;
		m_ExecTable[eMAIN_PROGRESS.eTAKE_OVER] = TakeOverExec;

		// -1 marks a slot as not loaded; StartExec and NextSceneExec both test for it.
		for (int i = 0; i < m_iLoadIdx.Length; i++)	//	初期化
		{
			m_iLoadIdx[i] = -1;
		}

		// Any other or missing parameter type is replaced, so the cast below always succeeds and
		// m_bIsFade defaults to false.
		if (!(m_CreateParam is CTitleCreateParam))	// もらったやつがTitleだったらそのまま Titleじゃなければここから
		{	//	作成
			m_CreateParam = new CTitleCreateParam();
		}

		// Coming back with a fade releases backgrounds, tables, resources, actors, sound cue
		// sheets, downloads and any tutorial, then starts a 0.5 second fade.
		if (((CTitleCreateParam)m_CreateParam).m_bIsFade == true)
		{

			CMonoSingleton<CBackGroundObject>.Instance.Release();
			CMonoSingleton<CTableManager>.Instance.ReleaseAll();
			CMonoSingleton<CResourceManager>.Instance.UnloadAll();
			CMonoSingleton<CResourceManager>.Instance.ReleaseDataList();
			CMonoSingleton<CActorManager>.Instance.DetachAll();
			CMonoSingleton<CSoundManager>.Instance.DeleteAllCueSheet();

			// Release followed by Initialize leaves the download manager ready for a new recovery
			// or download request.
			CMonoSingleton<CDownloadManager>.Instance.Release();
			CMonoSingleton<CDownloadManager>.Instance.Initialize();

			if (CMonoSingleton<CTutorialMain>.IsInstance())
			{
				CMonoSingleton<CTutorialMain>.Instance.Release();
			}

			CMonoSingleton<CParamManager>.Instance.Initialize();
			CMonoSingleton<CFadeManager>.Instance.FadeOut(0.5f);
		}
		CMonoSingleton<CManager>.Instance.SetScreenMode(false);

		CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive(false);
	}

	private void Update()
	{
		// The handler gets a copy of the progress; only a changed value is written back, and that
		// write also resets the sub-progress to 0. A handler that changes both the main progress
		// and m_iSubProgress in one call loses the sub-progress change.
		var iProgress = m_iMainProgress;
		m_ExecTable[(eMAIN_PROGRESS)m_iMainProgress](ref iProgress);

		if (m_iMainProgress != iProgress)
		{
			m_iMainProgress = iProgress;
			m_iSubProgress = 0;
		}
	}

    public void TitleCall()
	{
		// The voice needs the character table from StartExec, so a call before that finishes plays
		// nothing.
		if(m_CharaRes == null)	//	キャラリソース未取得
		{
			return;
		}

		CMonoSingleton<CSaveDataManager>.Instance.Load<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
		CAppEndParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CAppEndParameter>(
			CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);

		if (data != null)
		{
			int iIdleID = data.selectCharaID;
			int iClassID = data.selectClassID;

			// Finds the saved character by IdoleID and then the saved class inside its DataList;
			// both loops stop at the first match, and no match plays nothing. Example:
			// selectCharaID 3, selectClassID 2 plays the voice of the first class-2 entry of the
			// first resource whose IdoleID is 3.
			foreach(var charaRes in m_CharaRes)
			{
				if(charaRes.IdoleID == iIdleID)
				{
					foreach(var charaList in charaRes.DataList)
					{
						if(charaList.ClassID == iClassID)
						{
							//	再生
							CMonoSingleton<CSoundManager>.Instance.Play(
								CSoundManager.eSoundType.eST_VOICE,
								charaList.TitleCallVoicePackID,
								charaList.TitleCallVoiceCueID,
								false
							);
							//	コール数
							m_iCallCnt++;
							break;
						}
					}
					break;
				}
			}
		}
	}
	
	public void OnScreenClick()
	{
		// Taps count only in tap wait. Before the tap flag is consumed, the user data is read
		// again so m_bFirst matches the save.
		if(m_iMainProgress == (int)eMAIN_PROGRESS.eTAP_WAIT)
		{
			ConfigureUserParam();

			m_eTap = eTAP_TYPE.eNORMAL;

			//	フェード処理
			if (m_TitleLogo.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("efs_02tit_F_TIT_00"))
			{
				m_TitleLogo.GetComponent<Animator>().Play("efs_02tit_F_TIT_01");
				m_eTap = eTAP_TYPE.eNONE;

				if(m_iCallCnt <= 0)
				{
					this.TitleCall();
				}
			}
		}
	}

	private void TitleVisible(bool a_bVisible)
	{
		m_TitleLogo.SetActive(a_bVisible);
		m_TitleObj.SetActive(a_bVisible);
	}

	public void OnDataTakeOverButtonClick(GameObject _obj)
	{
		// Only the OK and Cancel object names change the sub-progress; any other name just closes
		// the window.
		switch (_obj.name)
		{
		case "OK":
			m_iSubProgress = (int)eTAKEOVER_PROG.eOK_WAIT;
			break;
		case "Cancel":
			m_iSubProgress = (int)eTAKEOVER_PROG.eEND;
			break;
		}

		m_DataTakeOver.PlayAnimation(false);
	}
	
	public void OnSupportButtonClick()
	{
		// Ignored while a window lock is held; the lock is released 0.5 seconds later, once the
		// support window's IsPlayingAnimation returns true.
		if (!GetWindowProperty(() => m_SupportWindow.IsPlayingAnimation())) return;
		m_SupportWindow.PlayAnimation(true);
	}

	public void OnPrivacyButtonClick()
	{
		m_WebviewWin.m_URL			= "http://dev.example/amf/php/privacy_policy/";
		m_WebviewWin.m_isFixedURL	= true;
		m_WebviewWin.PlayViewAnimation(true);
	}

	public void OnMailerButtonClick()
	{
		string userInfo = CSupportMain.GetMailUserInfo();
		// The subject and body are URL-escaped so the device mail client can open them. The body
		// wraps the user info from CSupportMain in its prefix and suffix.
		Application.OpenURL("mailto:support@support.example?subject=" + WWW.EscapeURL(CSupportMain.m_sMailSubject) + "&body=" + WWW.EscapeURL(CSupportMain.m_sMailBodyPrefix + userInfo + CSupportMain.m_sMailBodySurfix));
		OnSupportCancelButtonClick();
	}

	public void OnSupportCancelButtonClick()
	{
		m_SupportWindow.PlayAnimation(false);
	}
	
	public void OnRecoveryButtonClick()
	{
		if (!GetWindowProperty(() => m_RecoveryWindow.IsPlayingAnimation())) return;
		m_RecoveryWindow.PlayAnimation(true);
	}

	public void OnSimpleRecoveryButtonClick()
	{
		// Recovery can only be requested in tap wait; the choice is stored now, and it only takes
		// effect if the popup's OK sets the tap to eRECOVERY.
		if (m_iMainProgress == (int)eMAIN_PROGRESS.eTAP_WAIT)
		{
			m_eRecoveryType = eRECOVERY_TYPE.eSIMPLE;
			m_RecoveryPopup.Create( @"保存されているデータをチェックし、
破損しているデータについて
正常なデータの再ダウンロードを行います。
強制終了が頻発する、アプリが正常に
動作しない場合などに限りお試しください。

データの修復を行いますか？
※データの破損状況により大容量の
ダウンロードとなる可能性がありますので
Wi-Fi環境での通信をお勧めします。" , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
			m_RecoveryPopup.PlayViewAnimation(true);
		}
	}

	public void OnFullRecoveryButtonClick()
	{
		if (m_iMainProgress == (int)eMAIN_PROGRESS.eTAP_WAIT)
		{
			m_eRecoveryType = eRECOVERY_TYPE.eFULL;
			m_RecoveryPopup.Create( @"プレイデータを除く全データを破棄し、
再ダウンロードを行います。
『簡易修復』で問題が解決しなかった場合に
限りお試しください。

データの修復を行いますか？
※プレイ状況により大容量の
ダウンロードとなる可能性がありますので
Wi-Fi環境での通信をお勧めします。" , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
			m_RecoveryPopup.PlayViewAnimation(true);
		}
	}

	/// <summary>
	/// eRECOVERY makes TapWaitExec go to the server check without take-over, and LoginExec then
	/// reads m_eRecoveryType.
	/// </summary>
	public void OnRecoveryPopupOkButtonClick()
	{
		m_eTap = eTAP_TYPE.eRECOVERY;
		m_RecoveryPopup.PlayViewAnimation(false);
	}

	public void OnRecoveryPopupCancelButtonClick()
	{
		m_eTap = eTAP_TYPE.eNONE;
		m_RecoveryPopup.PlayViewAnimation(false);
	}

	/// <summary>
	/// Closing the recovery window drops both the pending tap and the chosen recovery mode.
	/// </summary>
	public void OnRecoveryCancelButtonClick()
	{
		m_eTap = eTAP_TYPE.eNONE;
		m_eRecoveryType = eRECOVERY_TYPE.eNONE;
		m_RecoveryWindow.PlayAnimation(false);
	}

	public void OnTermsButton(GameObject _obj)
	{
		switch (_obj.name)
		{
		case "Yes":
			// 次へ
			m_eTermsTap = eTERMS_BUTTON_TYPE.eOK;
			break;
		case "No":
			// リセット
			m_eTermsTap = eTERMS_BUTTON_TYPE.eNO;
			break;
		case "Terms":
			// 提携規約ボタン
			m_eTermsTap = eTERMS_BUTTON_TYPE.eTERMS;
			break;
		}
	}

	public void OnDataTakeOverClick()
	{
		// The lock lasts until the tap flag leaves eTAKE_OVER, so repeated presses cannot start
		// take-over twice.
		if (!GetWindowProperty(() => m_eTap != eTAP_TYPE.eTAKE_OVER)) return;
		if (m_iMainProgress == (int)eMAIN_PROGRESS.eTAP_WAIT) {
			m_eTap = eTAP_TYPE.eTAKE_OVER;
		}
	}

	/// <summary>
	/// ボタン押下待ちディレイ
	/// </summary>
	[SerializeField]
	bool		isWindowLocked = false;
	/// <summary>
	/// Returns false while a lock is held; otherwise it takes the lock, starts a coroutine that
	/// frees it, and returns true so the caller goes on.
	/// </summary>
	bool GetWindowProperty(Func<bool> UnLockChecker)
	{
		if (isWindowLocked) return false;
		isWindowLocked = true;
		StartCoroutine(WaitWindowUnlocked(UnLockChecker));
		return true;
	}
	/// <summary>
	/// Holds the lock for at least 0.5 seconds and then until the checker returns true, polling
	/// once per frame.
	/// </summary>
	IEnumerator WaitWindowUnlocked(Func<bool> UnLockChecker)
	{
		yield return new WaitForSeconds(0.5f);
		while (!UnLockChecker())
		{
			yield return null;
		}
		isWindowLocked = false;
	}

	/// <summary>
	/// 起動時
	/// </summary>
	/// <param name="a_iMainProgress"></param>
	private void StartExec(ref int a_iMainProgress)
	{
		// Each frame runs one step, so loads and waits spread over frames until eEND moves to tap
		// wait.
		switch ( m_iSubProgress )
		{
		case (int)eSTART_PROG.eSTART:

			// The logo is held still on its first state during loading; eEND sets the speed back
			// to 1.
			m_TitleLogo.GetComponent<Animator>().Play("efs_02tit_F_TIT_00");
			m_TitleLogo.GetComponent<Animator>().speed = 0;

			m_iCallCnt = 0;
			this.ConfigureUserParam();

			CMonoSingleton<CSaveDataManager>.Instance.Load<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
			CResourceParameter resData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
			// The recovery button is hidden when there is no resource save or its res_version is
			// 1, the value LoginExec writes after a recovery download.
			if (resData == null || resData.res_version == 1)
			{
				m_RecoveryButton.gameObject.SetActive(false);
			}

			//	表示するじプレイヤーのID
			if (!String.IsNullOrEmpty(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID))
			{
				m_IDLabel.text = "ID:" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetPlayerIDToCommaConv();
			}
			else
			{
				m_IDLabel.text = String.Empty;
			}
			
			// Plays once; the stored handle keeps later passes through eSTART from starting the
			// BGM again.
			if ( m_iBGMHandle == -1 )
			{	//	BGM無音再生していなかったら
				m_iBGMHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, 6, 1, true);
			}
			
			CMonoSingleton<CTableManager>.Instance.LoadRequestResident(
				CTableManager.eRESIDENT_LOAD_TYPE.eTITLE);

			//	もしサーバー側のtipsだったらデータもロード予約しよう(一瞬だけ出るのに？)
			if(CMonoSingleton<CTableManager>.Instance.isFileExists(
				CTableManager.eTABLE_TYPE.eTIPS_LIST_SERVER) == true)
			{
				CMonoSingleton<CTableManager>.Instance.LoadRequest(
					CTableManager.eTABLE_TYPE.eTIPS_LIST_SERVER);
			}
			
			this.m_iSubProgress = (int)eSTART_PROG.eJASRAC_CODE_LOAD;
			break;
		case (int)eSTART_PROG.eJASRAC_CODE_LOAD:		// jaslogのロード
			//	まだロードされてない && ロードを開始されてないやつだったら
			if (CMonoSingleton<CResourceManager>.Instance.isFileExists(2, 190) && this.m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE] == -1)
			{
				m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE] = CMonoSingleton<CResourceManager>.Instance.Load(2, 190);
				m_iSubProgress = (int)eSTART_PROG.eJASRAC_CODE_WAIT;
			}
			else
			{
				m_iSubProgress = (int)eSTART_PROG.eCHARA_RES_JSON_LOAD;
			}
			break;
		case (int)eSTART_PROG.eJASRAC_CODE_WAIT:		// jaslogのロード待ち
			if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(this.m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE]))
			{
				break;
			}
			// The resource is tested as a Unity object, so a missing result skips the sprite
			// setup. Otherwise the first sprite of the loaded atlas is shown at its native pixel
			// size.
			if (CMonoSingleton<CResourceManager>.Instance.GetData(this.m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE]))
			{
				GameObject obj = CMonoSingleton<CResourceManager>.Instance.GetData(this.m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE]) as GameObject;
				List<UISpriteData> spriteList = obj.GetComponent<UIAtlas>().spriteList;
				m_JasLog.atlas = obj.GetComponent<UIAtlas>();
				m_JasLog.spriteName = spriteList[0].name;
				m_JasLog.MakePixelPerfect();
			}

			m_iSubProgress = (int)eSTART_PROG.eCHARA_RES_JSON_LOAD;
			break;
		case (int)eSTART_PROG.eCHARA_RES_JSON_LOAD:
			// Same once-only rule as the first resource: on a later pass this goes straight to
			// eEND and keeps the m_CharaRes from the first pass.
			if (CMonoSingleton<CResourceManager>.Instance.isFileExists(11, 1) && this.m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON] == -1)
			{
				m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON] = CMonoSingleton<CResourceManager>.Instance.Load(11, 1);
				m_iSubProgress = (int)eSTART_PROG.eCHARA_RES_JSON_WAIT;
			}
			else
			{
				m_iSubProgress = (int)eSTART_PROG.eEND;
			}
			break;
		case (int)eSTART_PROG.eCHARA_RES_JSON_WAIT:
			if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(this.m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON]))
			{
				break;
			}
			String jjj = CMonoSingleton<CResourceManager>.Instance.GetTableData(this.m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON]);
			m_CharaRes = CHTLoadResourceManager.GetInstance().Deserialize<CCharaResource[]>(jjj, "CTitleProgFunc::StartExec()");

			// wait for table loading
			if (CMonoSingleton<CTableManager>.Instance.isLoad())
			{
				break;
			}
			
			m_iSubProgress = (int)eSTART_PROG.eEND;
			break;
		case (int)eSTART_PROG.eEND:

			m_TitleLogo.GetComponent<Animator>().speed = 1;

			// goto next main progress.
			a_iMainProgress = (int)eMAIN_PROGRESS.eTAP_WAIT;
			break;
		}
	}

	private	void	TapWaitExec(ref int a_iMainProgress)
	{
		// Consumes the tap flag: a normal tap also plays a sound effect, and all three tap types
		// go to the server status check, with only eTAKE_OVER setting the take-over flag.
		switch ( m_eTap )
		{

		case eTAP_TYPE.eNORMAL:
			this.m_bTakeOverFlag = false;
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 3, false);
			a_iMainProgress = (int)eMAIN_PROGRESS.eSERVER_STATUS_CHECK;
			break;
		//	データ引き継ぎ
		case eTAP_TYPE.eTAKE_OVER:
			this.m_bTakeOverFlag = true;
			a_iMainProgress = (int)eMAIN_PROGRESS.eSERVER_STATUS_CHECK;
			break;
		case eTAP_TYPE.eRECOVERY:
			this.m_bTakeOverFlag = false;
			a_iMainProgress = (int)eMAIN_PROGRESS.eSERVER_STATUS_CHECK;
			break;
		}
		

		//	初回起動 && タップ済み && 規約読んでいない && ユーザーIDが存在していない。
        if ( this.m_bFirst         == true          &&
			 m_eTap                != eTAP_TYPE.eNONE
			 && CMonoSingleton<CParamManager>.Instance.m_LocalParam.TermsCheck == false
			 && String.IsNullOrEmpty(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID) )
		{
			// Saves the state just chosen, normally the server status check, so that agreeing to
			// the terms returns to it. TermsCheck becomes true on agreement, so this detour
			// happens only once.
			this.m_iBackProgress  = a_iMainProgress;
			a_iMainProgress       = (int)eMAIN_PROGRESS.eTERMS;
		}
	}

	private	void	ServerStatusCheckExec ( ref int a_iMainProgress )
	{
		switch ( m_iSubProgress )
		{
		// Step 0 sends the request and step 1 polls it each frame; the result is read only after
		// isRequest returns false.
		case 0:	//	最初だったら

			m_TitleNetwork.Request( (int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_SERVER_STATUS );
			++m_iSubProgress;
			break;

		case 1:	//	サーバーのリクエストがされていて、その待ち(一瞬の表示)
			if ( m_TitleNetwork.isRequest() == true )
			{
				return;
			}

			int	iCode	=	m_TitleNetwork.GetServerStatusCodes();

			// Code 20000 shows the maintenance window, 20001 goes to the update prompt, and 10000
			// continues. Any other code clears the tap and returns to eSTART.
			if ( iCode == 20000 )
			{	//	ECODEがメンテナンスだったら
				//	メンテナンスウィンドウ表示
				m_Maintenance.PlayMaintenance( true );
				a_iMainProgress = (int)eMAIN_PROGRESS.eMAINTENANCE;
			}
			else if ( iCode == 20001 )
			{
				a_iMainProgress = (int)eMAIN_PROGRESS.eAPP_UPDATE_CHECK;
			}

			/////	以下指定のエラー以外なら
			else if ( iCode == 10000 )
			{
				//	通信完了


				if (this.m_bTakeOverFlag)
				{
					a_iMainProgress = (int)eMAIN_PROGRESS.eTAKE_OVER;
				}
					//	初回起動 && ユーザーIdが存在していない
				else if (m_bFirst == true && String.IsNullOrEmpty(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID))
				{
					CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 12, false);
					a_iMainProgress = (int)eMAIN_PROGRESS.ePLAYER_NAME_INPUT;
				}
				else
				{

					a_iMainProgress = (int)eMAIN_PROGRESS.eLOGIN;
				}
			}

			//	メンテでもバージョンチェックもでもなかったら
			else
			{
				// TAP待ち状態に戻る。
				m_eTap = eTAP_TYPE.eNONE;
				a_iMainProgress = (int)eMAIN_PROGRESS.eSTART;
			}
			break;
		}
	}

	private	void	VersionUpCheckExec ( ref int a_iMainProgress )
	{
		switch ( m_iSubProgress )
		{
		case 0:

			m_Popup.Create( "新しいバージョンのアプリケーションが公開されています。\nゲームで遊ぶにはアプリケーションの更新が必要です。\n", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
            m_Popup.PlayViewAnimation(true);
			++m_iSubProgress;
			break;

		case 1:

			// Polled each frame until OK; the store page is opened and the app is told to quit,
			// and the sub-progress moves on so this runs only once.
			if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				CAppSetting cSetting = CMonoSingleton<CAppSetting>.Instance;

				String	sStoreURL	=	cSetting.AppStoreURL;

				Application.OpenURL( sStoreURL );

				Application.Quit();

				++m_iSubProgress;
			}
			break;
		}
	}

	private	void	LoginExec ( ref int a_iMainProgress )
	{
		switch ( m_iSubProgress )
		{
		case 0:

			// On a later launch, the saved resource version is copied into the app settings before
			// the login request is sent.
			if (!m_bFirst)
			{
				CResourceParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
				if (data != null)
				{
					CMonoSingleton<CAppSetting>.Instance.ResVersion = data.res_version;
				}
			}

			// Cleared before the request so that a true value afterwards can only come from this
			// login.
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.NeedResourceUpdate = false;

			m_TitleNetwork.Request( (int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_LOGIN );

			m_iSubProgress++;
			break;

		case 1:

			if ( m_TitleNetwork.isRequest() == true )
			{	//	ログインのリクエストが終わるまで
				break;
			}

			// When the login reports that resources need updating, the resource version is set to
			// 0 and the login is sent again; step 2 waits for that retry. Otherwise steps 2 and 3
			// are skipped.
			if (CMonoSingleton<CParamManager>.Instance.m_LocalParam.NeedResourceUpdate)
			{
				CMonoSingleton<CAppSetting>.Instance.ResVersion = 0;
				m_TitleNetwork.Request( (int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_LOGIN );
				m_iSubProgress++;
			}
			else
			{
				m_iSubProgress = 3;
			}
			break;

		case 2:

			if ( m_TitleNetwork.isRequest() == true )	//	ログインリトライのリクエストが終わるまで
			{
				break;
			}
			m_iSubProgress++;
			break;

		case 3:

			CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.2f );

			m_iSubProgress++;
			
			break;

		case 4:

			if ( CMonoSingleton<CFadeManager>.Instance.IsFade() == true )
			{
				break;
			}

			// A server recovery flag or a chosen full recovery starts a full re-download, and a
			// simple recovery starts the smaller one; tips are shown during both. With no
			// recovery, steps 5 and 6 are skipped.
			if (CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag || m_eRecoveryType == eRECOVERY_TYPE.eFULL )
			{
				CMonoSingleton<CDownloadManager>.Instance.RequestFullRecovery();
				CMonoSingleton<CTipsManager>.Instance.StartTips();
				m_iSubProgress++;
			}
			else if (m_eRecoveryType == eRECOVERY_TYPE.eSIMPLE)
			{
				CMonoSingleton<CDownloadManager>.Instance.RequestSimpleRecovery();
				CMonoSingleton<CTipsManager>.Instance.StartTips();
				m_iSubProgress++;
			}
			else
			{
				m_iSubProgress = 7;
			}
			break;

		case 5:
			// When the download ends, the resource version 1 goes to the app settings and the
			// save, and NeedResourceUpdate is set so NextSceneExec opens the resource download
			// scene.
			if (CMonoSingleton<CDownloadManager>.Instance.IsEnd())
			{
				CMonoSingleton<CAppSetting>.Instance.ResVersion = 1;
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.NeedResourceUpdate = true;

				// CSSによる再構成の為、ここでResVerを設定しておく。
				CResourceParameter	data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
				
				if(data != null)
				{
					data.res_version = 1;
					CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
				}

				m_iSubProgress++;
			}
			break;

		case 6:
			
			// A recovery flag from the server is reset with a request and cleared locally, so the
			// next login does not repeat the full recovery.
			if (CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag)
			{
				m_TitleNetwork.Request((int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_RESET_RECOVERYFLAG);
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag = false;
			}

			m_iSubProgress++;

			break;

		case 7:

			// Step 7 waits for any request still running, whether from step 6 or from the login.
			if ( m_TitleNetwork.isRequest() == true )
			{	//	リトライの待ち中
				return;
			}

			//	認証に失敗した
			if ( m_TitleNetwork.isAuthError )
			{
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.ePARTY_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.Delete(CSaveDataManager.eDATA_TYPE.eTUTORIAL_STATE_DATA);
				CMonoSingleton<CSaveDataManager>.Instance.OnInitialize();
				CMonoSingleton<CSaveDataManager>.Instance.CreateData();

				CMonoSingleton<CParamManager>.Instance.Initialize();

				m_eRecoveryType = eRECOVERY_TYPE.eFULL;
				m_eTap = eTAP_TYPE.eNONE;

				CMonoSingleton<CNetworkManager>.Instance.m_NetworkCheck = false;

				a_iMainProgress = (int)eMAIN_PROGRESS.eSTART;
				CMonoSingleton<CFadeManager>.Instance.FadeOut( 1.2f );
			}
			else
			{
				// Tips are ended before the scene change; the sub-progress increment below is
				// discarded because Update resets it when the main progress changes.
				CMonoSingleton<CTipsManager>.Instance.EndTips();
				a_iMainProgress = (int)eMAIN_PROGRESS.eNEXT_SCENE;
				++m_iSubProgress;
				break;
			}

			break;
		}
	}

	private	void	MaintenanceExec ( ref int a_iMainProgress )
	{
		// The flow returns to eSTART with the tap cleared once IsPlayMaintenance returns true.
		if ( m_Maintenance.IsPlayMaintenance() == true )
		{
			m_eTap          = eTAP_TYPE.eNONE;
			a_iMainProgress = (int)eMAIN_PROGRESS.eSTART;
		}
	}

	private	void	TermsExec ( ref int a_iMainProgress )
	{
		switch ( m_iSubProgress )
		{
		case (int)eTERMS_PROG.eSTART:
			m_TermsCheckWin.PlayAnimation(true);
			m_iSubProgress = (int)eTERMS_PROG.eSTART_WAIT;
			break;

		// Moves on once the window's IsPlayingAnimation returns true; the same check is used again
		// in eNO_WAIT and eEND after the window is closed.
		case (int)eTERMS_PROG.eSTART_WAIT:
			if (!m_TermsCheckWin.IsPlayingAnimation())
			{
				break;
			}

			m_iSubProgress = (int)eTERMS_PROG.eUPDATE;
			break;

		case (int)eTERMS_PROG.eUPDATE:

			// OK stores the terms agreement and closes the window, and No closes it and goes on to
			// a quit prompt. The terms button opens the web view and stays in eUPDATE.
			if ( m_eTermsTap == eTERMS_BUTTON_TYPE.eOK )
			{
				// パラメータに規約同意工程通過フラグを保存
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.TermsCheck = true;
				m_TermsCheckWin.PlayAnimation(false);
				m_iSubProgress = (int)eTERMS_PROG.eEND;
			}
			else if ( m_eTermsTap == eTERMS_BUTTON_TYPE.eNO )
			{
				m_TermsCheckWin.PlayAnimation(false);
				m_iSubProgress = (int)eTERMS_PROG.eNO_WAIT;
			}
			else if ( m_eTermsTap == eTERMS_BUTTON_TYPE.eTERMS )
			{
				// Webview起動
				m_WebviewWin.m_URL			= "php/terms/terms_android.html";
				m_WebviewWin.m_isFixedURL	= false;
				m_WebviewWin.PlayViewAnimation(true);
			}

			// Cleared every frame, so each button press is acted on once.
			m_eTermsTap = eTERMS_BUTTON_TYPE.eNONE;
			break;

		case (int)eTERMS_PROG.eNO_WAIT:
			if (!m_TermsCheckWin.IsPlayingAnimation())
			{
				break;
			}

			m_Popup.Create("ゲームを終了します。\nよろしいですか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
            m_Popup.PlayViewAnimation(true);
			m_iSubProgress = (int)eTERMS_PROG.eCHECK;
			break;

		case (int)eTERMS_PROG.eCHECK:
			// OK quits the app, No closes the popup and returns to eSTART; no answer leaves the
			// step polling.
			if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				Application.Quit();
			}
			else if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
			{
				m_iSubProgress = (int)eTERMS_PROG.eCHECK_RETURN;
				m_Popup.PlayViewAnimation(false);
			}
			break;

		case (int)eTERMS_PROG.eCHECK_RETURN:	// ポップアップアニメーション終了待ち
			if (!m_Popup.IsPlayingAnimation())
			{
				break;
			}
			// TAP待ち状態に戻る。
			m_eTap = eTAP_TYPE.eNONE;
			a_iMainProgress = (int)eMAIN_PROGRESS.eSTART;
			break;

		case (int)eTERMS_PROG.eEND:
			if (!m_TermsCheckWin.IsPlayingAnimation())
			{
				break;
			}

			// Goes back to the state saved by TapWaitExec before the detour, normally the server
			// status check.
			a_iMainProgress = m_iBackProgress;
			break;
		}
	}
	
	private void NameInputExec(ref int a_iMainProgress)
	{
		switch (m_iSubProgress)
		{
		// Fades in, swaps the title for the name input while covered, then fades out again.
		case 0:

			CMonoSingleton<CFadeManager>.Instance.FadeIn(0.2f);
			++m_iSubProgress;
			break;

		case 1:

			if (!CMonoSingleton<CFadeManager>.Instance.IsFade())
			{
				TitleVisible(false);
				m_NameInputObj.GetComponent<CPlayerNameInput>().Disp();
				CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
				++m_iSubProgress;
			}
			break;

		case 2:

			// Waits for the fade and for the name input to report that it has ended.
			if (!CMonoSingleton<CFadeManager>.Instance.IsFade() && m_NameInputObj.GetComponent<CPlayerNameInput>().m_bEnd)
			{
				++m_iSubProgress;
			}
			break;

		case 3:

			m_TitleNetwork.SetNewPlayerIDArg(m_NameInputObj.GetComponent<CPlayerNameInput>().GetEditName());
			m_TitleNetwork.Request( (int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_CREATE_ID );
			++m_iSubProgress;
			break;
		
		case 4:

			if (m_TitleNetwork.isRequest() == true)
			{
				break;
			}

			// Any status code other than 10000 shows the input again and goes back to step 2, with
			// no fade. An empty list or all-10000 codes go to login, which sends the new ID.
			if ( ( m_TitleNetwork.GetStatusCodes().Count ) > 0 )
			{
				foreach ( int iCode in m_TitleNetwork.GetStatusCodes() )
				{
					if ( iCode != 10000 )
					{
						m_NameInputObj.GetComponent<CPlayerNameInput>().Disp();
						m_iSubProgress	=	2;
						return;
					}
				}
			}

			a_iMainProgress = (int)eMAIN_PROGRESS.eLOGIN;
			break;
		}
	}
	
	private	void NextSceneExec(ref int a_iMainProgress)

	{
		switch ( m_iSubProgress )
		{
		case 0:
			
			// The sprite resource is unloaded only if a load was started and its data exists; the
			// JSON resource only needs a stored load index.
			if ( m_iLoadIdx[ (int)eLOAD_TYPE.eJASRAC_CODE ] != -1 && CMonoSingleton<CResourceManager>.Instance.GetData( m_iLoadIdx[ (int)eLOAD_TYPE.eJASRAC_CODE ] ) )
			{
				CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadIdx[(int)eLOAD_TYPE.eJASRAC_CODE]);
			}

			if(m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON] != -1)
			{
				CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadIdx[(int)eLOAD_TYPE.eCHARA_RES_JSON]);
			}

			// A first launch opens the download scene in first-game mode; after a recovery
			// download, NeedResourceUpdate opens the download scene with default settings, and any
			// other case goes home.
			if (m_bFirst)
			{
				var	cDLCreateParam = new CResourceDownloadScene.CResourceDownloadSceneCreateParam();
				cDLCreateParam.m_mode = CResourceDownloadScene.eSceneMode.eFirstGame;
				CMonoSingleton<CSceneManager>.Instance.ChangeScene(
					(int)CSceneList.eSCENE.eRESOURCE_DOWNLOAD,
					cDLCreateParam,
					false
				);
			}
			else if (CMonoSingleton<CParamManager>.Instance.m_LocalParam.NeedResourceUpdate )
            {
                CMonoSingleton<CSceneManager>.Instance.ChangeScene(
                    (int)CSceneList.eSCENE.eRESOURCE_DOWNLOAD
                );
            }
            else
            {
                CMonoSingleton<CSceneManager>.Instance.ChangeScene(
                    (int)CSceneList.eSCENE.eHOME
                );
            }


			// Moving past step 0 makes later frames do nothing, so the scene change is requested
			// once.
			++m_iSubProgress;
			break;
		}
	}

	private void TakeOverExec(ref int a_iMainProgress)
	{
		switch (m_iSubProgress)
		{
		// Shows the take-over window and waits until its IsPlayingAnimation returns true.
		case (int)eTAKEOVER_PROG.eSTART:
			m_DataTakeOver.PlayAnimation(true);
			m_iSubProgress = (int)eTAKEOVER_PROG.eSTART_WAIT;
			break;
		case (int)eTAKEOVER_PROG.eSTART_WAIT:
			if (m_DataTakeOver.IsPlayingAnimation())
			{
				m_iSubProgress = (int)eTAKEOVER_PROG.eUPDATE;
			}
			break;
		// Stays here until OnDataTakeOverButtonClick sets eOK_WAIT or eEND; Update keeps that
		// value because the main progress does not change.
		case (int)eTAKEOVER_PROG.eUPDATE:
			// 戻るなどで画面遷移するまで大人しく待つ。
			break;
		case (int)eTAKEOVER_PROG.eOK_WAIT:
			if (m_DataTakeOver.IsPlayingAnimation())
			{
				// The user ID and password typed in the window are sent in the take-over request.
				m_TitleNetwork.SetTakeOverArg(m_DataTakeOver.m_sUserID, m_DataTakeOver.m_sPass);
				m_TitleNetwork.Request((int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_TAKEOVER);
				m_iSubProgress = (int)eTAKEOVER_PROG.eNET_WAIT;
			}
			break;
		case (int)eTAKEOVER_PROG.eNET_WAIT:
			if (m_TitleNetwork.isRequest())
			{
				break;
			}
			// A first status code of 30900, or any first code other than 10000, goes to the data
			// error path. An empty list or 10000 shows the success popup.
			if (m_TitleNetwork.GetStatusCodes().Count > 0 && m_TitleNetwork.GetStatusCodes()[0] == 30900)
			{
				// 引継ぎ不可
				m_iSubProgress = (int)eTAKEOVER_PROG.eDATA_ERROR;
			}
			else if (m_TitleNetwork.GetStatusCodes().Count > 0 && m_TitleNetwork.GetStatusCodes()[0] == 30900)
			{
				//	期限切れ
				m_iSubProgress = (int)eTAKEOVER_PROG.eOUT_PERIOD;
			}
			else if (m_TitleNetwork.GetStatusCodes().Count > 0 && m_TitleNetwork.GetStatusCodes()[0] != 10000)
			{
				// 引継ぎエラーだけどとりあえずエラー文言は不可と同じく
				m_iSubProgress = (int)eTAKEOVER_PROG.eDATA_ERROR;
			}
			else
			{
				// 成功
				m_Popup.Create("引継ぎが完了しました！\nアプリを再起動します。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                m_Popup.PlayViewAnimation(true);
				m_iSubProgress = (int)eTAKEOVER_PROG.eSUCCESS;
			}
			break;
		case (int)eTAKEOVER_PROG.eSUCCESS:
			// After OK, the take-over flag is stored, the resource version is set to 0, and a
			// login is requested; the popup is then closed.
			if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
			{
				//データフラグを引継ぎに更新。
				Debug.LogError("[引継ぎフラグ]オン.");
                SingletonMonoBehaviour<CHTInstanceManager>.Instance.Set(SaveKey.Id.takeoverflag, new CHTWrapper<Boolean>(true)); 
				CMonoSingleton<CAppSetting>.Instance.ResVersion = 0;
				m_TitleNetwork.Request((int)CTitleNetwork.eREQUEST_TYPE.eREQUEST_LOGIN);
				m_iSubProgress = (int)eTAKEOVER_PROG.ePASS_REMOVE;
				m_Popup.PlayViewAnimation(false);
			}
			break;
		// Both failure states end at once, and eEND returns to the start state.
		case (int)eTAKEOVER_PROG.eDATA_ERROR:
			m_iSubProgress = (int)eTAKEOVER_PROG.eEND;
			break;
		case (int)eTAKEOVER_PROG.eOUT_PERIOD:
			m_iSubProgress = (int)eTAKEOVER_PROG.eEND;
			break;
		case (int)eTAKEOVER_PROG.ePASS_REMOVE:
			// Waits for the login from eSUCCESS before sending the next request.
			if (m_TitleNetwork.isRequest())
			{
				break;
			}
			m_TitleNetwork.Request(4);
			m_iSubProgress = (int)eTAKEOVER_PROG.eEND;			
			break;
		case (int)eTAKEOVER_PROG.eEND:
			// Waits for any request still running, then clears the tap and returns to eSTART.
			if (m_TitleNetwork.isRequest())
			{
				break;
			}
			m_eTap = eTAP_TYPE.eNONE;
			a_iMainProgress = (int)eMAIN_PROGRESS.eSTART;
			break;
		}
	}
	
	protected void ConfigureUserParam()
	{
		// With no user save nothing changes, so m_bFirst and the login parameters keep their
		// earlier values. Otherwise a firstFlag of 0 marks a first launch, and the saved player ID
		// and password are copied for the login requests.
		CUserParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		if (data != null)
		{
			this.m_bFirst = (data.firstFlag == 0);
			CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = data.playerID;
			CMonoSingleton<CParamManager>.Instance.m_LoginParam.Password = data.password;
		}
	}
}
