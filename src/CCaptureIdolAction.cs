/*
 * Loads a capture action table, picks the entry for the selected idol, and plays random idle
 * reactions on the loaded character while the screen is left alone. Update dispatches through
 * m_ExecTable by m_iMainProgress. The LOAD phase waits for LoadStart, requests the table and polls
 * it each frame, then switches to MAIN. MAIN counts time without an event, and after kNO_USE_TIME
 * seconds it starts an eNO_USE action. LateUpdate times that action, returns the character to its
 * default pose, then clears the event. SetUpdateStop freezes these timers along with the
 * character.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCaptureIdolAction : MonoBehaviour
{
    public enum eEVENT_TYPE
    {
        eRETURN = -2,
        eNONE = -1,
        eNO_USE,
        eHEAD_TAP,
        eBREAST_TAP,
        eHIP_TAP,
        eBODY_TAP,
    };

    private enum eMAIN_PROG
    {
        LOAD = 0,
        MAIN,
        eMAX,
    };

    private enum eLOAD_TYPE
    {
        eACTION_JSON = 0,
        eMAX,
    };

    private const float kMOT_MOVE_TIME = 0.5f; //移動秒数
    private const float kNO_USE_TIME = 5.0f; //放置時間

    /// <summary>
    /// Current main phase and key into m_ExecTable; only LOAD and MAIN have handlers.
    /// </summary>
    private int m_iMainProgress;
    /// <summary>
    /// Step within the current phase; Update resets it to 0 whenever the phase changes.
    /// </summary>
    private int m_iSubProgress;
    /// <summary>
    /// Step of LoadActionJson: 0 sends the request and 1 polls for it; it returns to 0 once loading
    /// is done.
    /// </summary>
    private int m_iLoadProgress;

    private int m_iCharaLoadIdx;
    private CCaptureSettingList m_CaptureSettingList;
    private CCaptureSettingList.CActionDataList m_ActionList;
    /// <summary>
    /// Index into the current class's ActionData for the action being played; LateUpdate reads its
    /// Time.
    /// </summary>
    private int m_iActionNum;

    private eEVENT_TYPE m_eEventType;

    /// <summary>
    /// Seconds spent in MAIN without an event; it is reset only when a return finishes.
    /// </summary>
    private float m_fScreenNoUseTime; //放置時間
    
    private bool m_bEventFlag; //コミュ再生中フラグ。
    private float m_fEventTime; //コミュ再生経過時間

    private bool m_bUpdateStop;

    RaycastHit m_Hit;
    Ray m_Ray;

    private delegate void ExecProc();
    private Dictionary<int, ExecProc> m_ExecTable = new Dictionary<int, ExecProc>();

    public Camera m_Camera;
    public GameObject m_CollisionModel;
    public Animator m_CollisionModelAnim;
    public Animator m_CollisionModelAnimHead;

    bool m_bLoadStart = false;

    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
        m_ExecTable[(int)eMAIN_PROG.LOAD] = LoadExec;
        m_ExecTable[(int)eMAIN_PROG.MAIN] = MainExec;
    }

    int[] m_iLoadIdx = new int[1];
    /// <summary>
    /// Rank among matching eNO_USE entries picked last time, kept so the next idle pick can differ;
    /// it is -1 before any pick.
    /// </summary>
    int m_iNoUseActionNum = -1;

    private void LoadExec()
    {
        if(m_bLoadStart)
        {
            switch (m_iSubProgress)
            {
                case 0:
                    {
                        // LoadActionJson returns false until the table is loaded, so this step
                        // repeats every frame.
                        if (!LoadActionJson())
                            break;
                        m_iMainProgress = (int)eMAIN_PROG.MAIN;
                    }
                    break;
            }
        }
    }

    public void LoadStart()
    {
        m_bLoadStart = true;
    }
    /// <summary>
    /// メイン
    /// </summary>
    private void MainExec()
    {
        if(m_bUpdateStop)
        {
            return;
        }

        m_fScreenNoUseTime += Time.deltaTime;

        CharaEventListener();
    }

    /// <summary>
    /// タップ
    /// </summary>
    private void CharaEventListener()
    {
        bool bTouch = false;

        if (m_bEventFlag)
        {
            return;
        }
        // An idle action starts once idle time reaches 5 seconds and no event is running;
        // m_bEventFlag then blocks further starts until LateUpdate clears it.
        if(m_fScreenNoUseTime >= kNO_USE_TIME)
        {
            bTouch = true;
        }

        if(bTouch)
        {
            CommunicationSetup(eEVENT_TYPE.eNO_USE);
            m_bEventFlag = true;
        }
    }

    /// <summary>
    /// コミュ処理
    /// </summary>
    private void CommunicationSetup(eEVENT_TYPE a_eType)
    {
        CActorManager a_Manager = CMonoSingleton<CActorManager>.Instance;
        CCharacter a_pActor = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_iCharaLoadIdx);

        if (a_pActor == null)
        {
            return;
        }

        m_eEventType = a_eType;

        //モーションIDの指定
        CommunicationActionNumSetup((int)m_eEventType);
        // m_iActionNum was set just above and selects the entry within the current class's
        // ActionData.
        CCaptureSettingList.CClassData a_Class = GetActionClassData();
        int iMotionID = a_Class.ActionData[m_iActionNum].MotionID;
        int iFaceID = a_Class.ActionData[m_iActionNum].FaceID;
        int iLeftHandID = a_Class.ActionData[m_iActionNum].LeftHandID;
        int iRightHandID = a_Class.ActionData[m_iActionNum].RightHandID;
        int iVoice = a_Class.ActionData[m_iActionNum].VoiceID;

        CommunicationMotionSetup(iMotionID, kMOT_MOVE_TIME);

        //顔
        a_pActor.m_MorphFace.Set(iFaceID, 0.2f);

        //リップ(状態)
        a_pActor.ChangeLip(iVoice);
        //リップ(再生)
        a_pActor.PlayLip(0.0f);
    }

    /// <summary>
    /// モーションの移行
    /// </summary>
    private void CommunicationMotionSetup(int a_iMotionID, float a_fTime)
    {
    }

    private void CommunicationActionNumSetup(int a_iActionID)
    {
        CCaptureSettingList.CClassData a_Class = GetActionClassData();

        int iSize = 0;
        // The first pass counts entries whose ActionID equals the event value; eNO_USE is 0, so
        // idle actions are the entries with ActionID 0.
        for(int i = 0 ; i < a_Class.ActionData.Length ; i++)
        {
            if(a_Class.ActionData[i].ActionID == a_iActionID)
            {
                iSize++;
            }
        }

        bool bSelect = false;
        while(!bSelect)
        {
            int iSelect = Random.Range(0, iSize);

            if (a_iActionID == (int)eEVENT_TYPE.eNO_USE)
            {
                // For idle actions, a pick equal to the previous one is drawn again unless at most
                // one entry matches; without that exception a single match would loop forever.
                if (m_iNoUseActionNum != iSelect || iSize <= 1)
                {
                    m_iNoUseActionNum = iSelect;
                    bSelect = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                bSelect = true;
            }

            // Maps the chosen rank to an array index: with ActionIDs [0, 1, 0, 0] and iSelect 2,
            // the third matching entry is at index 3. If nothing matches, m_iActionNum keeps its
            // previous value.
            int iCount = 0;
            for (int i = 0; i < a_Class.ActionData.Length; i++)
            {
                if (a_Class.ActionData[i].ActionID == a_iActionID)
                {
                    if (iCount == iSelect)
                    {
                        m_iActionNum = i;
                        break;
                    }
                    iCount++;
                }
            }
        }
    }

    /// <summary>
    /// アクションJson取得
    /// </summary>
    private bool LoadActionJson()
    {
        switch (m_iLoadProgress)
        {
            case 0:
                // The load handle is kept so that step 1 can poll it and Release can unload it.
                m_iLoadIdx[0] = CMonoSingleton<CResourceManager>.Instance.Load(11, 56);
                m_iLoadProgress++;
                break;
            case 1:
                if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadIdx[0]))
                {
                    JsonSetup();
                    m_iLoadProgress = 0;
                    return true;
                }
                break;
        }
        return false;
    }

    private void JsonSetup()
    {
        CAsGetMyCharacter a_Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        int iClassID = a_Param.mst_class_id - 1;
        string sJson = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadIdx[0]);
        m_CaptureSettingList = CHTLoadResourceManager.GetInstance().Deserialize<CCaptureSettingList>(sJson, "CCaptureIdolAction::JsonSetup()");

        // Keeps the first list whose IdolID equals the selected idol's character id; if none
        // matches, m_ActionList keeps its previous value.
        foreach (CCaptureSettingList.CActionDataList a_ActionList in m_CaptureSettingList.ActionDataList)
        {
            if(a_ActionList.IdolID == a_Param.mst_character_id)
            {
                m_ActionList = a_ActionList;
                break;
            }
        }
    }

    /// <summary>
    /// 情報取得
    /// </summary>
    public bool isLoad()
    {
        // True while still in the LOAD phase, including before LoadStart has been called.
        return m_iMainProgress == (int)eMAIN_PROG.LOAD ? true : false;
    }

    /// <summary>
    /// コリジョン生成
    /// </summary>
    public void SetupCollisionModel(int a_iIdx)
    {
        // Class data is read first, so the action table must already be loaded before this is
        // called.
        CCaptureSettingList.CClassData a_Class = GetActionClassData();
        m_iCharaLoadIdx = a_iIdx;
        CCharacter c = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_iCharaLoadIdx);
        m_CollisionModel.SetActive(true);
        m_CollisionModelAnim = m_CollisionModel.GetComponent<Animator>();
        m_CollisionModelAnim.runtimeAnimatorController = c.GetMusicMotion().GetAnimator().runtimeAnimatorController;

        m_CollisionModel.FindDeep("neck").AddComponent<Animator>();
        // The neck child gets its own Animator, driven by the character's head controller.
        m_CollisionModelAnimHead = m_CollisionModel.FindDeep("neck").GetComponent<Animator>();

        m_CollisionModelAnimHead.runtimeAnimatorController = c.GetMusicMotion().GetAnimatorHead().runtimeAnimatorController;

        m_CollisionModel.transform.localPosition = c.GetPosition();
        m_CollisionModel.transform.localScale = c.GetScale();

        // メッシュのスケーリング
        GameObject a_Core = m_CollisionModel.FindDeep("core");
        Vector3 a_Scale = a_Core.transform.localScale;
        // Dividing by the model's own scale makes the core's scale times the model's equal
        // CollModelScale on each axis: a model scale of 0.8 with CollModelScale 1.2 gives 1.5.
        a_Scale.x = a_Class.CollModelScale / m_CollisionModel.transform.localScale.x;
        a_Scale.y = a_Class.CollModelScale / m_CollisionModel.transform.localScale.y;
        a_Scale.z = a_Class.CollModelScale / m_CollisionModel.transform.localScale.z;
        a_Core.transform.localScale = a_Scale;
    }

    /// <summary>
    /// 更新
    /// </summary>
	void Update()
    {
        int iOldProgress = m_iMainProgress;

        // m_iMainProgress must hold LOAD or MAIN, the only keys in the table.
        m_ExecTable[m_iMainProgress]();

        if(m_iMainProgress != iOldProgress)
        {
            m_iSubProgress = 0;
        }
    }

    public CCaptureSettingList GetCapSettingList()
    {
        return m_CaptureSettingList;
    }

    /// <summary>
    /// アクション情報取得
    /// </summary>
    public CCaptureSettingList.CActionDataList GetActionList()
    {
        return m_ActionList;
    }

    public CCaptureSettingList.CClassData GetActionClassData()
    {
        CAsGetMyCharacter a_Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        int iClassID = a_Param.mst_class_id - 1;
        // mst_class_id starts at 1, so class 1 reads ClassData[0]; m_ActionList must already have
        // been set by JsonSetup.
        return m_ActionList.ClassData[iClassID];
    }

    /// <summary>
    /// 開放
    /// </summary>
    public void Release()
    {
        for(int i = 0 ; i < m_iLoadIdx.Length ; i++)
        {
            CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadIdx[i]);
            // A value of -1 marks the handle as released.
            m_iLoadIdx[i] = -1;
        }
    }

    /// <summary>
    /// アニメーション等、値変更は後更新で
    /// </summary>
    void LateUpdate()
    {
        if(m_bUpdateStop)
        {
            return;
        }

        if(m_bEventFlag)
        {
            m_fEventTime += Time.deltaTime;
            CCaptureSettingList.CClassData a_Class = GetActionClassData();
            float fTime = a_Class.ActionData[m_iActionNum].Time;

            // A return lasts a fixed 0.6 seconds; the idle timer then restarts, so the next idle
            // action comes 5 seconds later.
            if (m_eEventType == eEVENT_TYPE.eRETURN)
            {
                if (m_fEventTime >= 0.6f)
                {
                    m_fScreenNoUseTime = 0.0f;
                    m_bEventFlag = false;
                    m_fEventTime = 0.0f;
                    m_eEventType = eEVENT_TYPE.eNONE;
                }
            }
            else
            {
                // When the action's own Time has passed, the character goes back to the class
                // default and the event becomes eRETURN, with m_bEventFlag still set.
                if (m_fEventTime >= fTime)
                {
                    m_fEventTime = 0.0f;
                    DefaultActionSetup(eEVENT_TYPE.eRETURN);
                }
            }
        }
    }

    /// <summary>
    /// デフォモーションへ
    /// </summary>
    private void DefaultActionSetup(eEVENT_TYPE a_eType)
    {
        CActorManager a_Manager = CMonoSingleton<CActorManager>.Instance;
        CCharacter a_pActor = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_iCharaLoadIdx);

        if(a_pActor == null)
        {
            return;
        }

        CCaptureSettingList.CClassData a_Class = GetActionClassData();
        int iMotionID = a_Class.DefActionData.MotionID;
        int iFaceID = a_Class.DefActionData.FaceID;
        int iLeftHandID = a_Class.DefActionData.LeftHandID;
        int iRightHandID = a_Class.DefActionData.RightHandID;

        CommunicationMotionSetup(iMotionID, kMOT_MOVE_TIME);
        a_pActor.m_MorphFace.Set(iFaceID, 0.2f);

        m_eEventType = a_eType;
    }

    /// <summary>
    /// キャプチャ処理の一時停止
    /// </summary>
    public void SetUpdateStop(bool a_bFlag)
    {
        // While stopped, MainExec and LateUpdate return early, so the idle and event timers do not
        // advance; the character's lip, update flag and motion are paused to match.
        m_bUpdateStop = a_bFlag;

        CActorManager a_Manager = CMonoSingleton<CActorManager>.Instance;
        CCharacter a_pActor = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_iCharaLoadIdx);

        // The actor at m_iCharaLoadIdx must exist here, because this method does not check for
        // null.
        a_pActor.PauseLip(m_bUpdateStop);
        a_pActor.SetUpdateFlag(!m_bUpdateStop);

        if (m_bUpdateStop)
        {
            a_pActor.GetMotion().StopMotion();
        }
        else
        {
            a_pActor.GetMotion().PlayMotion();
        }
    }
}
