/*
 * Queues server notifications and shows them one at a time in an animated popup. AddParam puts
 * unseen entries into both a display queue and a pending ID list. Once SetAwakeFlag enables it,
 * Update loads two master tables through Load, picks the window animation for the current scene,
 * shows the head of the queue, counts display time, plays it out and removes it. When the display
 * queue is empty, all pending IDs are sent to the server in one request and cleared.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class CNoticeWindowManager : CMonoSingleton<CNoticeWindowManager>
{
    [SerializeField]
    private float m_fDispTime = 3.0f;

    public Animator m_WindowAnim;
    public Animator m_SpeakerAnim;

    public UILabel  m_Title;
    public UILabel  m_Content;

    /// <summary>
    /// Animation name parts: the window's comes from the place table, and the speaker takes the
    /// opposite side.
    /// </summary>
    private string      m_sAnimName         = String.Empty;
    private string      m_sSpeakerAnimName  = String.Empty;
    /// <summary>
    /// Set when the out animation starts; Update clears it and m_bVisible once that animation
    /// reports finished.
    /// </summary>
    private bool        m_bHideRequest      = false;
    private float       m_fCountTime        = 0;

    private List<CAsNotification> m_NotiList = new List<CAsNotification>();
    /// <summary>
    /// IDs waiting for the already-read request; RequestAlreadyRead sends and clears them.
    /// </summary>
    private List<int> m_NotiIDList = new List<int>();
    private CCheckNotification m_CheckNotice = new CCheckNotification();

    private enum eLOAD_TARGET
    {
        eMST_NOTI_PLACE = 0,
        eMST_NOTI_SCENE,
        eMAX,
    }

    private int                 m_iLoadProgress     = 0;
    /// <summary>
    /// One resource handle per table, indexed by eLOAD_TARGET.
    /// </summary>
    private int[]               m_iLoadTarget       = new int[(short)eLOAD_TARGET.eMAX];
    private CMstNotificationPlace m_MstNotiPlace    = null;
    private CMstNotificationScene m_MstNotiScene    = null;

    public bool m_bVisible
    {
        get;
        private set;
    }

    private bool m_bAwakeFlag = false;

    //---------------------------------------------
    private void Start()
    {
        // Clears the queue, so notifications added before Start are dropped.
        m_iLoadProgress = 0;
        m_NotiList.Clear();
    }

    //---------------------------------------------
    public void SetAwakeFlag(bool a_bFlag)
    {
        m_bAwakeFlag = a_bFlag;
    }

    //---------------------------------------------
    void SetData()
    {
        // Only the head of the queue is shown; it stays queued until its display time expires.
        if (m_NotiList.Count <= 0)
        {
            return;
        }

        m_Title.text = m_NotiList[0].title;
        m_Content.text = m_NotiList[0].summary;

        m_Title.depth = 30;
        m_Content.depth = 35;

        // Uses the first scene row that matches the current scene, and stops after it whether or
        // not a place row matched; without a match the window does not appear and Update tries
        // again next frame.
        int iIDScene = CMonoSingleton<CSceneManager>.Instance.GetSceneID();

        bool bIsPlace = false;
        foreach(var dataScene in m_MstNotiScene.mst_notification_scene)
        {
            if (dataScene.mst_appli_scene_id != iIDScene)
            {
                continue;
            }

            foreach(var dataPlace in m_MstNotiPlace.mst_notification_place)
            {
                if (dataPlace.id != dataScene.mst_notification_place_id)
                {
                    continue;
                }
                
                bIsPlace = true;
                m_sAnimName = dataPlace.animation_name;
                break;
            }
            break;
        }

        if (bIsPlace == false)
        {
            return;
        }

        // A window animation name containing "Right" puts the speaker on the left, and any other
        // name puts it on the right; for example "TopRight" plays "NoticeWindow_TopRight_In" and
        // "NoticeSpeaker_Left_In".
        if (Regex.IsMatch(m_sAnimName, "Right"))
        {
            m_sSpeakerAnimName = "Left";
        }
        else
        {
            m_sSpeakerAnimName = "Right";
        }

        PlayViewAnimation(true);
    }

    //---------------------------------------------
    void ParamDelete()
    {
        if (m_NotiList.Count <= 0)
        {
            return;
        }

        // Removes the entry that was just displayed, which is always the head.
        m_NotiList.RemoveAt(0);
    }

    //---------------------------------------------
    private void RequestAlreadyRead()
    {
        // 通信必要なし
        if(m_NotiList.Count > 0 || m_NotiIDList.Count <= 0)
        {
            return;
        }

        // 通信中
        if( CMonoSingleton<CNetworkManager>.Instance.isRequest() == true )
        {
            return;
        }

        // 通知チェック依頼する
        m_CheckNotice.SetArg(m_NotiIDList.ToArray());
        // Reached only when the display queue is empty, IDs are pending and the network is idle.
        // All pending IDs go out as one array and are cleared as soon as the request is issued.
        CMonoSingleton<CNetworkManager>.Instance.Request(m_CheckNotice, CNetworkDefine.API_METHOD_GET);
        m_NotiIDList.Clear();
    }

    // --------------------------------
    public void AddParam(CAsNotification[] a_Notification)
    {
        // A null array is ignored.
        if( a_Notification == null )
            return;

        bool isAequal = false;

        for( int i = 0; i < a_Notification.Length; ++i )
        {
            // Entries missing a title or summary are skipped entirely: they are neither shown nor
            // reported as read.
            if( (string.IsNullOrEmpty(a_Notification[i].title) == true) || (string.IsNullOrEmpty(a_Notification[i].summary) == true) )
                continue;

            // 通知リストの毎度チェック
            isAequal = false;
            // An ID already waiting for display, or still pending in the read list, is not added
            // again.
            for (int iCntNotice = 0; iCntNotice < m_NotiList.Count; ++iCntNotice)
            {
                if (m_NotiList[iCntNotice].usr_notification_id == a_Notification[i].usr_notification_id)
                {
                    isAequal = true;
                    break;
                }
            }

            // 通知IDリストチェック(送信リクエスト送って返事がまだ来てないパターン)
            for (int iCntNoticeID = 0; iCntNoticeID < m_NotiIDList.Count; ++iCntNoticeID)
            {
                if (m_NotiIDList[iCntNoticeID] == a_Notification[i].usr_notification_id)
                {
                    isAequal = true;
                    break;
                }
            }

            if (isAequal == false)
            {
                // Each accepted entry goes into both lists, so it is shown and later reported as
                // read.
                m_NotiIDList.Add(a_Notification[i].usr_notification_id);    // 通知完了送信リクエスト用

                m_NotiList.Add(a_Notification[i]);
            }

        }   // for
    }

    //---------------------------------------------
    void Update()
    {
        // 起動するまでウィンドウ見せない
        if (m_bAwakeFlag == false)
        {
            return;
        }

        // Load returns true while the tables are still loading, so nothing is shown until both are
        // parsed.
        if (Load())
        {
            return;
        }
        
        // While hidden, a queued entry is shown only once the window's current animation state has
        // finished, so a new popup waits for the previous out animation.
        if(m_bVisible == false)
        {
            if (m_NotiList.Count > 0)
            {
                if (IsPlayingAnimation())
                {
                    SetData();
                }
            }
            else
            {
                return;
            }
        }

        if (IsPlayingAnimation() && m_bVisible)
        {
            if (m_bHideRequest == false)
            {
                // Time counts only while visible, with no hide pending and the current animation
                // finished; reaching m_fDispTime removes the entry and plays out, which resets the
                // counter.
                m_fCountTime += Time.deltaTime * 2.0f;

                if (m_fCountTime >= m_fDispTime)
                {
                    ParamDelete();
                    PlayViewAnimation(false);
                }
            }
            else
            {
                // The out animation has finished, so the window counts as hidden and the next
                // entry can be shown.
                m_bHideRequest = false;
                m_bVisible = false;
            }
        }

        // 通知完了リクエスト
        RequestAlreadyRead();
    }

    //---------------------------------------------
    private bool Load()
    {
        // Returns true while loading and false once finished. Each call does one step: start both
        // table loads, wait for both handles, parse the JSON into the two master objects, then
        // stay done.
        switch (m_iLoadProgress)
        {
            case 0:

                m_iLoadTarget[(int)eLOAD_TARGET.eMST_NOTI_PLACE] = CMonoSingleton<CResourceManager>.Instance.Load(eResourceDirType.eTABLE, 33);
                m_iLoadTarget[(int)eLOAD_TARGET.eMST_NOTI_SCENE] = CMonoSingleton<CResourceManager>.Instance.Load(eResourceDirType.eTABLE, 34);

                m_iLoadProgress++;
                break;

            case 1:
                {
                    bool bNotEndLoad = false;
                    for (int i = 0; i < (int)eLOAD_TARGET.eMAX; ++i)
                    {
                        // Any unfinished handle leaves the step unchanged until a later call.
                        if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadTarget[i]))
                        {
                            bNotEndLoad = true;
                            break;
                        }
                    }

                    if (!bNotEndLoad)
                    {
                        m_iLoadProgress++;
                    }
                }
                break;

            case 2:
                {
                    string JsonData = string.Empty;

                    JsonData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadTarget[(int)eLOAD_TARGET.eMST_NOTI_PLACE]);
                    m_MstNotiPlace = CHTLoadResourceManager.GetInstance().Deserialize<CMstNotificationPlace>(JsonData, "CNoticeWindowManager::Load()");

                    JsonData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadTarget[(int)eLOAD_TARGET.eMST_NOTI_SCENE]);
                    m_MstNotiScene = CHTLoadResourceManager.GetInstance().Deserialize<CMstNotificationScene>(JsonData, "CNoticeWindowManager::Load()");

                    m_iLoadProgress++;
                }
                break;

            case 3:
                return false;

        }
        return true;
    }

    //---------------------------------------------
    void PlayViewAnimation(bool a_bIn)
    {
        // Without a window animator nothing plays, and neither m_bVisible nor m_bHideRequest
        // changes.
        if (m_WindowAnim == null)
        {
            return;
        }

        string animNameWindow = "NoticeWindow_" + m_sAnimName + "_";
        string animNameSpeaker = "NoticeSpeaker_" + m_sSpeakerAnimName + "_";
        string animInOut = string.Empty;
        // Reset here so each in or out phase starts counting from zero.
        m_fCountTime = 0;

        if (a_bIn)
        {
            animInOut = "In";
        }
        else
        {
            animInOut = "Out";
        }

        animNameWindow += animInOut;
        animNameSpeaker += animInOut;

        Debug.Log("[NoticeWindow] WindowAnimName::" +  animNameWindow);
        Debug.Log("[NoticeWindow] SpeakerAnimName::" + animNameSpeaker);

        m_SpeakerAnim.Play(animNameSpeaker);
        m_WindowAnim.Play(animNameWindow);

        // Playing in marks the window visible; playing out only requests hiding, and Update clears
        // visibility after the out animation finishes.
        if (a_bIn)
        {
            Debug.Log("[NoticeWindow] In");
            m_bVisible = true;
        }
        else
        {
            Debug.Log("[NoticeWindow] Out");
            m_bHideRequest = true;
        }
    }

    //---------------------------------------------
    private bool IsPlayingAnimation()
    {
        // Returns true once layer 0's current state has reached or passed its end (normalized time
        // of at least 1), not while it is still running.
        bool end = false;

        if (m_WindowAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            end = true;
        }

        return end;
    }
}
