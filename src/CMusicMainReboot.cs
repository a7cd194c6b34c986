/*
 * Runs one live performance of the rhythm game as a state machine advanced from Update. It asks
 * the network to start the live, loads the JSON and the music list, starts the loads for models,
 * camera motion, UI parts, items, characters and notes, waits for all of them, wires them together
 * in SetupFunc, fades in, runs the tutorial step and then plays. On clear, fail or retire it
 * stores results in the saved music data, sends a network request and changes scene. The sound
 * manager's frame is the shared clock: PlayGameFunc reads it each frame and hands it to the parts,
 * note and model managers. The saved CMusicParameter is shared state that recovery, skill setup
 * and result sending all read and write. Public input handlers route touches to note buttons,
 * skill buttons and item buttons, and public hooks let checkpoints score each term.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// The scene's MonoBehaviour. Every manager below is owned by this object and is released in
/// EndGameFunc.
/// </summary>
public class CMusicMainReboot : CSceneBase
{
    /// <summary>
    /// Seconds that a setting-check live runs. m_SettingTime adds Time.deltaTime each play frame
    /// until it reaches this value, and then the live fades to black and ends.
    /// </summary>
    private const float m_SettingMaxTime = 15.0f;

    /// <summary>
    /// Defaults to eSTART, so the first Update sends the start request. Many steps advance with ++,
    /// so the enum order is the flow order.
    /// </summary>
    private eSTATE m_State;
    /// <summary>
    /// Sub-step counter for TutorialFunc, 0 to 4. It is never reset, so TutorialFunc keeps
    /// returning true once it reaches 4.
    /// </summary>
    private int m_TutorialState;

    /// <summary>
    /// Creation parameter for this scene, read through m_CreateParam by StartFunc, PlayGameFunc and
    /// ChangeScene.
    /// </summary>
    public class CMusicMainCreateParam : CSceneBase.CCreateSceneParameter
    {
        /// <summary>
        /// Parameter handed to the return scene when m_BackSceneID is set.
        /// </summary>
        public CSceneBase.CCreateSceneParameter m_BackParameter;
        /// <summary>
        /// -1 means no return scene, and ChangeScene then uses the scene ID it is given.
        /// </summary>
        public int m_BackSceneID;

        /// <summary>
        /// Resumes an interrupted live from the saved time and opens the pause menu before play.
        /// </summary>
        public bool m_isRecovery;
        /// <summary>
        /// When false, the stop and end requests are skipped, and so is the continue request and
        /// save-data load in StartFunc.
        /// </summary>
        public bool m_isNetwork;
        /// <summary>
        /// Runs a short auto-played live on a fixed song so judge sounds can be checked.
        /// </summary>
        public bool m_isSettingCheck;

        /// <summary>
        /// Defaults: network on; recovery, setting check and return scene off.
        /// </summary>
        public CMusicMainCreateParam()
        {
            m_isRecovery = false;
            m_BackSceneID = -1;
            m_BackParameter = null;

            m_isNetwork = true;

            m_isSettingCheck = false;
        }
    }

    /// <summary>
    /// Copied from the creation parameter in StartFunc; false if there is none.
    /// </summary>
    private bool m_bRecovery;

    /// <summary>
    /// Scene to load when EndGameFunc finishes. It is set on the fail, retire and end-request
    /// paths.
    /// </summary>
    private int m_NextSceneID = -1;

    /// <summary>
    /// Starts true, so requests are still sent when no creation parameter is given.
    /// </summary>
    private bool m_bNetwork = true;

    //設定のためにライブを動かす
    private bool m_bSetting;
    /// <summary>
    /// Mirrors m_bSetting. It is passed to the note setup and to every note Update.
    /// </summary>
    private bool m_bAutoPlay;

    /// <summary>
    /// Managers are created with the scene and set up in stages: LoadFunc, then LoadWaitFunc, then
    /// SetupFunc.
    /// </summary>
    private CMusicModelManager m_MusicModelManager = new CMusicModelManager();
    private CMusicJsonManager m_MusicJsonManager = new CMusicJsonManager();
    private CMusicSoundManager m_MusicSoundManager = new CMusicSoundManager();
    private CMusicNoteManager m_MusicNoteManager = new CMusicNoteManager();
    private CMusicPartsManager m_MusicPartsManager = new CMusicPartsManager();
    private CMusicCalcManager m_MusicCalcManager = new CMusicCalcManager();
    private CMusicItemManager m_MusicItemManager = new CMusicItemManager();
    private CMusicUserCharacterManager m_MusicUserCharacterManager = new CMusicUserCharacterManager();
    private CMusicFlyingItemManager m_MusicFlyingItemManager = new CMusicFlyingItemManager();
    private CMusicSkillEffectManager m_MusicSkillEffectManager = new CMusicSkillEffectManager();

    // LoadFunc で決めたスキル (SetupFunc で計算マネージャに渡す)
    private CMusicSkill.stSetupParameter m_SkillSetupParam;

    /// <summary>
    /// Length of the BGM fade-out that PlayClearEffect passes to FadeOutBGM. It is serialized, so
    /// the inspector value replaces 150.
    /// </summary>
    [SerializeField]
    private int FADE_BGM_FRAME = 150;


    /// <summary>
    /// Camera driven by a loaded motion. IsEndMotion(1) is one of the two end-of-live signals, and
    /// SkipMotion keeps it in step with the music.
    /// </summary>
    public CCustomCameraController m_MayaCamera;

    /// <summary>
    /// Accumulated play time in setting-check mode, compared with m_SettingMaxTime.
    /// </summary>
    private float m_SettingTime;

    /// <summary>
    /// Network requests are polled: isRequest() stays true while one is in flight, and several
    /// states wait on it before moving on.
    /// </summary>
    public CMusicNetwork m_MusicNetwork;

    //楽曲の選択用
    public CMusicList m_MusicList;

    //表示用のオブジェクト
    [SerializeField]
    private GameObject m_ComboRoot;
    /// <summary>
    /// This root and the other UI roots are copied into the parts manager's setup parameter in
    /// SetupFunc.
    /// </summary>
    [SerializeField]
    private GameObject m_FriendRoot;
    [SerializeField]
    private GameObject m_GaugeRoot;
    [SerializeField]
    private GameObject m_PauseRoot;
    [SerializeField]
    private GameObject m_ScoreRoot;
    [SerializeField]
    private GameObject m_SpecialRoot;
    [SerializeField]
    private GameObject m_LiveFailRoot;
    [SerializeField]
    private GameObject m_LiveClearRoot;
    [SerializeField]
    private GameObject m_ScoreCalcRoot;
    [SerializeField]
    private GameObject m_SkillNameRoot;
    /// <summary>
    /// The note, end-note and start-note roots go to the note mode setup instead of the parts
    /// manager.
    /// </summary>
    [SerializeField]
    private GameObject m_NoteRoot;
    [SerializeField]
    private GameObject m_EndNoteRoot;
    [SerializeField]
    private GameObject m_StartNoteRoot;
    /// <summary>
    /// Passed to the item manager's Setup along with this object and the parts manager.
    /// </summary>
    [SerializeField]
    private GameObject m_ItemRoot;
    [SerializeField]
    private GameObject m_UserCharacterRoot;
    [SerializeField]
    private GameObject m_TimeLineRoot;
    [SerializeField]
    private GameObject m_TermInfoRoot;
    [SerializeField]
    private GameObject m_PlayerGaugeRoot;
    [SerializeField]
    private GameObject m_VoltageGaugeRoot;
    [SerializeField]
    private GameObject m_IdolSkillRoot;
    [SerializeField]
    private GameObject m_FlyingItemRoot;
    [SerializeField]
    private GameObject m_SkipButtonRoot;
    /// <summary>
    /// Passed to the note mode setup together with the sound and calc managers.
    /// </summary>
    [SerializeField]
    private Camera m_2DCamera;


    /// <summary>
    /// Total points from the last scored checkpoint. UpVoltageGauge subtracts it from the voltage
    /// gauge.
    /// </summary>
    private int m_UpScore = 0;

    /// <summary>
    /// Ensures term info 1 is shown only once, the first play frame after the fade check passes.
    /// </summary>
    private bool firstShow = false;

    // Status
    private eCLEAR_STATE m_clearState = eCLEAR_STATE.NOT_CLEAR;

    /// <summary>
    /// Steps run in declaration order wherever Update uses ++. Only eNETWORK_WAIT, eSETUP,
    /// eLIVE_FAIL, eLIVE_CLEAR and the play step branch or jump.
    /// </summary>
    private enum eSTATE
    {
        eSTART,             //!< スタート
        eSTART_LIVE,        //!< ライブスタート通信
        /// <summary>
        /// Waits for the continue request that StartFunc may have sent, then asks the network
        /// whether the live may start.
        /// </summary>
        eNETWORK_WAIT,
        eLOAD_JSON,
        eLOAD_JSON_WAIT,
        eLOAD,              //!< ロード処理開始
        eLOAD_WAIT,         //!< ロード終了待ち
        eSETUP,             //!< セットアップ
        eFADE_OUT_WAIT,     //!< フェード終了待ち
        eTUTORIAL,          //!< チュートリアル待ち
        ePLAY_GAME,         //!< ゲーム進行中
        eLIVE_FAIL,
        eLIVE_CLEAR,
        eEND_REQUEST,       //!< ライブ終了通信
        eEND_GAME,          //!< 終了待ち
    }

    /// <summary>
    /// Clear progress inside play. CLEAR_WAIT is set when the voltage gauge check passes, and
    /// CLEAR_EFFECT is set by PlayClearEffect, which sends PlayGameFunc to eLIVE_CLEAR.
    /// </summary>
    private enum eCLEAR_STATE
    {
        NOT_CLEAR,
        CLEAR_WAIT,
        CLEAR_EFFECT,
        END,
    }

    // Use this for initialization
    void Awake()
    {
        // Caps rendering at 30 frames per second for the whole game.
        Application.targetFrameRate = 30;
    }

    // Use this for initialization
    //-----------------------------------------
    void Start()
    {
        // The control mask stays active through loading and is turned off when the tutorial step
        // finishes.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive(false);

        // Keeps the device awake during the live. ChangeScene restores the system setting.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        // Zero-length fade at scene start. eSETUP later calls FadeOut(1.0f), and eFADE_OUT_WAIT
        // waits for it before play.
        CMonoSingleton<CFadeManager>.Instance.FadeIn(0.0f);
    }
    // Update is called once per frame
    //-----------------------------------------
    void Update()
    {
        // Runs before the state switch, so every state, and every GetFrame call this frame, sees
        // the updated sound frame.
        m_MusicSoundManager.UpdateFrame();

        switch (m_State)
        {
            // リクエスト送信
            case eSTATE.eSTART:
                // Sent once; the state moves on at once and the next state waits for the reply.
                m_MusicNetwork.Request(CMusicNetwork.eType.eStart);
                m_State = eSTATE.eSTART_LIVE;
                break;

            case eSTATE.eSTART_LIVE:
                // When the start reply arrives, StartFunc reads the creation parameter and may
                // send a continue request, which eNETWORK_WAIT then waits for.
                if (!m_MusicNetwork.isRequest())
                {
                    StartFunc();
                    CTipsManager tipsManager = CMonoSingleton<CTipsManager>.Instance;
                    tipsManager.StartTips();
                    m_State++;
                }
                break;

            case eSTATE.eNETWORK_WAIT:

                if (!m_MusicNetwork.isRequest())
                {
                    // If the live may not start, a recovery launch goes to the continue-reset
                    // scene and a normal launch goes back to song select. ChangeScene is called
                    // with a_bEnd false so a recovery takes the Home-parameter path.
                    if (!m_MusicNetwork.IsStartLive(m_bRecovery))
                    {
                        //レコメンドに遷移
                        if (m_bRecovery)
                        {
                            m_NextSceneID = (int)CScene.eSceneID.ContinueReset;
                            ChangeScene(m_NextSceneID, false);
                        }
                        else
                        {
                            m_NextSceneID = (int)CScene.eSceneID.LiveSongSelect;
                            ChangeScene(m_NextSceneID, false);
                        }
                    }
                    else
                    {
                        m_State++;
                    }
                }
                break;

            case eSTATE.eLOAD_JSON:
                // Starts the JSON load once; completion is polled in the next state.
                m_MusicJsonManager.LoadFunc();
                m_State++;
                break;

            case eSTATE.eLOAD_JSON_WAIT:
                // Both the music list and the JSON manager are checked every frame, and both must
                // be finished before moving on.
                bool bJson = true;
                if(!m_MusicList.IsLoadEnd())
                {
                    bJson = false;
                }
                if(!m_MusicJsonManager.LoadWaitFunc())
                {
                    bJson = false;
                }
                if(bJson)
                {
                    if(m_bSetting)
                    {
                        // Setting-check mode forces a fixed song, style and difficulty before
                        // SetMusicList. LoadFunc later reads this through GetMusicSelectParam.
                        CMonoSingleton<CParamManager>.Instance.m_MusicListParam.SetMusicIDSelectParam((int)CMusicListParam.eMUSIC.HigeHige_Dandism, (int)CMusicListParam.eSTYLE.MASTER, (int)CMusicListParam.eDIFF.eEASY);
                    }
                    m_MusicList.SetMusicList();
                    m_State++;
                }
                break;

            // ロード開始
            case eSTATE.eLOAD:

                // Starts every asynchronous load. DelayCheckStart pairs with IsDelayStatus in
                // LoadWaitFunc and with DelayCheckEnd in eFADE_OUT_WAIT.
                LoadFunc();

                CMonoSingleton<CSoundManager>.Instance.DelayCheckStart();

                ++m_State;
                break;

            // ロード終了待ち
            case eSTATE.eLOAD_WAIT:

                // Once everything has loaded, the BGM starts at the saved time on recovery, or at
                // 0 otherwise. It is paused straight away, so it is ready without advancing during
                // setup and fade.
                if (LoadWaitFunc() == true)
                {
                    //復帰ならば、一旦復帰ポイントまではゲームを進める

                    float time = 0.0f;
                    if (m_bRecovery)
                    {
                        CMusicParameter prm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

                        time = prm.m_time;
                    }

                    // The character resource table must be on the sound manager before PlayBGM.
                    m_MusicSoundManager.MstMusicChrRes = CMonoSingleton<CTableManager>.Instance.m_MstMusicChrRes;
                    m_MusicSoundManager.PlayBGM(time);
                    m_MusicSoundManager.Pause(true);

                    ++m_State;
                }
                break;

            // ゲーム画面叩き
            case eSTATE.eSETUP:

                // SetupFunc wires the managers. PlayAll then lines up the camera, models and BGM
                // with the current sound frame.
                SetupFunc();
                PlayAll();

                if (m_bRecovery)
                {
                    
                }

                if (m_bSetting)
                {
                    m_MusicPartsManager.SetActive(false);
                }

                CMonoSingleton<CTipsManager>.Instance.EndTips();

                // If the camera motion has already ended, for example when the recovery time is
                // past the end, play is skipped and the end request is sent.
                if( m_MayaCamera.IsEndMotion(1) == true)
                {
                    m_State = eSTATE.eEND_REQUEST;
                }
                else
                {
                    // Refreshes skill counts and draws the parts once at frame 0 so the screen is
                    // ready before the one-second fade.
                    m_MusicCalcManager.SkillCountUpdate();
                    m_MusicPartsManager.Update(0);
                    CMonoSingleton<CFadeManager>.Instance.FadeOut(1.0f);
                    ++m_State;
                }
                
                break;

            case eSTATE.eFADE_OUT_WAIT:

                // Moves on once IsFade() returns true.
                if (CMonoSingleton<CFadeManager>.Instance.IsFade() == true)
                {
                    // A recovery opens the pause menu, so the player resumes by hand. A normal
                    // start holds the models and camera still until the tutorial step ends.
                    if(m_bRecovery)
                    {
                        PauseClick();
                    }
                    else
                    {
                        m_MusicModelManager.Pause(true);
                        m_MayaCamera.Stop();
                    }

                    CMonoSingleton<CSoundManager>.Instance.DelayCheckEnd();
                    ++m_State;
                }
                break;

            // チュートリアル
            case eSTATE.eTUTORIAL:

                // When the tutorial is done, a normal start resumes sound, models and camera
                // together. A recovery stays paused behind the pause menu.
                if (TutorialFunc() == true)
                {
                    if (!m_bRecovery)
                    {
                        m_MusicSoundManager.Pause(false);
                        m_MusicModelManager.Pause(false);
                        m_MayaCamera.Play();
                    }
                    // Input is only allowed from here on.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);

                    // Forces a collection after loading, before frame-timed play begins.
                    System.GC.Collect();

                    // Hides the shared singleton objects during play. eEND_GAME shows them again.
                    SetEnableInstance(false);

                    ++m_State;
                }
                break;

            // ゲームプレイ
            case eSTATE.ePLAY_GAME:

                // PlayGameFunc returns ePLAY_GAME to keep playing, or the next state.
                m_State = PlayGameFunc();

                break;

            //失敗演出
            case eSTATE.eLIVE_FAIL:

                // FailUpdate returns true once the fail presentation has a result. IsFail then
                // chooses between giving up and retrying.
                if (m_MusicPartsManager.GetLiveFail.FailUpdate())
                {
                    if (m_MusicPartsManager.GetLiveFail.IsFail())
                    {
                        // Giving up: white fade, results saved and the stop request sent when
                        // networked, then song select once the request finishes.
                        CMonoSingleton<CFadeManager>.Instance.SetColor(255, 255, 255);
                        CMonoSingleton<CFadeManager>.Instance.FadeIn(1.0f);
                        if (m_bNetwork)
                        {
                            CreateSendDataList();
                            m_MusicNetwork.Request(CMusicNetwork.eType.eStop);
                        }
                        //リトライもしくはシーンの切り替えに飛ばす
                        m_NextSceneID = (int)CScene.eSceneID.LiveSongSelect;

                        m_State = eSTATE.eEND_GAME;
                    }
                    else
                    {
                        //リトライ開始

                        bool pauseEnd = false;
                        // Retrying: everything is resumed, and the gauge is reset to the gauge
                        // value stored in the saved music data.
                        SetPasue(pauseEnd);

                        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

                        CAsGetMyCharacter characterParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

                        int gauge = (int)param.gauge;

                        m_MusicPartsManager.GetGauge.SetGauge(gauge);

                        m_State = eSTATE.ePLAY_GAME;
                    }
                }

                break;

            //クリアしたときの処理
            case eSTATE.eLIVE_CLEAR:

                // When the clear presentation finishes, an instant white fade covers the screen,
                // then the end request is sent and the next scene is MyRoom.
                if (m_MusicPartsManager.GetLiveClear.ClearUpdate())
                {
                    CMonoSingleton<CFadeManager>.Instance.SetColor(255, 255, 255);
                    CMonoSingleton<CFadeManager>.Instance.FadeIn(0.0f);
                    m_State = eSTATE.eEND_REQUEST;
                }

                break;


            case eSTATE.eEND_REQUEST:
                // Waits for any request still in flight so two requests never overlap.
                if (!m_MusicNetwork.isRequest())
                {
                    if (m_bNetwork)
                    {
                        m_MusicNetwork.Request(CMusicNetwork.eType.eEnd);
                    }
                    m_NextSceneID = (int)CScene.eSceneID.MyRoom;
                    m_State++;
                }
                break;

            case eSTATE.eEND_GAME:

                // Runs every frame while waiting, which keeps the shared objects visible.
                SetEnableInstance(true);

                // After EndGameFunc advances m_State past eEND_GAME, the last enum value, no case
                // matches again, so release and scene change happen once.
                EndGameFunc();

                break;
        }
    }

    /// <summary>
    /// Only during play. The parts, note, item and user-character managers get a late pass after
    /// every Update has run.
    /// </summary>
    private void LateUpdate()
    {
        if (m_State == eSTATE.ePLAY_GAME)
        {
            m_MusicPartsManager.LateUpdate();
            m_MusicNoteManager.LateUpdate();
            m_MusicItemManager.LateUpdate();
            m_MusicUserCharacterManager.LateUpdate();
        }
    }

    bool TutorialFunc()
    {
        // Steps 1 and 3 both poll the same IsEnd(): first for the load and Instantiate to finish,
        // then for the tutorial to end. Step 4 keeps returning true.
        bool bEnd = false;

        switch (m_TutorialState)
        {
            //チュートリアルの読み込み
            case 0:
                //チュートリアルの起動(NEW)
                CTutorialMain tutorial = CMonoSingleton<CTutorialMain>.Instance;
                tutorial.TutorialLoad(CTutorialMain.TUTORIAL_ID.LIVE, 1);
                m_TutorialState++;
                break;
            //チュートリアルの読み込み終了待ち
            case 1:
                //チュートリアルの読み込み/Instantiate終了待ち
                if (CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true)
                {
                    m_TutorialState++;
                }
                break;
            //チュートリアルの開始
            case 2:
                tutorial = CMonoSingleton<CTutorialMain>.Instance;
                tutorial.TutorialStart(CTutorialMain.TUTORIAL_ID.LIVE, 1);
                m_TutorialState++;
                break;
            //チュートリアルの終了待ち
            case 3:
                //チュートリアルの終了待ち
                if (CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true)
                {
                    m_TutorialState++;
                }
                break;
            //終了
            case 4:
                bEnd = true;
                break;
        }

        return bEnd;
    }
    
    /// <summary>
    /// Overwrites the recovery, network and setting flags only when a creation parameter of this
    /// type exists; otherwise the field defaults stay.
    /// </summary>
    void StartFunc()
    {
        // 楽曲選択へのパラメータ取得
        CMusicMainCreateParam param = m_CreateParam as CMusicMainCreateParam;

        //リカバリーでの起動ならセーブデータを取ってくる
        if (param != null)
        {
            m_bRecovery = param.m_isRecovery;
            m_bNetwork = param.m_isNetwork;
            m_bSetting = param.m_isSettingCheck;
            // 設定確認のライブはオートプレイ (判定SEの確認用)
            m_bAutoPlay = m_bSetting;
        }
        // Stops BGM channels 0 and 1 left over from the previous scene.
        CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_BGM, 0);
        CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_BGM, 1);
        // Only a networked recovery loads the saved music data. If that live had not ended, a
        // continue request is sent and the saved data is prepared with RecoveryInit.
        if (m_bNetwork && m_bRecovery)
        {
            CMonoSingleton<CSaveDataManager>.Instance.Load<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

            CMusicParameter prm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
            if (!prm.m_bEndLive)
            {
                m_MusicNetwork.Request(CMusicNetwork.eType.eContinue);

                prm.RecoveryInit();
            }
        }
    }

    //ロードモデル
    void LoadFunc()
    {
        // The LIGHTING effect setting turns off the model flag passed to the model manager and the
        // shadow flag used for marker visibility. The equipment flag always stays true.
        bool model = true;
        bool equipment = true;
        bool shadow = true;
        CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        if (userParam.effectType == (int)CUserParameter.EFFECT_TYPE.LIGHTING)
        {
            model = false;
            shadow = false;
        }

        // The same resource table is later handed to the sound manager in eLOAD_WAIT.
        CMstMusicCharacterResource musicCharaRes = CMonoSingleton<CTableManager>.Instance.m_MstMusicChrRes;

        m_MusicModelManager.MstMusicCharaResource = musicCharaRes;
        m_MusicModelManager.LoadFunc(model);

        CMusicListParam.CMusicData param_music = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();

        CAsGetMyCharacter param_char = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        // The row for the selected music, character and class gives the camera motion to load.
        CMstMusicCharacterResource.CMstMusicCharacterData d = musicCharaRes.GetData(param_music.m_MusicID, param_char.mst_character_id, param_char.mst_class_id);
        m_MayaCamera.LoadMotion(d.motion_camera_resource_id, param_char.mst_character_id, param_char.mst_class_id);

        int attachSkillId;
        int attachSkillLevel;
        // The special skill comes from the costume set chosen in the saved music data
        // (m_SelectWearSetNum) for the selected character.
        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        attachSkillId = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetActiveSkillID(param_char.usr_character_id, param.m_SelectWearSetNum);
        attachSkillLevel = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetActiveSkillLevel(param_char.usr_character_id, param.m_SelectWearSetNum);

        int specialSkillType = 0;
        string specialSkillName = string.Empty;
        CMstSkillDetail.CMstSkillDetailData attachSkillData = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(attachSkillId);
        // With no skill detail for the ID, the icon type stays 0 and the name stays empty.
        if (attachSkillData != null)
        {
            specialSkillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCategory.GetIcon(attachSkillData.mst_skill_category_id);
            specialSkillName = CMonoSingleton<CTableManager>.Instance.m_MstSkill.GetMstSkillName(attachSkillId);
        }


        // The assist friend's skill comes from the saved music data and uses the same fallback.
        int friendSkillId = param.assist_special_skill_id;
        int friendSkillLevel = param.assist_special_skill_level;
        int friendSkillType = 0;
        string friendSkillName = string.Empty;
        CMstSkillDetail.CMstSkillDetailData friendSkillData = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(friendSkillId);
        if (friendSkillData != null)
        {
            friendSkillType = CMonoSingleton<CTableManager>.Instance.m_MstSkillCategory.GetIcon(friendSkillData.mst_skill_category_id);
            friendSkillName = CMonoSingleton<CTableManager>.Instance.m_MstSkill.GetMstSkillName(friendSkillId);
        }

        // The skill types, names and levels go to the skill button effects; the IDs go to
        // m_SkillSetupParam below.
        CMusicPartsManager.stLoadParameter LoadParam = new CMusicPartsManager.stLoadParameter();
        LoadParam.m_EffectLoadParam = new CMusicSkillButtonEffect.stLoadParameter();
        LoadParam.m_EffectLoadParam.m_bBaseVisible = equipment;
        LoadParam.m_EffectLoadParam.m_bMarkerVisible = shadow;
        LoadParam.m_EffectLoadParam.m_SpecialSkillType = specialSkillType;
        LoadParam.m_EffectLoadParam.m_SpecialSkillName = specialSkillName;
        LoadParam.m_EffectLoadParam.m_SpecialSkillLevel = attachSkillLevel;
        LoadParam.m_EffectLoadParam.m_FriendSkillType = friendSkillType;
        LoadParam.m_EffectLoadParam.m_FriendSkillName = friendSkillName;
        LoadParam.m_EffectLoadParam.m_FriendSkillLevel = friendSkillLevel;
        m_MusicPartsManager.LoadFunc(LoadParam);
        m_MusicItemManager.LoadFunc();

        m_SkillSetupParam = new CMusicSkill.stSetupParameter();
        m_SkillSetupParam.m_SpecialSkillId = attachSkillId;
        m_SkillSetupParam.m_SpecialSkillLevel = attachSkillLevel;
        m_SkillSetupParam.m_SpecialSkillType = specialSkillType;
        m_SkillSetupParam.m_SpecialSkillMstWearPartId = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetActiveSkillMstWearPartId(param_char.usr_character_id, param.m_SelectWearSetNum);
        m_SkillSetupParam.m_FriendSkillId = friendSkillId;
        m_SkillSetupParam.m_FriendSkillLevel = friendSkillLevel;
        m_SkillSetupParam.m_FriendSkillType = friendSkillType;
        m_SkillSetupParam.m_bAssistFriendFlag = param.m_bAssistFriendFlag;

        // 譜面 (マスタに譜面がある曲だけ)
        CMstMusicNote.CMstMusicNoteData noteData = CMonoSingleton<CTableManager>.Instance.m_MstMusicNote.GetNoteData(param_music.m_MusicID, param_music.m_Style, param_music.m_Difficulty);
        // Without chart data the note manager is never loaded. SetupFunc checks
        // m_MusicNoteManager.Mode before setting up notes.
        if (noteData != null)
        {
            m_MusicNoteManager.LoadFunc(m_bSetting, m_bRecovery, param_music.m_Style, noteData);
        }

        m_MusicUserCharacterManager.LoadFunc();

        m_MusicFlyingItemManager.LoadFunc();
    }

    //ロード終了待ち
    bool LoadWaitFunc()
    {
        // Every check runs each frame with no early return, so every subsystem's wait function is
        // polled every frame. The result is true only when all of them are done.
        bool bResult = true;

        // モデル読み込み待ち
        if (!m_MusicModelManager.LoadWaitFunc())
        {
            bResult = false;
        }

        // メイモーション読み込み待ち
        if (m_MayaCamera.IsLoadEnd() == false)
        {
            bResult = false;
        }

        if (m_MusicPartsManager.LoadWaitFunc() == false)
        {
            bResult = false;
        }

        // Completes the check started by DelayCheckStart in eLOAD.
        if (!CMonoSingleton<CSoundManager>.Instance.IsDelayStatus())
        {
            bResult = false;
        }

        if (m_MusicItemManager.LoadWaitFunc() == false)
        {
            bResult = false;
        }
        if (m_MusicUserCharacterManager.LoadWaitFunc() == false)
        {
            bResult = false;
        }

        if (m_MusicFlyingItemManager.LoadWaitFunc() == false)
        {
            bResult = false;
        }

        if (m_MusicNoteManager.LoadWaitFunc() == false)
        {
            bResult = false;
        }

        return bResult;
    }

    //セットアップ
    void SetupFunc()
    {
        // Reads the saved music data and the selected idol. Their IDs and gauge configure the
        // parts and voices.
        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        CAsGetMyCharacter characterParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

        //演出周りをセットアップ
        bool bVisibleName = true;
        CUserParameter userParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        // With the LIGHTING effect type, the bloom and lens flare component under the camera is
        // turned off.
        if (userParam.effectType == (int)CUserParameter.EFFECT_TYPE.LIGHTING)
        {
            BloomAndLensFlares _BloomAndLensFlare = m_MayaCamera.GetComponentInChildren<BloomAndLensFlares>();
            _BloomAndLensFlare.enabled = false;
        }

        CMusicPartsManager.stSetupParam setupParam = new CMusicPartsManager.stSetupParam();
        setupParam.m_MusicId = param.mst_music_id;
        setupParam.m_DiffId = param.mst_rhythm_difficulty_id;
        setupParam.m_StyleId = param.mst_style_id;
        // The saved gauge is truncated to int, for example 72.9 becomes 72.
        setupParam.m_GaugePoint = (int)param.gauge;
        setupParam.m_mst_character_id = characterParam.mst_character_id;
        setupParam.m_mst_class_id = characterParam.mst_class_id;
        setupParam.m_ComboRoot = m_ComboRoot;
        setupParam.m_FriendRoot = m_FriendRoot;
        setupParam.m_GaugeRoot = m_GaugeRoot;
        setupParam.m_PauseRoot = m_PauseRoot;
        setupParam.m_ScoreRoot = m_ScoreRoot;
        setupParam.m_SpecialRoot = m_SpecialRoot;
        setupParam.m_LiveFailRoot = m_LiveFailRoot;
        setupParam.m_LiveClearRoot = m_LiveClearRoot;
        setupParam.m_ScoreCalcRoot = m_ScoreCalcRoot;
        setupParam.m_TimeLineRoot = m_TimeLineRoot;
        setupParam.m_TermInfoRoot = m_TermInfoRoot;
        setupParam.m_PlayerGaugeRoot = m_PlayerGaugeRoot;
        setupParam.m_IdolSkillRoot = m_IdolSkillRoot;
        setupParam.m_VoltageGaugeRoot = m_VoltageGaugeRoot;
        setupParam.m_SkipButtonRoot = m_SkipButtonRoot;
        setupParam.m_MonoObj = this;

        //エフェクトセットアップ
        setupParam.m_EffectSetupParam = new CMusicSkillButtonEffect.stSetupParameter();

        setupParam.m_EffectSetupParam.m_SpecialVoice = new CMusicSkillButtonEffect.stVoiceSetupParameter();
        setupParam.m_EffectSetupParam.m_SpecialVoice.m_mst_character_id = characterParam.mst_character_id;
        setupParam.m_EffectSetupParam.m_SpecialVoice.m_mst_class_id = characterParam.mst_class_id;
        setupParam.m_EffectSetupParam.m_FriendVoice = new CMusicSkillButtonEffect.stVoiceSetupParameter();
        setupParam.m_EffectSetupParam.m_FriendVoice.m_mst_character_id = param.assist_mst_character_id;
        // The friend voice uses the assist character's ID with the player's class ID.
        setupParam.m_EffectSetupParam.m_FriendVoice.m_mst_class_id = characterParam.mst_class_id;

        setupParam.m_EffectSetupParam.m_SkillNameEffectRoot = m_SkillNameRoot;
        setupParam.m_EffectSetupParam.m_bEffectName = bVisibleName;

        // Parts are set up before the item and user-character managers, since those take the parts
        // manager and its timeline CheckPointNum.
        m_MusicModelManager.Setup();
        m_MusicPartsManager.Setup(setupParam);
        m_MusicItemManager.Setup(m_ItemRoot, this, m_MusicPartsManager);
        m_MusicUserCharacterManager.Setup(m_UserCharacterRoot, m_MusicPartsManager.GetTimeLine.CheckPointNum);
        m_MusicFlyingItemManager.Setup(m_FlyingItemRoot);

        // ノート (判定は計算マネージャの判定を使う)
        if (m_MusicNoteManager.Mode != null)
        {
            // Notes share the calc manager's judge, sound manager and calc manager, so note hits
            // are judged and scored by the calc manager.
            CModeBase.stSetupParam noteParam = new CModeBase.stSetupParam();
            noteParam.m_NoteRoot = m_NoteRoot;
            noteParam.m_EndNoteRoot = m_EndNoteRoot;
            noteParam.m_StatNoteRoot = m_StartNoteRoot;
            noteParam.m_bAutoPlay = m_bAutoPlay;
            noteParam.m_Judge = m_MusicCalcManager.GetJudge;
            noteParam.m_2DCamera = m_2DCamera;
            noteParam.m_SoundMgr = m_MusicSoundManager;
            noteParam.m_CalcMgr = m_MusicCalcManager;
            noteParam.m_MonoObj = this;
            m_MusicNoteManager.Setup(noteParam);
        }

        // 判定・スコア・コンボ・スキルの計算
        CMusicCalcManager.stSetupParameter calcParam = new CMusicCalcManager.stSetupParameter();
        calcParam.m_PartsMgr = m_MusicPartsManager;
        calcParam.m_SkillParam = m_SkillSetupParam;
        calcParam.m_Seed = param.m_Seed;
        calcParam.m_SoundMgr = m_MusicSoundManager;
        calcParam.m_SkillEffectMgr = m_MusicSkillEffectManager;
        calcParam.m_noteCount = m_MusicNoteManager.NoteCount;
        m_MusicCalcManager.Setup(calcParam);
    }

    void PlayAll()
    {
        // Converts the current sound frame to seconds. At 0 the camera plays from the start;
        // otherwise its motion jumps to that time. Models and BGM are positioned at the same time.
        float time = CDefine.ChangeSecond(m_MusicSoundManager.GetFrame());

        if (time == 0.0f)
        {
            m_MayaCamera.Play();
        }
        else
        {
            m_MayaCamera.SkipMotion(time);
        }
        m_MusicModelManager.PlayAll(time);
        m_MusicSoundManager.PlayBGM(time);
    }

    private eSTATE PlayGameFunc()
    {
        // Checks run in this order: clear presentation, retire from the pause menu, per-frame sync
        // and term progress, manager updates, setting timeout, then end-of-live detection.
        eSTATE next_state = eSTATE.ePLAY_GAME;

        //クリア演出
        if (m_clearState == eCLEAR_STATE.CLEAR_EFFECT)
        {
            next_state = eSTATE.eLIVE_CLEAR;
            return next_state;
        }

        //ポーズ状態なら終了演出
        if (m_MusicPartsManager.GetPause.IsEnd)
        {
            // Retire: m_bRetireFlg is set before CreateSendDataList saves the data, so the saved
            // copy records the retire.
            CMonoSingleton<CFadeManager>.Instance.SetColor(255, 255, 255);
            CMonoSingleton<CFadeManager>.Instance.FadeIn(1.0f);
            if (m_bNetwork)
            {
                CMusicParameter prm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
                prm.m_bRetireFlg = true;
                CreateSendDataList();
                m_MusicNetwork.Request(CMusicNetwork.eType.eStop);
            }
            m_NextSceneID = (int)CScene.eSceneID.LiveSongSelect;
            next_state = eSTATE.eEND_GAME;

            return next_state;
        }

        

        CMusicMainCreateParam Param = m_CreateParam as CMusicMainCreateParam;

        //譜面データ
        CMusicListParam.CMusicData chart_param = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();

        //デルタタイム
        int frame = m_MusicSoundManager.GetFrame();
        bool auto = m_bAutoPlay;

        // While BGM channel 0 is still playing, the models and camera are pushed to the music time
        // every frame to stay in sync.
        if (!CMonoSingleton<CSoundManager>.Instance.IsPlayEnd(CSoundManager.eSoundType.eST_BGM, 0))
        {
            float time = CDefine.ChangeSecond(frame);
            m_MusicModelManager.PlayAll(time);
            m_MayaCamera.SkipMotion(time);
        }


        // Shows term 1's info the first time the fade check passes.
        if (!CMonoSingleton<CFadeManager>.Instance.IsFade() && !firstShow)
        {
            m_MusicPartsManager.GetTermInfo.Show(1);
            firstShow = true;
        }

        //ポイントの更新
        if (m_MusicPartsManager.GetScoreCalc.AnimEnd)
        {
            //クリア演出
            if (m_clearState != eCLEAR_STATE.NOT_CLEAR)
            {
                m_MusicPartsManager.GetTimeLine.MoveToEndMarker(frame);
                m_MusicPartsManager.GetScoreCalc.AnimEnd = false;
            }
            //ゲージ0
            else if (m_MusicPartsManager.GetVoltageGauge.CheckMax())
            {
                m_MusicPartsManager.GetTimeLine.OpenAllDrop();
                m_MusicPartsManager.GetSkipButton.Show();
                m_MusicPartsManager.GetPause.SetActive(false);
                m_clearState = eCLEAR_STATE.CLEAR_WAIT;
            }
            //最終タームでないなら移行
            else if (m_MusicPartsManager.GetTimeLine.Index < m_MusicPartsManager.GetTimeLine.CheckPointNum)
            {
                m_MusicPartsManager.GetTermInfo.Show(m_MusicPartsManager.GetTimeLine.Index + 1);
                m_MusicPartsManager.GetScoreCalc.AnimEnd = false;
            }
            else
            {
                m_MusicPartsManager.GetTimeLine.MoveMarker(frame);
                m_MusicPartsManager.GetScoreCalc.AnimEnd = false;
            }
        }

        //タームINFOから戻ってきたときの終了
        if (m_MusicPartsManager.GetTermInfo.AnimEnd && !m_MusicPartsManager.GetVoltageGauge.CheckMax())
        {
            m_MusicPartsManager.GetTimeLine.MoveMarker(frame);
            m_MusicPartsManager.GetTermInfo.AnimEnd = false;
            if (m_MusicPartsManager.GetTimeLine.Index < m_MusicPartsManager.GetTimeLine.CheckPointNum)
            {
                m_MusicItemManager.ClearUsedTerm();
                m_MusicItemManager.EnableAll();
                m_MusicUserCharacterManager.SetActiveScore(true);
                m_MusicUserCharacterManager.DestroyScoreEffect();
            }
        }


        // All managers step with the same frame. Notes also get the judge offset and the auto-play
        // flag.
        m_MusicPartsManager.Update(frame);
        m_MusicNoteManager.Update(frame, m_MusicCalcManager.GetJudge.m_OffsetFrame, auto);
        m_MusicCalcManager.Update();
        m_MusicItemManager.Update();
        m_MusicUserCharacterManager.Update();
        m_MusicFlyingItemManager.Update();

        if (m_bSetting)
        {
            // Example: at 30 fps the timer passes 15 seconds after about 450 frames. m_NextSceneID
            // is not set on this path, so ChangeScene relies on the creation parameter's
            // m_BackSceneID when one is given.
            m_SettingTime += Time.deltaTime;
            if (m_SettingTime >= m_SettingMaxTime)
            {
                CMonoSingleton<CFadeManager>.Instance.SetColor(0, 0, 0);
                CMonoSingleton<CFadeManager>.Instance.FadeIn(1.0f);

                next_state = eSTATE.eEND_GAME;
            }
        }
        else
        { }

        // The live ends when the camera motion or BGM channel 0 finishes. Without a clear this
        // leads to the fail presentation. From CLEAR_WAIT, PlayClearEffect sets CLEAR_EFFECT, and
        // the next frame's first check goes to eLIVE_CLEAR.
        if (m_MayaCamera.IsEndMotion(1) == true || CMonoSingleton<CSoundManager>.Instance.IsPlayEnd(CSoundManager.eSoundType.eST_BGM, 0) == true)
        {
            if (m_clearState == eCLEAR_STATE.NOT_CLEAR)
            {
                bool pause = true;
                SetPasue(pause);

                CMusicParameter prm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
                prm.m_bRetireFlg = false;

                m_MusicPartsManager.GetLiveFail.PlayFail();
                next_state = eSTATE.eLIVE_FAIL;
            }
            else
            {
                PlayClearEffect();
            }
        }


        return next_state;
    }

    public void PlayClearEffect()
    {
        // Pauses every subsystem, then unpauses only the sound so the BGM can fade out during the
        // clear presentation.
        SetPasue(true);
        m_MusicSoundManager.Pause(false);
        m_MusicSoundManager.FadeOutBGM(FADE_BGM_FRAME);
        CreateSendDataList();
        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // Stores the current music time in seconds plus one, for example 90.0 becomes 91.0.
        float time = CDefine.ChangeSecond(m_MusicSoundManager.GetFrame()) + 1.0f;
        param.m_time = time;

        // MVP when the rank-1 user is the player. The flag also selects the clear presentation.
        param.m_bMVPFlg = m_MusicUserCharacterManager.FindByRank(1).m_PlayerPattern == CMusicUserCharacterManager.eUSER_PATTERN.PLAYER;
        m_MusicPartsManager.GetScoreCalc.SetActive(false);
        m_MusicPartsManager.GetLiveClear.PlayClear(param.m_bMVPFlg);
        m_MusicPartsManager.GetPause.SetActive(false);
        m_MusicPartsManager.GetSkipButton.SetActive(false);
        m_clearState = eCLEAR_STATE.CLEAR_EFFECT;
    }

    void EndGameFunc()
    {
        // Waits for the stop or end request to finish before releasing the managers and changing
        // scene.
        if (!m_MusicNetwork.isRequest())
        {
            m_MusicSoundManager.StopBGM();
            m_MusicSoundManager.Release();
            m_MusicCalcManager.Release();
            m_MusicNoteManager.Release();
            m_MusicSkillEffectManager.Release();
            m_MusicJsonManager.Release();
            m_MusicModelManager.Release();
            m_MusicPartsManager.Release();
            m_MusicItemManager.Release();
            m_MusicUserCharacterManager.Release();
            m_MusicUserCharacterManager.Release();

            ChangeScene(m_NextSceneID, true);
            // Moves m_State past the last state so no switch case runs this again.
            m_State++;
        }
    }

    //シーン切り替え
    void ChangeScene(int a_SceneID,bool a_bEnd)
    {
        //寝るのを有効化
        Screen.sleepTimeout = (int)SleepTimeout.SystemSetting;

        // 楽曲選択に戻る
        if(m_bRecovery && !a_bEnd)
        {
            // Runs after sleep is restored. A recovery leaving early goes to a_SceneID with a
            // fading Home parameter. Otherwise the return scene and its parameter win when
            // m_BackSceneID is set, and a_SceneID with no parameter is used when it is not.
            CHome.CHomeCreateParam param = new CHome.CHomeCreateParam();
            param.m_bFade = true;
            param.m_fBackBGTime = 0.0f;

            CMonoSingleton<CSceneManager>.Instance.ChangeScene(a_SceneID, param, false, 0.2f, 0);
        }
        else
        {
            // 楽曲選択へのパラメータ取得
            CMusicMainCreateParam param = m_CreateParam as CMusicMainCreateParam;
            // With no creation parameter, a fresh one with m_BackSceneID -1 sends the change to
            // a_SceneID.
            if (param == null)
            {
                param = new CMusicMainCreateParam();
                param.m_BackSceneID = -1;
            }
            if (param.m_BackSceneID != -1)
            {
                CMonoSingleton<CSceneManager>.Instance.ChangeScene(param.m_BackSceneID, param.m_BackParameter, false, 0.2f, 0);
            }
            else
            {
                CMonoSingleton<CSceneManager>.Instance.ChangeScene(a_SceneID, null, false, 0.2f, 0);
            }
        }
    }

    public void PauseClick()
    {
        // Shows the pause UI and registers PauseOffCallBack so closing it resumes play. Used at
        // recovery start and when the app is paused.
        m_MusicPartsManager.GetPause.SetPause();
        m_MusicPartsManager.GetPause.callback = PauseOffCallBack;
        SetPasue(true);
    }

    public void PauseOffCallBack()
    {
        SetPasue(false);
    }

    private void SetPasue(bool a_bPause)
    {
        // Pauses or resumes each manager, and stops or plays the camera motion to match.
        m_MusicPartsManager.Pause(a_bPause);
        m_MusicNoteManager.Pause(a_bPause);
        m_MusicCalcManager.Pause(a_bPause);
        m_MusicSoundManager.Pause(a_bPause);
        m_MusicItemManager.Pause(a_bPause);
        m_MusicUserCharacterManager.Pause(a_bPause);
        m_MusicUserCharacterManager.Pause(a_bPause);
        if(a_bPause)
        {
            m_MayaCamera.Stop();
        }
        else
        {
            m_MayaCamera.Play();
        }
    }

    public void OnPress(GameObject a_Obj)
    {
        // Buttons are found by GameObject name. A miss is logged but does not return.
        CNoteButtonBase button = m_MusicNoteManager.GetButton(a_Obj.name);

        if (button == null)
        {
            Debug.LogError("Not Search Hit Obj:" + a_Obj.name);
        }

        // Input during pause is dropped before it reaches the note.
        if (m_MusicPartsManager.GetPause.IsPause)
        {
            return;
        }

        // The press type reaches CallNoteFunc as an int. Its cases 0, 1 and 2 are the press,
        // release and out handlers, so these enum values and those cases have to stay matched.
        CallNoteFunc(button, (int)CReplayData.ePRESS_TYPE.ePRESS);
    }

    public void OnRelease(GameObject a_Obj)
    {
        CNoteButtonBase button = m_MusicNoteManager.GetButton(a_Obj.name);

        if (button == null)
        {
            Debug.LogError("Not Search Hit Obj:" + a_Obj.name);
        }

        if (m_MusicPartsManager.GetPause.IsPause)
        {
            return;
        }

        CallNoteFunc(button, (int)CReplayData.ePRESS_TYPE.eRELEASE);
    }

    public void OnOut(GameObject a_Obj)
    {
        CNoteButtonBase button = m_MusicNoteManager.GetButton(a_Obj.name);

        if (button == null)
        {
            Debug.LogError("Not Search Hit Obj:" + a_Obj.name);
        }

        if (m_MusicPartsManager.GetPause.IsPause)
        {
            return;
        }

        CallNoteFunc(button, (int)CReplayData.ePRESS_TYPE.eOUT);
    }

    //リプレイ用にフレーム・オブジェクト名・押した種類を登録
    private void SetReplayData(GameObject a_Obj,CNoteButtonBase a_button, CReplayData.ePRESS_TYPE a_type,CReplayData.eSKILL_TYPE a_skill)
    {
        // Builds one replay record stamped with the current sound frame and hands it to
        // CMusicReplay.
        CReplayData replayData = new CReplayData();

        replayData.frame = m_MusicSoundManager.GetFrame();

        // With no button the record is a skill activation: fixed name, zero position and end
        // index, ID -1, target PLAYER.
        if (a_button == null)
        {
            //スキル発動
            replayData.name = "specialskill";
            replayData.endIndex = 0;
            replayData.pos_x = 0f;
            replayData.pos_y = 0f;
            replayData.id = -1;
            replayData.press_type = (int)0;

            replayData.skill_type = (int)a_skill;
            replayData.target_type = (int)CMusicPartsManager.eSKILL_TARGET.PLAYER;
        }
        else
        {
            // With a button the record has the object name, the replay input position, the end
            // index, the note ID, the press type and target NOTE.
            Vector2 pos = a_button.GetInputPositionReplay(-1);

            replayData.name = a_Obj.name;
            replayData.endIndex = a_button.m_EndIndex;
            replayData.pos_x = pos.x;
            replayData.pos_y = pos.y;
            replayData.id = a_button.m_NoteData.m_Id;
            replayData.press_type = (int)a_type;

            replayData.skill_type = (int)a_skill;
            replayData.target_type = (int)CMusicPartsManager.eSKILL_TARGET.NOTE;
        }

        CMonoSingleton<CMusicReplay>.Instance.SetReplayData(replayData);
    }

    public void CallNoteFunc(CNoteButtonBase a_button, int a_funcType)
    {
        // Casts the button by its note type. A button whose class does not match m_type throws
        // InvalidCastException. A tap acts only on press, flick and hold act on press and release,
        // and slide acts on all three. Other values do nothing.
        switch (a_funcType)
        {
            //OnPress
            case 0:
                switch (a_button.m_NoteData.m_type)
                {
                    case CMusicDefine.eNOTES.eNOTES_TAP:
                        {
                            CNoteTap tap = (CNoteTap)a_button;
                            tap.OnTapPress(a_button);
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_FLICK:
                        {
                            CNoteFlick flick = (CNoteFlick)a_button;
                            flick.OnFlickPress(a_button);
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_HOLD:
                        {
                            CNoteHold hold = (CNoteHold)a_button;
                            hold.OnHoldPress(a_button);
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_SLIDE:
                        {
                            CNoteSlide slide = (CNoteSlide)a_button;
                            slide.OnSlidePress(a_button);
                            break;
                        }
                }
                break;
            //OnRelease
            case 1:
                switch (a_button.m_NoteData.m_type)
                {
                    case CMusicDefine.eNOTES.eNOTES_TAP:
                        {
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_FLICK:
                        {
                            CNoteFlick flick = (CNoteFlick)a_button;
                            flick.OnFlickRelease(a_button);
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_HOLD:
                        {
                            CNoteHold hold = (CNoteHold)a_button;
                            hold.OnHoldRelease(a_button);
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_SLIDE:
                        {
                            CNoteSlide slide = (CNoteSlide)a_button;
                            slide.OnSlideRelease(a_button);
                            break;
                        }
                }
                break;
            //OnOut
            case 2:
                switch (a_button.m_NoteData.m_type)
                {
                    case CMusicDefine.eNOTES.eNOTES_TAP:
                        {
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_FLICK:
                        {
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_HOLD:
                        {
                            break;
                        }
                    case CMusicDefine.eNOTES.eNOTES_SLIDE:
                        {
                            CNoteSlide slide = (CNoteSlide)a_button;
                            slide.OnSlideOut(a_button);
                            break;
                        }
                }
                break;
        }
    }

    //スキルボタン
    //------------------------------------------------
    public void OnSpecialSkillButtonDown()
    {
        // Special and friend skill buttons share OnSkillButtonDown and differ only in which button
        // they pass.
        OnSkillButtonDown(m_MusicPartsManager.GetSpecialSkill);
    }

    public void OnFriendSkillButtonDown()
    {
        OnSkillButtonDown(m_MusicPartsManager.GetFriendSkill);
    }

    public void OnSkillButtonDown(CMusicSkillButton a_skillbutton)
    {
        // The parts manager decides whether the skill can fire; only then is the button pressed.
        if (m_MusicPartsManager.IsSkillExec(a_skillbutton))
        {
            a_skillbutton.SetPress();
        }
    }

    //アイテムボタン
    //--------------------------------------------------
    public void OnItemButtonDown(int a_id)
    {
        CMusicItemButton item = m_MusicItemManager.GetItem(a_id);

        // Items are refused after the timeline ends or when the item says it cannot be used. The
        // player shows the refusal reason and a sound effect plays.
        if (m_MusicPartsManager.GetTimeLine.IsEnd || !item.IsCanUse())
        {
            m_MusicUserCharacterManager.Player.CantUseItemAnimation(item.GetCantUseReason());
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 71);
            return;
        }
        else
        {
            // Using an item costs player stamina, then adds cheer points from CalcItemScore to the
            // player. The same points go to each flying item's end effect.
            m_MusicPartsManager.GetPlayerGauge.MinusBar(item.StaminaCost);
            item.OnClick();

            //プレイヤーのユーザーIDを探して
            int userID = m_MusicUserCharacterManager.FindPlayer().m_ID;
            //ハートを上昇させる
            int up = CalcItemScore(item);
            m_MusicUserCharacterManager.AddPlayerCheerPoint(up, userID, false);

            switch (item.ID)
            {
                //パスネギ(床に投げるやつ１つ)---------------------
                case 1002:
                    {
                        // Two control points around the player shape the flight from the item to
                        // the player.
                        Vector2 itemPos = (Vector2)item.Position;
                        Vector2 control1 = (Vector2)m_MusicUserCharacterManager.GetPlayerPosition() + new Vector2(-100, -200);
                        Vector2 control2 = (Vector2)m_MusicUserCharacterManager.GetPlayerPosition() + new Vector2(-100, 100);

                        CFlyingItemBase flyingItem = m_MusicFlyingItemManager.CreateCurve(item.SpriteName, itemPos, control1, control2, (Vector2)m_MusicUserCharacterManager.GetPlayerPosition());
                        flyingItem.SetEndEffect(m_MusicUserCharacterManager.Player, m_MusicUserCharacterManager.FindPlayer(), up);
                        break;
                    }
                //アイドルチェキ(ランダムで5つ飛ばすうちの1つ)---
                case 1003:
                    {
                        Vector2 itemPos = (Vector2)item.Position;

                        // A random direction scaled to 200 units sets the single control point. If
                        // both random values are near zero, normalized gives a zero vector and the
                        // control point equals the item's position.
                        Vector2 randomPos = new Vector2(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f));
                        randomPos = randomPos.normalized;
                        Vector2 control1 = itemPos + (randomPos * 200);

                        CFlyingItemBase flyingItem = m_MusicFlyingItemManager.CreateCurve(item.SpriteName, itemPos, control1, (Vector2)m_MusicUserCharacterManager.GetPlayerPosition());
                        flyingItem.SetEndEffect(m_MusicUserCharacterManager.Player, m_MusicUserCharacterManager.FindPlayer(), up);
                        break;
                    }
                //クソリプ----------------------------------
                case 1004:
                    {
                        Vector2 itemPos = (Vector2)item.Position;
                        // Control point offset (-150, 150) from the item, used for a rolling
                        // flight.
                        Vector2 control1 = itemPos + new Vector2(-150, 150);

                        CFlyingItemBase flyingItem = m_MusicFlyingItemManager.CreateRoll(item.SpriteName, itemPos, control1, (Vector2)m_MusicUserCharacterManager.GetPlayerPosition());
                        flyingItem.SetEndEffect(m_MusicUserCharacterManager.Player, m_MusicUserCharacterManager.FindPlayer(), up);
                        break;
                    }
                //ペットボトル
                case 1005:
                    // This item gets no flying visual; its stamina cost and points are still
                    // applied above.
                    break;

                //それ以外は弧を描く
                default:
                    {
                        // Other items arc through a point 100 right of and 300 above the player's
                        // position.
                        Vector2 itemPos = (Vector2)item.Position;
                        Vector2 control1 = (Vector2)m_MusicUserCharacterManager.GetPlayerPosition() + new Vector2(100, 300);

                        CFlyingItemBase flyingItem = m_MusicFlyingItemManager.CreateCurve(item.SpriteName, itemPos, control1, (Vector2)m_MusicUserCharacterManager.GetPlayerPosition());
                        flyingItem.SetEndEffect(m_MusicUserCharacterManager.Player, m_MusicUserCharacterManager.FindPlayer(), up);
                        break;
                    }
            }
        }
    }

    //アイテム使用時のスコア計算
    private int CalcItemScore(CMusicItemButton a_item)
    {
        // Uses the cheer skill of the current term index. Example: passion 200, EffectValueMul
        // 150, EffectValueAdd 30 and PassionSkill2 2 give (200*150/100 + 30) * 2 = 660.
        CMusicUserCharacterManager.stUserCharacterData playerData = m_MusicUserCharacterManager.FindPlayer();
        int termIndex = m_MusicPartsManager.GetTimeLine.Index;
        CCheerSkill cheerSkill = m_MusicPartsManager.GetTimeLine.GetCheerSkill(termIndex);

        //上昇スコア = (情熱 * 情熱増幅値 + 情熱加算値）＊スキル
        int result = (int)((playerData.m_passion * a_item.EffectValueMul / 100 + a_item.EffectValueAdd) * cheerSkill.PassionSkill2);
        return result;
    }

    //CheckPoint
    //------------------------------------
    public void ExecuteCheckPoint(int a_nowFrame)
    {
        //ターム開始でアイテムユーズ
        m_MusicItemManager.DisableAll();

        // Items are disabled at every checkpoint. While the index is below CheckPointNum, the
        // term's skill is applied, user scores are calculated, m_UpScore is kept for
        // UpVoltageGauge and the score animation plays; PlayGameFunc picks up its AnimEnd. Past
        // the last one, the timeline gets 0 points.
        int index = m_MusicPartsManager.GetTimeLine.Index;

        if (m_MusicPartsManager.GetTimeLine.Index < m_MusicPartsManager.GetTimeLine.CheckPointNum)
        {
            CCheerSkill skillData = m_MusicPartsManager.GetTimeLine.GetCheerSkill(index);
            ExecuteSkill(skillData);

            //計算完了updateに進んで、プログレスの移動は計算を通してから実行（）

            CMusicScoreCalc.stDataParam param = m_MusicUserCharacterManager.CalcUserScore(index, skillData);
            m_MusicUserCharacterManager.ExecuteCheckPoint(index);

            m_UpScore = param.totalPoint;
            m_MusicPartsManager.GetTimeLine.ExecuteCheckPoint(a_nowFrame, param.termpoint3_0);

            //直立モーション
            m_MusicUserCharacterManager.SetActiveScore(false);
            //ターム終了演出
            m_MusicPartsManager.GetScoreCalc.PlayAnim(param);
        }
        else
        {
            //終了
            m_MusicPartsManager.GetTimeLine.ExecuteCheckPoint(a_nowFrame, 0);
        }
    }

    public void UpVoltageGauge()
    {
        // Applies the last checkpoint's total by subtracting it from the voltage gauge.
        m_MusicPartsManager.GetVoltageGauge.MinusBar(m_UpScore);
    }

    public void UpdateUserSpriteData()
    {
        m_MusicUserCharacterManager.UpdateSpriteData();
    }

    public void ExecuteSkill(CCheerSkill a_skill)
    {
        // Flags are tested as bit masks: (type & flag) == flag holds when every bit of the flag is
        // set, for example type 5 and flag 4 give 5 & 4 = 4. Only the heal flag acts here,
        // restoring StaminaHeal to the player gauge. The player's skill icon is set for every
        // skill type.
        int skillType = a_skill.SkillType;

        if ((skillType & (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_TAP) == (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_TAP)
        {
        }
        if ((skillType & (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_FLICK) == (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_FLICK)
        {
        }
        if ((skillType & (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_HOLD) == (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_HOLD)
        {
        }
        if ((skillType & (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_SLIDE) == (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_LIMIT_SLIDE)
        {
        }
        if ((skillType & (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_HEAL) == (int)CMusicPartsManager.eSKILL_FLAG.SKILLFLAG_HEAL)
        {
            m_MusicPartsManager.GetPlayerGauge.PlusBar(a_skill.StaminaHeal);
        }

        m_MusicUserCharacterManager.SetSkillIcon(skillType, CMusicUserCharacterManager.eUSER_INDEX.PLAYER);
    }

    private void CreateSendDataList()
    {
        // Writes each item's ID and used stage and each checkpoint's time and recorded score into
        // the saved music data, then saves it. Runs before the stop request and during the clear
        // presentation.
        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        List<CUseItemListData> useitemDataList = new List<CUseItemListData>();
        List<CMusicItemData> itemList = m_MusicItemManager.GetItemDataList();
        for (int i = 0; i < itemList.Count; ++i)
        {
            CUseItemListData useItem = new CUseItemListData(itemList[i].m_id, itemList[i].m_usedStage);
            useitemDataList.Add(useItem);
        }
        param.m_UseItemListData = useitemDataList;

        List<CScoreListData> scoreDataList = new List<CScoreListData>();
        List<CMusicCheckPoint> checkPointList = m_MusicPartsManager.GetTimeLine.GetCheckPointList();
        for (int i = 0; i < checkPointList.Count; ++i)
        {
            CScoreListData score = new CScoreListData(checkPointList[i].Time, checkPointList[i].RecordScore);
            scoreDataList.Add(score);
        }
        param.m_ScoreListData = scoreDataList;

        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
    }

    void OnApplicationPause(bool focusStatus)
    {
        // Only acts during play. Unity passes true when the app goes to the background and false
        // when it returns.
        if (m_State != eSTATE.ePLAY_GAME)
        {
            return;
        }

        if (focusStatus)
        {
            // On pause the parts state is saved and the BGM time is stored in seconds, for example
            // 83500 divided by 1000 gives 83.5. On return the parts state is restored.
            m_MusicPartsManager.RecoverySave();

            CMusicParameter prm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
            prm.m_time = CMonoSingleton<CSoundManager>.Instance.GetTime(CSoundManager.eSoundType.eST_BGM, 0) / 1000f;
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        }
        else
        {
            m_MusicPartsManager.RecoveryLoad();
        }

        // During the resume countdown its animation is set with !focusStatus: false when pausing,
        // true when returning. Otherwise the pause menu opens, unless a network request is in
        // flight.
        if (m_MusicPartsManager.GetPause.IsCountDown)
        {
            m_MusicPartsManager.GetPause.SetCuntDownAnim(!focusStatus);
        }
        else
        {
            if(m_State == eSTATE.ePLAY_GAME)
            {
                if(m_MusicNetwork.isRequest())
                { } 
                else
                {
                    PauseClick();
                }
            }
        }
    }

    //共通化したものを殺す
    private void SetEnableInstance(bool a_enable)
    {
        // Shows or hides the shared singleton objects: hidden for play, shown again in eEND_GAME.
        // CTutorialMain is only touched when IsInstance() reports one.
        CMonoSingleton<CRenderTexFadeManager>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CDownloadManager>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CDownloadManagerMonitor>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CDeviceManager>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CNoticeWindowManager>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CBackGroundObject>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CControlMask>.Instance.gameObject.SetActive(a_enable);
        CMonoSingleton<CGenkiCount>.Instance.gameObject.SetActive(a_enable);
        if(CMonoSingleton<CTutorialMain>.IsInstance())
        {
            CMonoSingleton<CTutorialMain>.Instance.gameObject.SetActive(a_enable);
        }
        CMonoSingleton<CTouchEffect>.Instance.gameObject.SetActive(a_enable);
    }
}
