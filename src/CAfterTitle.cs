/*
 * Runs the startup sequence that follows the title screen as a two-level state machine:
 * m_iMainProgress picks a handler from m_ExecTable and m_iSubProgress is the step inside it. The
 * start handler loads or downloads the resource list, waits for it and the server tables,
 * registers push notifications and restores purchases. The live-check handler reports a stage left
 * while m_isLive was still set. The next-scene handler sends a final request and changes scene.
 * Handlers advance the main stage only through their ref argument, and m_bFirst, read from saved
 * user data, steers downloads, requests and the destination.
 */
using System.Collections.Generic;
using UnityEngine;

using P31RestKit;

public class CAfterTitle : CSceneBase
{
	/// <summary>
	/// Initialized in Start, polled through Register in StartExec step 4 until it returns true, and
	/// finalized in NextSceneExec before request 8.
	/// </summary>
	CPushNotification m_PushNotification = new CPushNotification();

	[SerializeField]
	private CTitleNetwork m_TitleNetwork;

	[SerializeField]
	private CPopup m_Popup;

	/// <summary>
	/// True only when saved user data exists with firstFlag 0; StartExec step 2 clears it and saves
	/// firstFlag 1 when the player's management flag is 1.
	/// </summary>
	private bool m_bFirst = false;
	private bool m_bNextMusicScene = false;

	/// <summary>
	/// Cast to eMAIN_PROGRESS to pick the handler Update runs; only eSTART, eLIVE_CHECK and
	/// eNEXT_SCENE have table entries.
	/// </summary>
	private int m_iMainProgress = 0;
	/// <summary>
	/// Update resets this to 0 whenever the main stage changes; handlers set it to -1 after a scene
	/// change, which matches no case, so the handler does nothing on later frames.
	/// </summary>
	private int m_iSubProgress = 0;

	enum eMAIN_PROGRESS
	{
		eSTART = 0,

		eLIVE_CHECK,

		eNEXT_SCENE,

		eMAX,
	}

	enum eLIVE_CHECK_PROG
	{
		eSTART = 0,

		eCHECK_WIN_START,
		eCHECK_WIN_OK,

		eEND_LIVE,
	}

	/// <summary>
	/// Handlers get a copy of the main stage by ref and increment it to move on; they never write
	/// m_iMainProgress directly.
	/// </summary>
	private delegate void ExecProc(ref int a_iMainProgress);

	private Dictionary<eMAIN_PROGRESS, ExecProc> m_ExecTable = new Dictionary<eMAIN_PROGRESS, ExecProc>();

	/// <summary>
	/// Set only after the interrupted-live popup is closed; passed as the third ChangeScene
	/// argument when going Home.
	/// </summary>
	bool m_bHomeFade = false;

	/// <summary>
	/// Both save blocks are loaded before firstFlag is read. The handler table is filled here
	/// because Update indexes it from the first frame, and Unity runs Start before the first
	/// Update.
	/// </summary>
	void Start()
	{
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CMonoSingleton<CSaveDataManager>.Instance.Load<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		CUserParameter user_param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		if (user_param != null)
		{
			m_bFirst = (user_param.firstFlag == 0 ? true : false);
		}

        m_PushNotification.InitializeNotification();

		m_ExecTable[eMAIN_PROGRESS.eSTART] = StartExec;
		m_ExecTable[eMAIN_PROGRESS.eLIVE_CHECK] = LiveCheckExec;
        m_ExecTable[eMAIN_PROGRESS.eNEXT_SCENE] = NextSceneExec;
    }

	void Update()
	{
        // Working on a copy lets a change be detected afterwards, e.g. StartExec step 7 turns 0
        // into 1, so LiveCheckExec starts next frame at its eSTART step.
        int last = m_iMainProgress;

        m_ExecTable[(eMAIN_PROGRESS)m_iMainProgress](ref last);
        if (m_iMainProgress != last)
        {
            m_iMainProgress = last;
            m_iSubProgress = 0;
        }
    }

    /// <summary>
    /// Steps 0-7 each run once or wait in place: choose and start the resource list source, wait
    /// and reload server tables, finish the first-launch request, start the prologue-end download,
    /// register push, restore purchases, then wait for table loading.
    /// </summary>
    private void StartExec(ref int a_iMainProgress)
    {
        switch (m_iSubProgress)
        {
            case 0:
                Debug.Log("[CAfterTitle::StartExec] Start");
                // ダウンロードチェック
                if (CMonoSingleton<CDownloadManager>.Instance.CheckResourceList(CDownloadManager.eDownload_Mode.eDM_NORMAL) == false)
                {
                    // 引継ぎで連続してscreen.application ダウンロードスタートした所
                    if (SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.takeoverflag) &&
                        SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<bool>>(SaveKey.Id.takeoverflag).value)
                    {
                        // The takeover flag is checked before m_bFirst, so a pending takeover
                        // always downloads the list; the flag is cleared once the download starts.
                        Debug.LogError("引継ぎゲームスタート.");
                        // ダウンロードスタート
                        CMonoSingleton<CDownloadManager>.Instance.DownloadResourceListAndSave(CDownloadManager.eDownload_Mode.eDM_NORMAL);

                        SingletonMonoBehaviour<CHTInstanceManager>.Instance.Clear(SaveKey.Id.takeoverflag);
                    }
                    else
                    {
                        if (m_bFirst == true)
                        {
                            Debug.LogError("初回ゲームスタート.");
                            // ダウンロードスタート
                            CMonoSingleton<CDownloadManager>.Instance.DownloadResourceListAndSave(CDownloadManager.eDownload_Mode.eDM_NORMAL);
                        }
                        else
                        {
                            Debug.LogError("通常ゲームスタート.");
                            CMonoSingleton<CDownloadManager>.Instance.LoadLocalResourceList(CDownloadManager.eDownload_Mode.eDM_NORMAL);
                        }
                    }
                }

                // When CheckResourceList returns true none of the three branches runs, and the
                // step still advances to the wait below.
                ++m_iSubProgress;
                break;
            case 1:
                // ダウンロードの終了待ち
                if (CMonoSingleton<CDownloadManager>.Instance.IsEnd() == false) break;

                // Runs only after the download manager reports IsEnd; the server tips table is
                // released before the resident tables are requested again.
                CMonoSingleton<CTableManager>.Instance.ReleaseTable(CTableManager.eTABLE_TYPE.eTIPS_LIST_SERVER, true);
                // サーバーテーブル初期化
                CMonoSingleton<CTableManager>.Instance.LoadRequestResident(CTableManager.eRESIDENT_LOAD_TYPE.eDEFAULT);

                // Only first launches send request 9; step 2 waits on it for them and passes
                // straight through otherwise.
                if (m_bFirst == true)
                {
                    //初回引継ぎ
                    m_TitleNetwork.Request(9);
                }
                ++m_iSubProgress;
                break;
            case 2:
                if (m_bFirst == true)
                {
                    if (m_TitleNetwork.isRequest() == true) break;

                    if (CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetManageMentFlag() == 1) // userType 0:一般 1:担当　(担当者なら興味ない子フラグを立てない)
                    {
                        // Clearing m_bFirst here also changes NextSceneExec for this player, which
                        // then skips request 6 and the prologue; firstFlag is saved only if user
                        // data exists.
                        m_bFirst = false;

                        CUserParameter user_param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

                        if (user_param != null)
                        {
                            user_param.firstFlag = 1;

                            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
                        }
                    }
                }

                ++m_iSubProgress;
                break;
            case 3:
                // The prologue-end download is not awaited: the step advances at once, and only
                // its callback sets and saves prologueEndResourceDownloaded, which NextSceneExec
                // reads later.
                CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
                if (user == null ||
                    user.prologueEndResourceDownloaded == false)
                {
                    CMonoSingleton<CDownloadManager>.Instance.DownloadResourceListAndResource(
                        CDownloadManager.eDownload_Mode.eDM_PROLOGUEEND,
                        () => {
                            CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
                            if (userParam != null)
                            {
                                userParam.prologueEndResourceDownloaded = true;
                                CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
                            }
                        });
                }
                ++m_iSubProgress;
                break;
            case 4:
                // Polled every frame until Register returns true; the shown code has no timeout.
                if (m_PushNotification.Register() == true)
                {
                    ++m_iSubProgress;
                }
                break;
            case 5:
                // Uses the CShopBilling on this same GameObject; step 6 waits until its isWait
                // turns false.
                GetComponent<CShopBilling>().StartRestore();

                ++m_iSubProgress;
                break;
            case 6:
                if (GetComponent<CShopBilling>().isWait() == false)
                {
                    ++m_iSubProgress;
                }
                break;
            case 7:
                // Waits while the table manager reports loading, including the resident load
                // requested in step 1.
                if (CMonoSingleton<CTableManager>.Instance.isLoad() == true)
                {
                }
                else
                {
                    ++a_iMainProgress;
                    Debug.Log("[CAfterTitle::StartExec] End");
                }
                break;
        }
    }

    /// <summary>
    /// With no live marked as running it moves straight on; otherwise it fades out, shows an OK
    /// popup, sends request 7 with the logged live id after OK, and waits for that request.
    /// </summary>
    private void LiveCheckExec(ref int a_iMainProgress)
    {
        switch (m_iSubProgress)
        {
            case (int)eLIVE_CHECK_PROG.eSTART:
                #region MOD PTA CHECK_STAGE_BACKUP_TO_LIVE
                CMusicParameter music_param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

                if (music_param.m_isLive == true) // ライブの途中抜けチェック
                {
                    CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f, 0);
                    m_iSubProgress = (int)eLIVE_CHECK_PROG.eCHECK_WIN_START;
                }
                else
                {
                    ++a_iMainProgress;
                    m_iSubProgress = 0;
                }
                #endregion
                break;
            case (int)eLIVE_CHECK_PROG.eCHECK_WIN_START:
                // The popup is created only after the fade started in eSTART has finished.
                if (CMonoSingleton<CFadeManager>.Instance.IsFade())
                {
                }
                else
                {
                    m_Popup.Create("不正終了したステージがあります。\nステージ中に消費した応援アイテムは\n返還されました。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                    m_Popup.PlayViewAnimation(true);

                    m_iSubProgress = (int)eLIVE_CHECK_PROG.eCHECK_WIN_OK;
                }
                break;
            case (int)eLIVE_CHECK_PROG.eCHECK_WIN_OK:
                // Any result other than OK keeps waiting, so the popup stays until OK is pressed.
                if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                {
                    CMusicParameter music_param2 = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

                    m_TitleNetwork.SetSetLastLiveArg(music_param2.log_live_id);
                    m_TitleNetwork.Request(7);

                    m_iSubProgress = (int)eLIVE_CHECK_PROG.eEND_LIVE;
                }
                break;
            case (int)eLIVE_CHECK_PROG.eEND_LIVE:
                if (m_TitleNetwork.isRequest() == false)
                {
                    // Records that the popup path ran, so the Home scene change later receives
                    // true as its third argument.
                    m_bHomeFade = true;
                    m_Popup.PlayViewAnimation(false);

                    ++a_iMainProgress;
                    m_iSubProgress = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Finalizes notifications and waits for request 8, then picks a destination: a recovery music
    /// scene, the first-launch path through request 6 and the prologue, the prologue-end download
    /// scene, or request 10 followed by Home.
    /// </summary>
    private void NextSceneExec(ref int a_iMainProgress)
    {
        switch (m_iSubProgress)
        {
            case 0:
                m_PushNotification.FinalizeNotification();

                m_TitleNetwork.Request(8);

                ++m_iSubProgress;
                break;
            case 1:
                if (m_TitleNetwork.isRequest() == false)
                {
                    ++m_iSubProgress;
                }
                break;
            case 2:

                // Branch order matters: m_bFirst is tested before the download flag, so a player
                // with firstFlag 0 and prologueEndResourceDownloaded false still goes through
                // request 6 and the prologue.
                CUserParameter user_param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

                if (m_bNextMusicScene)
                {
                    CMusicMainReboot.CMusicMainCreateParam param = new CMusicMainReboot.CMusicMainCreateParam();
                    param.m_isRecovery = true;

                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(6, param, true, 0.2f, 0, null);
                    m_iSubProgress = -1;
                }
                else if (m_bFirst == true)
                {
                    m_TitleNetwork.Request(6);

                    ++m_iSubProgress;
                }
                // ここで、プロローグが終わっていなければＤＬ待ちシーンへ飛ばす
                else if (user_param == null || user_param.prologueEndResourceDownloaded == false)
                {
                    // Reached when there is no user data or the download started in StartExec step
                    // 3 has not yet run its callback.
                    CResourceDownloadScene.CResourceDownloadSceneCreateParam param = new CResourceDownloadScene.CResourceDownloadSceneCreateParam();
                    param.m_mode = CResourceDownloadScene.eSceneMode.ePrologueEnd;
                    param.m_bIsFade = true;

                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(30, param, false, 0.2f, 0, null);
                    m_iSubProgress = -1;
                }
                else
                {
                    m_TitleNetwork.Request(10);
                    ++m_iSubProgress;
                }
                break;
            case 3:
                // Both request 6 and request 10 finish here; m_bFirst decides which scene follows.
                if (m_TitleNetwork.isRequest() == true)
                {
                }
                else
                {
                    if (m_bFirst == true)
                    {
                        // The prologue script and word ids come from the story params, and the
                        // adventure returns to scene 32 with a CAddIdolSelect param whose
                        // m_bDownloading is true.
                        CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_BGM, 0);

                        CAdventure.CAdventureCreateParam character = new CAdventure.CAdventureCreateParam();

                        character.m_iScriptID = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetPrologueParam().script_resource_id;
                        character.m_iWordsID = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetPrologueParam().script_word_resource_id;

                        character.m_iBackSceneID = 32;

                        CAddIdolSelect.CAddIdolSelectCreateParam p = new CAddIdolSelect.CAddIdolSelectCreateParam();
                        p.m_bDownloading = true;

                        character.m_BackSceneParam = p;

                        CMonoSingleton<CSceneManager>.Instance.ChangeScene(3, character, false, 0.2f, 0, null);
                        m_iSubProgress = -1;
                    }
                    else
                    {
                        CHome.CHomeCreateParam param = new CHome.CHomeCreateParam();
                        param.m_bFade = true;

                        // m_bHomeFade is true only if the interrupted-live popup was shown.
                        CMonoSingleton<CSceneManager>.Instance.ChangeScene(1, param, m_bHomeFade, 0.2f, 0, null);
                        m_iSubProgress = -1;
                    }
                }
                break;
        }
    }
}
