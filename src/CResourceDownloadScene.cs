/*
 * Runs the resource download scene as a two-level per-frame state machine. Update waits for any
 * network request and fade to finish, then calls ResourceDownload every frame until it returns
 * true, releases the JSON handle and download manager data, and changes to the title or prologue
 * scene. ResourceDownload advances m_SubState one step per call: first-launch popup, update checks
 * for normal and voice asset bundles through the shared download manager, storage check, system
 * voice, then the downloads themselves. The checks add to m_TotalDownloadSize, which the popup
 * text and the storage check both read. CAthor is a separate button handler that keeps flags and
 * updates two buttons to match them.
 */
using System;
using System.IO;

using UnityEngine;

/// <summary>
/// Button handler that keeps download-related flags; after changing m_bAutoDL or m_bVoiceDL, call
/// SetNow so the button visuals match.
/// </summary>
public class CAthor : MonoBehaviour
{
	// ボイスの自動ダウンロードを行うか
	public bool m_bAutoDL = false;

	// 選択時のチェック
	public UIButton m_AutoDL;
	public UIButton m_VoiceDL;

	/// <summary>
	/// Controls both whether m_VoiceDL's object is shown and whether a "VoiceDL" click sets
	/// m_bVoiceDownload.
	/// </summary>
	public bool m_bVoiceDL = true;


	/// <summary>
	/// Becomes true on a "TapTiming" click; in this class it is reset to false only in Start.
	/// </summary>
	public bool m_bTapTiming{ get; set; }
	/// <summary>
	/// Becomes true on a "VoiceDL" click while m_bVoiceDL is true; reset to false only in Start
	/// here.
	/// </summary>
	public bool m_bVoiceDownload{get;set;}


	// Use this for initialization
	void Start()
	{
		// SetNow reads only the two serialized flags, so calling it before the properties are
		// reset is harmless.
		SetNow();

		m_bTapTiming = false;

		m_bVoiceDownload = false;
	}


	// 現在の状況を反映させる
	public void	SetNow()
	{
		if( m_bAutoDL )
		{
			m_AutoDL.normalSprite = "tex_06menu_setbtn_DL_01";
		}
		else
		{
			m_AutoDL.normalSprite = "tex_06menu_setbtn_DL_04";
		}

		if( m_bVoiceDL )
		{
			m_VoiceDL.gameObject.SetActive(true);
		}
		else
		{
			m_VoiceDL.gameObject.SetActive(false);
		}

	}



	/// <summary>
	/// Dispatches on the clicked GameObject's name, so the scene objects must keep exactly these
	/// names; any other name does nothing.
	/// </summary>
	public void OnButtonClick(GameObject a_obj)
	{
		switch(a_obj.name)
		{
		// The sprite is refreshed right after the toggle, so the button always shows the current
		// value.
		case"VoiceAutoDL":
			m_bAutoDL = !m_bAutoDL;
			SetNow();
			break;

		case "VoiceDL":
			// Clicks are ignored while the voice button is disabled, even if one still reaches
			// this handler.
			if( m_bVoiceDL )
			{
				TapVoiceDownload();
			}
			break;

		case"TapTiming":
			TapTimingCheck();
			break;
		}
	}

	void	TapVoiceDownload()
	{
		m_bVoiceDownload = true;
	}

	void TapTimingCheck()
	{
		m_bTapTiming = true;
	}

}




//----------------------------------------------------------------
/*!
*@brief ダウンロードシーン
*/
//----------------------------------------------------------------
public class CResourceDownloadScene : CSceneBase
{
    //----------------------------------------------------------------
    //! メンバ関数
    //----------------------------------------------------------------
    /**
     * 作成時に渡されるパラメータ
     */
    public class CResourceDownloadSceneCreateParam : CSceneBase.CCreateSceneParameter
    {
        /// <summary>
        /// When true, Start begins a fade-out even if this is not the first launch.
        /// </summary>
        public bool m_bIsFade;
        /// <summary>
        /// Read by IsFirst, IsPrologueEnd and GetDownloadManagerMode (through IsFirst) to pick the
        /// flow; defaults to eFullCheck.
        /// </summary>
        public eSceneMode m_mode;

        public CResourceDownloadSceneCreateParam()
        {
            m_bIsFade = false;
            m_mode = eSceneMode.eFullCheck;
        }
    }

    //ダウンロード処理の状態
    private enum eDOWNLOAD_STATE
    {
        /// <summary>
        /// These values are stored in the int m_SubState; eSTART (0) and eMODE_CHECK (1) match the
        /// literal case 0 and case 1 in ResourceDownload.
        /// </summary>
        eSTART,                     //! 開始

        eMODE_CHECK,                //!< モードチェック

        eSOUNDAUTOPOPUPIN,          //!< 音声自動ダウンロードポップアップ
        eSOUNDAUTOPOPUPINWAIT,      //!< 音声自動ダウンロードポップアップの入りきり待ち
        eSOUNDAUTOPOPUPOUTWAIT,     //!< 音声自動ダウンロードポップアップの出きり待ち

        eCHECK_UPDATE_RESOURCE,     //!< アセットバンドルのアップデートチェック
        eCHECK_UPDATE_RESOURCEWAIT, //!< アセットバンドルのアップデートチェック待ち
        eCHECK_UPDATE_VOICE,        //!< ボイスのアップデートチェック
        eCHECK_UPDATE_VOICEWAIT,    //!< ボイスのアップデートチェック待ち

        eFADE_OUT,                  //!< フェードアウト

        eDOWNLOADPOPUPIN,           //!< ダウンロードポップアップIN
        eDOWNLOADPOPUPINWAIT,       //!< ダウンロードポップアップIN待ち
        eDOWNLOADPOPUPOUTWAIT,      //!< 更新ダウンロードポップアップOUT

        eCHECK_STORAGESIZE,         //!< ストレージ容量不足チェック
        eSHORTAGE_STORAGEPOPUPIN,   //!< ストレージ容量不足ポップアップの開始
        eSHORTAGE_STORAGEPOPUPINWAIT,//!< ストレージ容量不足ポップアップの入りきり待ち
        eSHORTAGE_STORAGEPOPUPOUTWAIT,//!< ストレージ容量不足ポップアップの出きり待ち

        eCHECK_SYSVOICE,            //!< システムボイスチェック
        eLOAD_JSON,                 //!< ジェイソンロード
        eLOAD_JSON_WAIT,            //!< ジェイソンロード待ち
        ePLAY_SYSVOICE,             //!< システムボイス再生

        eNORMAL_RESOURCE_DOWNLOAD,      //!< 通常リソースダウンロード
        eNORMAL_RESOURCE_DOWNLOADWAIT,  //!< 通常リソースダウンロード待ち
        eVOICE_RESOURCE_DOWNLOAD,       //!< ボイスリソースダウンロード
        eVOICE_RESOURCE_DOWNLOADWAIT,   //!< ボイスリソースダウンロード待ち

        /// <summary>
        /// ResourceDownload leaves this state unchanged and returns false, so Update stays in
        /// eRESOURCE_CHECK while it holds.
        /// </summary>
        eDOWNLOAD_ERROR,            //!< ダウンロード失敗

        eEND,                       //! 終了
    }

    /// <summary>
    /// Top-level states stepped by Update; eRESOURCE_CHECK repeats until ResourceDownload returns
    /// true.
    /// </summary>
    private enum eSTATE
    {
        eSTART,             //!< 初期化
        eRESOURCE_CHECK,    //!< リソースチェック
        eGOTO_NEXT_SCENE,   //!< シーン遷移
        eEND,               //!< 終了
    }
    //! シーンモード.
    public enum eSceneMode
    {
        /// <summary>
        /// Full check is the default mode; eFirstGame and ePrologueEnd change the first branch in
        /// ResourceDownload.
        /// </summary>
        eFullCheck = 0,     //!< バージョンチェック含むフルモード
        eFirstGame,	        //!< 初回起動
        ePrologueEnd,       //!< プロローグ終了後

        eSceneModeMax,
    }




    // Use this for initialization
    void Start()
    {
        // Keeps the screen on during downloads; restored to the system setting once
        // ResourceDownload completes.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Cached once here and used by every check, download and release step.
        m_DlMgr = CMonoSingleton<CDownloadManager>.Instance;

        // シーン作成パラメータがなかったらつくる
        if (!(m_CreateParam is CResourceDownloadSceneCreateParam))
        {
            // Replaces a missing or other-type parameter so the casts in IsFirst, IsPrologueEnd
            // and the check below cannot fail.
            m_CreateParam = new CResourceDownloadSceneCreateParam();
        }

        // フェードアウトを使うか
        if (IsFirst())
        {
            // m_bFade records that a fade-out has begun; it is later passed to ChangeScene and
            // stops eFADE_OUT from starting a second fade.
            m_bFade = true;
            // フェードアウトのムービー処理を開始
            CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
        }
        else if (((CResourceDownloadSceneCreateParam)m_CreateParam).m_bIsFade == true)
        {
            m_bFade = true;
            // フェードアウトのムービー処理を開始
            CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
        }

        // Hides the shared background object and starts BGM for the scene's duration.
        CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive(false);
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, 6, 1, true);
    }


    void	ReleaseResource()
    {
        // -1 means no JSON is loaded; resetting it after Unload keeps a repeat call from unloading
        // the same handle twice.
        if(m_iJsonHandle != -1 )
        {
            CMonoSingleton<CResourceManager>.Instance.Unload(m_iJsonHandle);
            m_iJsonHandle = -1;
        }
   }

    /*!
    * @brief ダウンロードマネージャー開放処理.
    * @param none
    * @return none
    */
    void ReleaseDownloadManager()
    {
        // Index 0 clears the eDM_NORMAL data list; indices 1 to 3 are cast to eDownload_Mode
        // values and released, so this relies on those enum values existing.
        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                m_DlMgr.ClearDownloadDataList(CDownloadManager.eDownload_Mode.eDM_NORMAL);
            }
            else
            {
                m_DlMgr.ReleaseDownloadData((CDownloadManager.eDownload_Mode)i);
            }
        }
        // リソースマネージャのRequestクラスを解放します（ここは所属元が不明なのでここで解放させる　※ゲームスタートからシーンチェンジしないこのシーンで解放）
        m_DlMgr.ReleaseRequestClass();
    }



    // Update is called once per frame
    void Update()
    {
        switch (m_State)
        {
            case eSTATE.eSTART:
                // Requires a CResourceDownloadSceneNetwork on the same GameObject; nothing
                // proceeds while its request is pending.
                if (GetComponent<CResourceDownloadSceneNetwork>().isRequest() == true)
                {
                    break;
                }

                // Waits for any fade started in Start to finish before checks begin.
                if (CMonoSingleton<CFadeManager>.Instance.IsFade() == true)
                {
                    break;
                }
                m_State = eSTATE.eRESOURCE_CHECK;
                break;
            case eSTATE.eRESOURCE_CHECK:
                // Returns true both on normal completion and after the storage-shortage popup,
                // which sets m_bGoTitle.
                if (ResourceDownload() == true)
                {
					// Cleanup runs once, before the scene change on the next frame: JSON handle,
					// download manager data, then the sleep setting.
					ReleaseResource();
                    ReleaseDownloadManager();
                    Screen.sleepTimeout = SleepTimeout.SystemSetting;
                    m_State = eSTATE.eGOTO_NEXT_SCENE;
                }
                break;
            case eSTATE.eGOTO_NEXT_SCENE:
                // Ends the tips that ResourceDownload started.
                CMonoSingleton<CTipsManager>.Instance.EndTips();

                // m_bGoTitle is set only by the storage-shortage path; every other completion goes
                // to the prologue.
                if (m_bGoTitle == true)
                {
                    CSceneBase.CCreateSceneParameter _Param = new CTitle.CTitleCreateParam();
                    ((CTitle.CTitleCreateParam)_Param).m_bIsFade = true;
                    // タイトルシーンに変更
                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(
                        CSceneManager.eSceneCategories.eSC_TITLE,
                        _Param,
                        m_bFade, 0.2f);

                }
                else
                {
                    // プロローグシーンに変更
                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(
                        CSceneManager.eSceneCategories.eSC_PROLOGUE,
                        null,
                        m_bFade, 0.2f);
                }



                // eEND does nothing, so the scene change is requested only once.
                m_State = eSTATE.eEND;
                break;
            case eSTATE.eEND:
                break;
        }
    }


    /// <summary>
    /// Advances one step per call and returns true when done. A normal launch with auto voice off
    /// and nothing to update goes 0, 1, eCHECK_UPDATE_RESOURCE, its wait, eCHECK_STORAGESIZE,
    /// eCHECK_SYSVOICE, then eLOAD_JSON or ePLAY_SYSVOICE, eNORMAL_RESOURCE_DOWNLOAD, its wait,
    /// eEND. The download states are entered even then, and eFADE_OUT with its popup is skipped.
    /// </summary>
    bool ResourceDownload()
    {
        switch (m_SubState)
        {
            // State 0 only advances, so the mode check runs on the next frame.
            case 0:
                m_SubState++;
                break;
            case 1:
                // First launch is checked before prologue end, so a first launch with a takeover
                // flag always shows the popup.
                if (IsFirst())
                {
                    // 初回はサウンド自動ダウンロードのポップアップを表示
                    m_SubState = (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPIN;
                }
                else if (IsPrologueEnd() )
                {
                    // フェードアウトするか
                    m_bFade = true;
                    // フェードアウトのムービー処理を開始
                    CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
                    CMonoSingleton<CTipsManager>.Instance.StartTips( 0);

                    // プロローグ終了後は表示せずに続行
                    m_SubState = (int)eDOWNLOAD_STATE.eNORMAL_RESOURCE_DOWNLOADWAIT;
                }
                else
                {
                    // リソースチェックに移行
                    m_SubState = (int)eDOWNLOAD_STATE.eCHECK_UPDATE_RESOURCE;
                }
                break;
            case (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPIN:
                // サウンドダウンロードのポップアップフェードイン開始
                m_LoadPopup.Create(m_PopupText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
                m_LoadPopupObj.SetActive(true);
                m_LoadPopup.PlayViewAnimation(true);
                m_SubState = (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPINWAIT;
                break;
            // Waits for a button result. OK stores true and any other button stores false; the
            // choice is saved at once, before the checks that read it.
            case (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPINWAIT:
                // ポップアップのフェードイン完了したか
                if (m_LoadPopup.IsPlayingAnimation() && m_LoadPopup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
                {
                    // サウンドの自動ダウンロードフラグを保存する
                    CMonoSingleton<CParamManager>.Instance.m_OptionParam.AutoVoiceDownload = m_LoadPopup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK ? true : false;
                    CMonoSingleton<CParamManager>.Instance.m_OptionParam.SaveFile();
                    // ポップアップのフェードアウト開始
                    m_LoadPopup.PlayViewAnimation(false);
                    m_SubState = (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPOUTWAIT;
                }
                break;
            case (int)eDOWNLOAD_STATE.eSOUNDAUTOPOPUPOUTWAIT:
                // ポップアップのフェードアウト完了したか
                if (m_LoadPopup.IsPlayingAnimation())
                {
                    m_LoadPopupObj.SetActive(false);
                    // リソースチェックに移行
                    m_SubState = (int)eDOWNLOAD_STATE.eCHECK_UPDATE_RESOURCE;
                }
                break;
            case (int)eDOWNLOAD_STATE.eCHECK_UPDATE_RESOURCE:
                // アセットバンドルのアップデートチェック（通常 or 初回ゲームモードのみ）
                m_DlMgr.DownloadResourceListAndCheckResource(GetDownloadManagerMode());
                m_SubState = (int)eDOWNLOAD_STATE.eCHECK_UPDATE_RESOURCEWAIT;
                break;
            case (int)eDOWNLOAD_STATE.eCHECK_UPDATE_RESOURCEWAIT:
                // Polled every frame; any file error sends the flow to eDOWNLOAD_ERROR before
                // sizes are read.
                if (m_DlMgr.IsEnd() == true)
                {
                    if (m_DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
                    {
                        m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOAD_ERROR;
                        break;
                    }

                    // Sizes from the normal and voice checks are summed, for example 300 and 200
                    // bytes give 500, which the popup and storage check then use.
                    m_TotalDownloadSize += m_DlMgr.GetDownloadSumSize();
                    if (m_DlMgr.NeedUpdateResource() == true)
                    {
                        m_bNeedDownloadNormal = true;
                    }

                    // The voice check runs only with the auto voice option, which the first-launch
                    // popup has just set.
                    if (CMonoSingleton<CParamManager>.Instance.m_OptionParam.AutoVoiceDownload == true)
                    {
                        // サウンドの自動ダウンロードが有効であれば、イベントvoice等をチェックさせる
                        m_SubState = (int)eDOWNLOAD_STATE.eCHECK_UPDATE_VOICE;
                    }
                    else
                    {
                        if (m_bNeedDownloadNormal == true)
                        {
                            m_SubState = (int)eDOWNLOAD_STATE.eFADE_OUT;
                        }
                        else
                        {
                            // アップデートするものがなければ、ストレージ容量チェックへ
                            m_SubState = (int)eDOWNLOAD_STATE.eCHECK_STORAGESIZE;
                        }
                    }
                }
                break;
            case (int)eDOWNLOAD_STATE.eCHECK_UPDATE_VOICE:
                // アセットバンドルのアップデートチェック（ボイス）
                m_DlMgr.DownloadResourceListAndCheckResource(CDownloadManager.eDownload_Mode.eDM_VOICE);
                m_SubState = (int)eDOWNLOAD_STATE.eCHECK_UPDATE_VOICEWAIT;
                break;
            case (int)eDOWNLOAD_STATE.eCHECK_UPDATE_VOICEWAIT:
                if (m_DlMgr.IsEnd() == true)
                {
                    if (m_DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
                    {
                        m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOAD_ERROR;
                        break;
                    }

                    m_TotalDownloadSize += m_DlMgr.GetDownloadSumSize();
                    if (m_DlMgr.NeedUpdateResource() == true)
                    {
                        // m_bNeedDownloadVoice can become true only here, so without the auto
                        // voice option no voice download follows.
                        m_bNeedDownloadVoice = true;
                    }

                    if (m_bNeedDownloadNormal == true
                     || m_bNeedDownloadVoice == true)
                    {
                        // フェードアウトへ
                        m_SubState = (int)eDOWNLOAD_STATE.eFADE_OUT;
                    }
                    else
                    {
                        // アップデートするものがなければ、ストレージ容量チェックへ
                        m_SubState = (int)eDOWNLOAD_STATE.eCHECK_STORAGESIZE;
                    }
                }
                break;
            case (int)eDOWNLOAD_STATE.eFADE_OUT:
                // A fade already started in Start or for prologue end is not restarted here.
                if (m_bFade == false)
                {
                    m_bFade = true;
                    // フェードアウトのムービー処理を開始
                    CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
                }
                InitDownloadScene();

                // An update can be flagged while the summed size is 0; then the popup is skipped
                // and the flow goes straight to the storage check.
                if (m_TotalDownloadSize == 0)
                {
                    // ダウンロードポップアップの表示はせずにスルー
                    m_SubState = (int)eDOWNLOAD_STATE.eCHECK_STORAGESIZE;
                }
                else
                {
                    m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPIN;
                }
                break;

            case (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPIN:
                // ダウンロードポップアップフェードイン開始
                m_LoadPopup.Create(CreateDownloadPopupString(), CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                m_LoadPopupObj.SetActive(true);
                m_LoadPopup.PlayViewAnimation(true);
                m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPINWAIT;
                break;
            case (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPINWAIT:
                // ポップアップのフェードイン完了したか
                if (m_LoadPopup.IsPlayingAnimation() && m_LoadPopup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
                {
                    // ポップアップのフェードアウト開始
                    m_LoadPopup.PlayViewAnimation(false);
                    m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPOUTWAIT;
                }
                break;
            case (int)eDOWNLOAD_STATE.eDOWNLOADPOPUPOUTWAIT:
                // ポップアップのフェードアウト完了したか
                if (m_LoadPopup.IsPlayingAnimation())
                {
                    m_LoadPopupObj.SetActive(false);
                    // ストレージチェックへ
                    m_SubState = (int)eDOWNLOAD_STATE.eCHECK_STORAGESIZE;
                }
                break;

            case (int)eDOWNLOAD_STATE.eCHECK_STORAGESIZE:
                // Runs even when nothing needs updating; then the total is 0 and passes whenever
                // any space is free.
                if (EnoughStorage() == true)
                {
                    m_SubState = (int)eDOWNLOAD_STATE.eCHECK_SYSVOICE;
                }
                else
                {
                    // ストレージ容量不足ポップアップ
                    m_SubState = (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPIN;
                }
                break;
            case (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPIN:
                // ストレージ容量不足のポップアップフェードイン開始
                m_LoadPopup.Create(CreateStorageErrorPopupString(), CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                m_LoadPopupObj.SetActive(true);
                m_LoadPopup.PlayViewAnimation(true);
                m_SubState = (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPINWAIT;
                break;
            case (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPINWAIT:
                // ポップアップのフェードイン完了したか
                if (m_LoadPopup.IsPlayingAnimation() == true
                 && m_LoadPopup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
                {
                    // ポップアップのフェードアウト開始
                    m_LoadPopup.PlayViewAnimation(false);
                    m_SubState = (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPOUTWAIT;
                }
                break;
            case (int)eDOWNLOAD_STATE.eSHORTAGE_STORAGEPOPUPOUTWAIT:
                // ポップアップのフェードアウト完了したか
                if (m_LoadPopup.IsPlayingAnimation())
                {
                    m_LoadPopupObj.SetActive(false);

                    // Sends Update to the title scene instead of the prologue.
                    m_bGoTitle = true;

                    // Reset so a later call starts from the beginning; returning true ends the
                    // top-level resource check.
                    m_SubState = 0;    // リソースチェックをやり直す状態に設定しておく
                    return(true);
                }
                break;

            case (int)eDOWNLOAD_STATE.eCHECK_SYSVOICE:
                // セーブ情報からジェイソンロード
                CMonoSingleton<CSaveDataManager>.Instance.Load<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
                CAppEndParameter ParamChara = CMonoSingleton<CSaveDataManager>.Instance.GetData<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
                // With no saved data, no selected character, or the resource file missing, the
                // JSON load is skipped and the default voice plays.
                if (ParamChara != null
                 && ParamChara.selectCharaID != 0
                 && CMonoSingleton<CResourceManager>.Instance.isFileExists(11, 1)
                )
                {
                    m_SubState = (int)eDOWNLOAD_STATE.eLOAD_JSON;
                }
                else
                {
                     m_SubState = (int)eDOWNLOAD_STATE.ePLAY_SYSVOICE;
                }
                break;
            case (int)eDOWNLOAD_STATE.eLOAD_JSON:
                // ジェイソンロード
                m_iJsonHandle = CMonoSingleton<CResourceManager>.Instance.Load(11, 1);
                m_SubState = (int)eDOWNLOAD_STATE.eLOAD_JSON_WAIT;
                break;
            case (int)eDOWNLOAD_STATE.eLOAD_JSON_WAIT:
                // ジェイソンのロード完了したか
                if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iJsonHandle) != false)
                {
                    m_SubState = (int)eDOWNLOAD_STATE.ePLAY_SYSVOICE;
                }
            	break;

            case (int)eDOWNLOAD_STATE.ePLAY_SYSVOICE:
                // The system voice plays before any download starts; on first launch tips switch
                // to ID order before they begin.
                PlaySysVoice();
                if(IsFirst())
                {
                    CMonoSingleton<CTipsManager>.Instance.SetIDOrderMode();
                }
                CMonoSingleton<CTipsManager>.Instance.StartTips( 0);

                m_SubState = (int)eDOWNLOAD_STATE.eNORMAL_RESOURCE_DOWNLOAD;
                break;

            case (int)eDOWNLOAD_STATE.eNORMAL_RESOURCE_DOWNLOAD:
                // アセットバンドルのダウンロード（通常 or 初回ゲームモードのみ）
                m_DlMgr.DownloadResource(GetDownloadManagerMode());
                m_SubState = (int)eDOWNLOAD_STATE.eNORMAL_RESOURCE_DOWNLOADWAIT;
                break;

            case (int)eDOWNLOAD_STATE.eNORMAL_RESOURCE_DOWNLOADWAIT:
                if (m_DlMgr.IsEnd() == true)
                {
                    if (m_DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
                    {
                        m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOAD_ERROR;
                        break;
                    }


                    // Voice download also needs the option to be on now, in addition to the
                    // earlier voice check having found updates.
                    if (CMonoSingleton<CParamManager>.Instance.m_OptionParam.AutoVoiceDownload == true
                     && m_bNeedDownloadVoice == true)
                    {
                        // ボイスのダウンロードを開始する
                        m_SubState = (int)eDOWNLOAD_STATE.eVOICE_RESOURCE_DOWNLOAD;
                    }
                    else
                    {
                        // Shows the finished indicator and hides the loading one.
                        DispDownloadState(true);
                        m_SubState = (int)eDOWNLOAD_STATE.eEND;
                    }
                }
                // Runs every frame of the wait, including the finishing frame, so the bar shows
                // the final value.
                SetDownloadProgress(m_DlMgr.GetUpdatedSize(), m_DlMgr.GetUpdateSumSize());
                break;

            case (int)eDOWNLOAD_STATE.eVOICE_RESOURCE_DOWNLOAD:
                // アセットバンドルのダウンロード（ボイス）
                m_DlMgr.DownloadResource(CDownloadManager.eDownload_Mode.eDM_VOICE);
                m_SubState = (int)eDOWNLOAD_STATE.eVOICE_RESOURCE_DOWNLOADWAIT;
                break;

            case (int)eDOWNLOAD_STATE.eVOICE_RESOURCE_DOWNLOADWAIT:
                if (m_DlMgr.IsEnd() == true)
                {
                    if (m_DlMgr.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None)
                    {
                        m_SubState = (int)eDOWNLOAD_STATE.eDOWNLOAD_ERROR;
                        break;
                    }
                    DispDownloadState(true);
                    m_SubState = (int)eDOWNLOAD_STATE.eEND;
                }
                // The same progress display is reused for the voice download, with its own totals.
                SetDownloadProgress(m_DlMgr.GetUpdatedSize(), m_DlMgr.GetUpdateSumSize());
                break;

            case ((int)eDOWNLOAD_STATE.eDOWNLOAD_ERROR):
                break;

            // Prefers the downloaded version and falls back to the local one; -1 from both means
            // no version is stored.
            case ((int)eDOWNLOAD_STATE.eEND):
                // リソースのバージョンを保存
                int DownloadedResVersion = m_DlMgr.GetDownloadResourceVersion();
                if (DownloadedResVersion == -1)
                {
                    DownloadedResVersion = m_DlMgr.GetLocalResourceVersion();
                }
                if (DownloadedResVersion != -1)
                {
                    CRequestBase.EndDummyResVer();
                    // The version is written to the app setting and to the saved resource data,
                    // loaded first so other fields are kept.
                    CMonoSingleton<CAppSetting>.Instance.ResVersion = DownloadedResVersion;
                    CMonoSingleton<CSaveDataManager>.Instance.Load<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
                    CResourceParameter Param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CResourceParameter>(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
                    Param.res_version = DownloadedResVersion;
                    CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eRESOURCE_DATA);
                }

                // Reset so a new run starts from the beginning.
                m_SubState = 0;
                return true;
        }

        return false;
    }

    void InitDownloadScene()
    {
        // Shown only from eFADE_OUT, so runs that skip updates never show the load window.
        m_LoadWindowObj.SetActive(true);
    }

    void DispDownloadState(bool a_isEnd)
    {
        // The loading and finished objects are always in opposite states.
        m_LoadingObj.SetActive(!a_isEnd);
        m_LoadEndObj.SetActive(a_isEnd);
    }

    /// <summary>
    /// For example, 512 of 2048 bytes gives the label 25.00％ and a bar value of 0.25; a zero total
    /// returns early and leaves the previous display.
    /// </summary>
    void SetDownloadProgress(ulong a_endSize, ulong a_sumSize)
    {
        if (a_sumSize == 0)
        {
            return;
        }

        float per = (float)a_endSize / a_sumSize * 100;
        m_LoadProgressNum.text = string.Format("{0:f2}％", per);
        m_LoadProgressBar.value = (float)a_endSize / a_sumSize;

    }

    string CreateDownloadPopupString()
    {
        string SizeString = GetTotalDownloadSizeString();
        return string.Format(
              "ゲームを開始するには\n約{0}の\nデータの更新が必要です。\nダウンロードを開始します。\n※Wi-FiやLTE環境を推奨します。"
            , SizeString);
    }

    /// <summary>
    /// Picks the largest unit whose integer division is still nonzero; on ulong, "&lt;= 0" means
    /// "== 0". For example, 500 gives "500Byte", 1536 gives "1.50KByte", and 3,000,000,000 gives
    /// about "2.79GByte".
    /// </summary>
    string GetTotalDownloadSizeString()
    {
        string OutString = string.Empty;
        ulong Total = (ulong)m_TotalDownloadSize;
        if (Total / 1024 <= 0)
        {
            OutString = Total.ToString() + "Byte";
        }
        else if (Total / 1024 / 1024 <= 0)
        {
            OutString = string.Format("{0:f2}KByte", (float)Total / 1024);
        }
        else if (Total / 1024 / 1024 / 1024 <= 0)
        {
            OutString = string.Format("{0:f2}MByte", (float)Total / 1024 / 1024);
        }
        else
        {
            OutString = string.Format("{0:f2}GByte", (float)Total / 1024 / 1024 / 1024);
        }

        return OutString;
    }

    /// <summary>
    /// A strict comparison, so available space equal to the total counts as a shortage; CStorage is
    /// created anew on each call.
    /// </summary>
    bool EnoughStorage()
    {
        CStorage Storage = new CStorage();
        return m_TotalDownloadSize < (ulong)Storage.GetAvailableSize();
    }

    string CreateStorageErrorPopupString()
    {
        string SizeString = GetTotalDownloadSizeString();
        return string.Format(
              "ストレージ容量が不足しています。\nデータのダウンロードを続行するには\n{0}以上の空き容量が必要となります。"
            , SizeString);
    }

    /// <summary>
    /// Plays the voice of the saved character and class from the loaded JSON table, or the default
    /// pack and cue from m_TYNVoicePackID and m_TYNVoiceCueID when the character or class is 0 or
    /// no JSON was loaded.
    /// </summary>
    void PlaySysVoice()
    {
        int charaID = 0;
        int classID = 0;
        CAppEndParameter ParamChara = CMonoSingleton<CSaveDataManager>.Instance.GetData<CAppEndParameter>(CSaveDataManager.eDATA_TYPE.eAPPEND_DATA);
        if (ParamChara != null )
        {
            charaID = ParamChara.selectCharaID;
            classID = ParamChara.selectClassID;
        }

        // eCHECK_SYSVOICE tests only the character ID, so the JSON can be loaded while a class ID
        // of 0 still selects the default voice.
        if(charaID== 0 || classID == 0 || m_iJsonHandle == -1 )
        {
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, m_TYNVoicePackID, m_TYNVoiceCueID, false);
        }
        else
        {
            // ボイスパックとキューを取得してここで再生させる
            string odr_string = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iJsonHandle);
            var odr_Class = CHTLoadResourceManager.GetInstance().Deserialize<CCharaResource[]>(odr_string, "CResourceDownloadScene::PlaySysVoice()");
            if (odr_Class != null)
            {
                CCharaResource.CDataList list = null;
                // Uses the first table entry whose GetDataList returns a list for this character
                // and class; later entries are not searched.
                for (int i = 0; i < odr_Class.Length; ++i)
                {
                    list = odr_Class[i].GetDataList(charaID, classID);
                    if (null != list)
                    {
                        break;
                    }

                }
                // If the table does not deserialize or has no matching entry, no voice plays.
                if (list != null)
                {
                    CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, list.DownloadSysVoicePackID, list.DownloadSysVoiceCueID, false);
                }
            }
        }
    }

    ///ダウンロードマネージャーのモード取得
    CDownloadManager.eDownload_Mode GetDownloadManagerMode()
    {
        // eDM_FIRSTGAME on a first launch, eDM_NORMAL otherwise, including prologue end.
        CDownloadManager.eDownload_Mode Mode = CDownloadManager.eDownload_Mode.eDM_NORMAL;

        if (IsFirst())
        {
            Mode = CDownloadManager.eDownload_Mode.eDM_FIRSTGAME;
        }

        return Mode;
    }


    /*
 * 初回起動かどうか.
 */
    bool IsFirst()
    {
		// True when the mode is eFirstGame, or when the takeover flag exists and equals true. The
		// flag part is logged on every call, and it is called from several states.
		bool DefVal = true;
		Debug.LogError("[初回確認]引継ぎフラグ：" + (SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.takeoverflag) && SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<bool>>(SaveKey.Id.takeoverflag).value == DefVal).ToString());
		return ((CResourceDownloadSceneCreateParam)m_CreateParam).m_mode == eSceneMode.eFirstGame
		       || (SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.takeoverflag) && SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<bool>>(SaveKey.Id.takeoverflag).value == DefVal);	// 引継ぎ用		
	}

	bool IsPrologueEnd()
	{
		// Decides only the shortcut in ResourceDownload's mode check.
		return ((CResourceDownloadSceneCreateParam)m_CreateParam).m_mode == eSceneMode.ePrologueEnd;
	}


    CDownloadManager m_DlMgr;
    eSTATE m_State;
    /// <summary>
    /// Starts at 0 and is set back to 0 whenever ResourceDownload returns true.
    /// </summary>
    int m_SubState;

    bool m_bGoTitle = false;
    /// <summary>
    /// The need flags and the total are never reset in this class, so they keep their values for
    /// the scene's lifetime.
    /// </summary>
    bool m_bNeedDownloadNormal;
    bool m_bNeedDownloadVoice;

    /// <summary>
    /// Holds bytes summed from both checks; shown in the popups and compared with free storage.
    /// </summary>
    ulong m_TotalDownloadSize;

    /// <summary>
    /// The default system voice pack and cue, used when no saved character or loaded JSON exists.
    /// </summary>
    int m_TYNVoicePackID = 10;
    int m_TYNVoiceCueID = 16;

    bool m_bFade;


    /// <summary>
    /// UI references assigned in the inspector; the load window stays hidden until eFADE_OUT.
    /// </summary>
    [SerializeField]
    GameObject m_LoadWindowObj;
    [SerializeField]
    UIProgressBar m_LoadProgressBar;
    [SerializeField]
    UILabel m_LoadProgressNum;
    [SerializeField]
    GameObject m_LoadingObj;
    [SerializeField]
    GameObject m_LoadEndObj;

    [SerializeField]
    GameObject m_LoadPopupObj;
    /// <summary>
    /// Drives all three popups one at a time; m_LoadPopupObj is activated before each opening
    /// animation and hidden after each close.
    /// </summary>
    [SerializeField]
    CPopup m_LoadPopup;

    /// <summary>
    /// Text of the first-launch yes/no popup about automatic voice download.
    /// </summary>
    [SerializeField, Multiline()]
    string m_PopupText = string.Empty;
    /// <summary>
    /// -1 until eLOAD_JSON runs; read by PlaySysVoice and cleared by ReleaseResource.
    /// </summary>
    int m_iJsonHandle = -1;
}
