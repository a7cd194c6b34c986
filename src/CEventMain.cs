/*
 * Runs the event top scene as a linear state machine whose int state is advanced with ++, so the
 * eSTATE order is the flow. It fetches the selected event's top data, loads three atlases, applies
 * them and the point labels, loads and starts the event tutorial, then waits. Network errors, a
 * missing event and zero resource IDs jump straight to the fade-out, skipping loading. Button
 * handlers set m_iNextScene and jump to eCHANGE_SCENE, which unloads the atlases and asks the
 * scene manager for the next scene. Two coroutines open and close a web-view panel showing
 * information for the selected event and player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// イベントメイン
/// </summary>
public class CEventMain : CSceneBase
{
    /// <summary>
    /// Indexes m_AtlasHandle; eMAX is the array length.
    /// </summary>
    private enum eATLAS_HANDLE
    {
        eBACK,
        ePOINT,
        eDECORATION,
        eMAX,
    }

    /// <summary>
    /// The values are stored and compared as int in m_State, so reordering members changes the
    /// flow.
    /// </summary>
    private enum eSTATE
    {
        eSTART,
        eNETWORK,
        eNETWORK_END,
        eLOAD,
        eLOAD_WAIT,
        eTUTORIAL_LOAD,
        eTUTORIAL_LOAD_WAIT,
        eFADE_OUT,
        eFADE_OUT_WAIT,
        eTUTORIAL,
        eTUTORIAL_WAIT,
        eACTIVE,
        eCHANGE_SCENE,
        eEND,
    }

    [SerializeField]
    private CEventNetwork m_Network; //!< ネットワーク処理

    [SerializeField]
    private UISprite m_SprBack;      //!< 背景スプライト
    [SerializeField]
    private UISprite m_SprScoreBack; //!< スコア背景スプライト
    [SerializeField]
    private UISprite[] m_SprStarPrev;  //!< ポイント達成したスプライト
    [SerializeField]
    private UISprite[] m_SprStarAfter; //!< ポイント未達成のスプライト

    [SerializeField]
    private UILabel m_EventTitle;      //!< イベントタイトル
    [SerializeField]
    private UILabel m_EventPeriod;     //!< イベント期間
    [SerializeField]
    private UILabel m_NowPointLabel;   //!< 現在のポイント
    [SerializeField]
    private UILabel m_NextPointLabel;  //!< 次に必要なポイント
    [SerializeField]
    private UILabel m_NextItemLabel;   //!< 次にもらえる報酬

    [SerializeField]
    private GameObject m_HTML;  //!< HTMLルート

    [SerializeField]
    private CWebView m_WebView; //!< Webview

    /// <summary>
    /// Starts at eSTART; the handlers can overwrite it with eCHANGE_SCENE from any state.
    /// </summary>
    private int m_State = (int)eSTATE.eSTART;  //!< 状態
    /// <summary>
    /// -1 marks a slot with nothing loaded; eCHANGE_SCENE unloads only the slots that are not -1.
    /// </summary>
    private int[] m_AtlasHandle = new int[(int)eATLAS_HANDLE.eMAX]; //!< アトラスハンドル

    /// <summary>
    /// Defaults to the activity scene, which TouchBackButton also selects.
    /// </summary>
    private int m_iNextScene = (int)CSceneList.eSCENE.eACTIVITY;         //!< 次のシーン

    void Start()
	{
        // Every handle starts at -1, so a scene change before loading unloads nothing.
        for( int i = 0; i < (int)eATLAS_HANDLE.eMAX; ++i )
        {
            m_AtlasHandle[i] = -1;
        }

        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        CMonoSingleton<CCommonStatus>.Instance.SetUseAllStatusView(true);

        if (!CMonoSingleton<CSoundManager>.Instance.IsPlaying(CSoundManager.eSoundType.eST_BGM))
        {
            // mst_class_id is 1-based; subtracting 1 gives the BGM list index.
            int iClassID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1;
            CMonoSingleton<CSoundManager>.Instance.Play(
                CSoundManager.eSoundType.eST_BGM,
                5,
                CDefine.ClassBGMList[iClassID],
                false);
        }
    }
	
	void Update ()
	{
        switch( m_State )
        {
            // One frame is spent here before the request is sent.
            case (int)eSTATE.eSTART:
            {
                ++m_State;
            }
            break;

            case (int)eSTATE.eNETWORK:
            {
                // Waits for any earlier request to finish before sending the top-data request.
                if( !m_Network.isRequest() )
                {
                    m_Network.Request( (int)CEventNetwork.eREQUEST_TYPE.eREQUEST_EVENT_DATA );
                    ++m_State;
                }
            }
            break;

            case (int)eSTATE.eNETWORK_END:
            {
                if( !m_Network.isRequest() )
                {
                    // An empty status-code list is taken as success; anything else goes to
                    // fade-out without loading.
                    if( m_Network.GetStatusCodes().Count == 0 )
                    {
                        CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
						CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
                        ++m_State;
                    }
                    else
                    {
                        Debug.LogError( "Event List Network Error. Go To End" );
                        m_State = (int)eSTATE.eFADE_OUT;
                    }
                }
            }
            break;

            case (int)eSTATE.eLOAD:
            {
                // The event data comes from the shared event parameters.
                CAsGetEventList EventData = CMonoSingleton<CParamManager>.Instance.m_EventParam.GetEventData();

                // イベントが無かった
                if( EventData == null )
                {
                    Debug.LogError( "Event List Is Null. Go To End" );
                    m_State = (int)eSTATE.eFADE_OUT;
                }
                else
                {
                    // イベント
                    if( EventData.resource_id == 0
                    ||  EventData.point_resource_id == 0
                    ||  EventData.decoration_resource_id == 0 )
                    {
                        Debug.LogError( "Event AtlasID Is 0. Go To End" );
                        m_State = (int)eSTATE.eFADE_OUT;
                    }
                    else
                    {
                        // All three loads start in the same frame; eLOAD_WAIT polls them together.
                        m_AtlasHandle[(int)eATLAS_HANDLE.eBACK]       = CMonoSingleton<CResourceManager>.Instance.Load( CResourceManager.eCATEGORY.eATLAS, EventData.resource_id );
                        m_AtlasHandle[(int)eATLAS_HANDLE.ePOINT]      = CMonoSingleton<CResourceManager>.Instance.Load( CResourceManager.eCATEGORY.eATLAS, EventData.point_resource_id );
                        m_AtlasHandle[(int)eATLAS_HANDLE.eDECORATION] = CMonoSingleton<CResourceManager>.Instance.Load( CResourceManager.eCATEGORY.eATLAS, EventData.decoration_resource_id );

                        ++m_State;
                    }
                }
            }
            break;

            case (int)eSTATE.eLOAD_WAIT:
            {
                for( int i = 0; i < (int)eATLAS_HANDLE.eMAX; ++i )
                {
                    // Returns from Update rather than breaking, so Setup runs only in the frame
                    // where all three handles report loaded.
                    if( !CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_AtlasHandle[i]) ) { return; }
                }

                Setup();

                ++m_State;
            }
            break;

            case (int)eSTATE.eTUTORIAL_LOAD:
            {
                // The tutorial is loaded for the selected event before the fade and started only
                // after the fade ends.
                CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( CTutorialDataList.eGROUP_ID.EVENT_STRUCTURE, CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID );
                ++m_State;
            }
            break;

            case (int)eSTATE.eTUTORIAL_LOAD_WAIT:
            {
                if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() )
                {
                    ++m_State;
                }
            }
            break;

            // Both the success path and the error paths pass through this 0.5 second fade.
            case (int)eSTATE.eFADE_OUT:
            {
                CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.5f );
                ++m_State;
            }
            break;

            case (int)eSTATE.eFADE_OUT_WAIT:
            {
                if( !CMonoSingleton<CFadeManager>.Instance.IsFade() )
                {
                    ++m_State;
                }
            }
            break;

            case (int)eSTATE.eTUTORIAL:
            {
                CMonoSingleton<CTutorialMain>.Instance.TutorialStart( CTutorialDataList.eGROUP_ID.EVENT_STRUCTURE, CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID );
                ++m_State;
            }
            break;

            case (int)eSTATE.eTUTORIAL_WAIT:
            {
                if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() )
                {
                    // Input is released only after the tutorial reports it has ended.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    ++m_State;
                }
            }
            break;

            // Idle; only the handlers move the state on from here.
            case (int)eSTATE.eACTIVE:
            {
            }
            break;

            case (int)eSTATE.eCHANGE_SCENE:
            {
                // Each handle is reset to -1 after unloading, so it is not released twice.
                for( int i = 0; i < (int)eATLAS_HANDLE.eMAX; ++i )
                {
                    if( m_AtlasHandle[i] != -1 )
                    {
                        CMonoSingleton<CResourceManager>.Instance.Unload( m_AtlasHandle[i] );
                        m_AtlasHandle[i] = -1;
                    }
                }

                // Only activity, music select, profile and idol select are handled; any other ID
                // unloads the atlases but requests no scene.
                switch( (CSceneList.eSCENE)m_iNextScene )
                {
                    case CSceneList.eSCENE.eACTIVITY:
                    {
                        // シーン遷移パラメータの作成
                        CActivityMain.CActivityMainCreateParam param = new CActivityMain.CActivityMainCreateParam();
                        // Makes CActivityMain start a fade-out when it begins.
                        param.m_bFade = true;

                        // アクティビティシーンに移動
                        CMonoSingleton<CSceneManager>.Instance.ChangeScene( (int)CSceneList.eSCENE.eACTIVITY, param, true, 1f );
                    } break;

                    case CSceneList.eSCENE.eMUSIC_SELECT:
                    {
                        // シーン遷移パラメータの作成
                        CStageSelectMain.CMusicSelectMainCreateParam param = new CStageSelectMain.CMusicSelectMainCreateParam();
                        // Tells the stage select scene that it is entered for an event.
                        param.m_bEvent = true;

                        // 楽曲選択シーンに移動
                        CMonoSingleton<CSceneManager>.Instance.ChangeScene( (int)CSceneList.eSCENE.eMUSIC_SELECT, param, true, 1f );
                    }   break;

                    case CSceneList.eSCENE.ePROFILE:
                    {
                        // プロフィールシーンに移動
                        CProfile.CProfileCreateParam param = new CProfile.CProfileCreateParam();
                        // Profile and idol select go back to activity, not to this scene.
                        param.m_iBackSceneID = (int)CSceneList.eSCENE.eACTIVITY;
                        param.m_bOutFade = true;

						CMonoSingleton<CSceneManager>.Instance.ChangeScene( (int)CSceneList.eSCENE.ePROFILE, param, true, 1f );
					} break;

					case CSceneList.eSCENE.eIDOL_SELECT:
					{
						// アイドル選択シーンに移動
						CIdolSelect.CIdolSelectCreateParam param = new CIdolSelect.CIdolSelectCreateParam ();
						param.m_iBackSceneID = (int)CSceneList.eSCENE.eACTIVITY;
						param.m_bOutFade = true;

						CMonoSingleton<CSceneManager>.Instance.ChangeScene ((int)CSceneList.eSCENE.eIDOL_SELECT, param, true, 1f);
					} 
                    break;

                }

                // eEND has no case, so Update does nothing after the change is requested.
                ++m_State;
            }
            break;
        }
	}

    //------------------------------------------------------

    /// <summary>
    /// データの反映
    /// </summary>
    public void Setup()
    {
        // 背景
        GameObject BgAtlasObj = CMonoSingleton<CResourceManager>.Instance.GetData(m_AtlasHandle[(int)eATLAS_HANDLE.eBACK]) as GameObject;
        // Reads the loaded atlas by its handle; this depends on eLOAD_WAIT having seen all three
        // loads finish.
        UIAtlas BgAtlas = BgAtlasObj.GetComponent<UIAtlas>();
        m_SprBack.atlas = BgAtlas;
        m_SprBack.spriteName = CMonoSingleton<CParamManager>.Instance.m_EventParam.GetEventData().sprite_name;

        // ポイント背景
        GameObject PointAtlasObj = CMonoSingleton<CResourceManager>.Instance.GetData( m_AtlasHandle[(int)eATLAS_HANDLE.ePOINT] ) as GameObject;
        UIAtlas PointAtlas = PointAtlasObj.GetComponent<UIAtlas>();
        m_SprScoreBack.atlas = PointAtlas;
        m_SprScoreBack.spriteName = CMonoSingleton<CParamManager>.Instance.m_EventParam.GetEventData().point_sprite_name;

        // ポイント装飾
        GameObject DecoObj = CMonoSingleton<CResourceManager>.Instance.GetData( m_AtlasHandle[(int)eATLAS_HANDLE.eDECORATION] ) as GameObject;
        UIAtlas DecoAtlas = DecoObj.GetComponent<UIAtlas>();

        // The achieved and not-yet-achieved star sprites both use the same decoration sprite name.
        for( int i = 0; i < m_SprStarPrev.Length; ++i )
        {
            m_SprStarPrev[i].atlas = DecoAtlas;
            m_SprStarPrev[i].spriteName = CMonoSingleton<CParamManager>.Instance.m_EventParam.GetEventData().decoration_sprite_name;
        }

        for( int i = 0; i < m_SprStarAfter.Length; ++i )
        {
            m_SprStarAfter[i].atlas = DecoAtlas;
            m_SprStarAfter[i].spriteName = CMonoSingleton<CParamManager>.Instance.m_EventParam.GetEventData().decoration_sprite_name;
        }

        // 情報HTML取得
        CAsGetEventTopData TopData = CMonoSingleton<CParamManager>.Instance.m_EventParam.m_TopData;

        // The point and reward labels come from the top data, not from the event-list entry used
        // for the sprites.
        m_NowPointLabel.text = TopData.point.ToString();
        m_NextPointLabel.text = TopData.next_reward_point.ToString();
        m_NextItemLabel.text = TopData.next_reward_name;

        // The title label is cleared and left empty.
        m_EventTitle.text = string.Empty;
        // The period is shown as the start time, a full-width tilde and the close time, each
        // formatted by ConvertDateTime.
        m_EventPeriod.text = ConvertDateTime(TopData.start_datetime) + " ～ " + ConvertDateTime(TopData.close_datetaime);
    }

    /// <summary>
    /// DateTimeを文字列に変換
    /// </summary>
    public string ConvertDateTime( System.DateTime a_Time )
    {
        // Year, month, day and hour are unpadded and only the minute is padded to two digits; for
        // example, hour 9 and minute 5 give "9:05".
        string Date = a_Time.Year +
                      "/" +
                      a_Time.Month +
                      "/" +
                      a_Time.Day +
                      " " +
                      a_Time.Hour +
                      ":" +
                      string.Format("{0:D2}", a_Time.Minute);

        return Date;
    }

    /// <summary>
    /// ライブ開始ボタン押下
    /// </summary>
    public void OnLiveStartClick()
    {
        // Blocks input until the next scene takes over.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// 楽曲選択シーンへ移動
		m_iNextScene = (int)CSceneList.eSCENE.eMUSIC_SELECT;
        // Jumps straight to eCHANGE_SCENE from whatever state is current.
        m_State = (int)eSTATE.eCHANGE_SCENE;
    }

    /// <summary>
    /// 戻るボタン
    /// </summary>
    public void TouchBackButton()
    {
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        m_iNextScene = (int)CSceneList.eSCENE.eACTIVITY;
        m_State = (int)eSTATE.eCHANGE_SCENE;
    }

	/// <summary>
	/// ステータスからシーン変更
	/// </summary>
	public void ChangeStatusScene( CCommonStatus a_status )
	{
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		// The status view's scene ID is used as given.
		m_iNextScene = a_status.m_SceneID;
		m_State = (int)eSTATE.eCHANGE_SCENE;
	}

    /// <summary>
    /// アイテムリストを開く
    /// </summary>
    public void OnItemListOpen()
    {
        // Without the HTML root, the request is only logged.
        if( m_HTML == null ) { Debug.Log("open:Not EventMain HTML Set!!"); return; }
        StartCoroutine(WindowIn());
    }

    /// <summary>
    /// アイテムリストを閉じる
    /// </summary>
    public void OnItemListClose()
    {
        if( m_HTML == null ) { Debug.Log("close:Not EventMain HTML Set!!"); return; }
        StartCoroutine(WindowOut());
    }

    /// <summary>
    /// ウインドウ表示
    /// </summary>
    private IEnumerator WindowIn()
    {
        // Input is blocked for the whole open animation and the page load call.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        m_HTML.SetActive(true);
        Animator anim = m_HTML.GetComponent<Animator>();
        anim.Play("WindowIn");

        // Waits one frame so the animator has entered WindowIn before its state is read.
        yield return 0;

        while (true)
        {
            AnimatorStateInfo animInfo = anim.GetCurrentAnimatorStateInfo(0);
            // normalizedTime reaches 1 at the end of one pass through the current state.
            if (animInfo.normalizedTime >= 1) { break; }
            yield return 0;
        }

        anim.Play("WindowWait");

        // The relative page path carries the selected event ID and the player ID as query
        // parameters.
        string new_url = "php/event/?template=index";
        new_url += "&event=" + CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID;
        new_url += "&id=" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
        m_WebView.LoadUrl(new_url);
        m_WebView.SetVisible(true);

        CMonoSingleton<CControlMask>.Instance.SetActive(false);
    }

    /// <summary>
    /// ウインドウ非表示
    /// </summary>
    private IEnumerator WindowOut()
    {
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        // The web view is hidden before the closing animation starts.
        m_WebView.SetVisible(false);

        Animator anim = m_HTML.GetComponent<Animator>();
        anim.Play("WindowOut");

        yield return 0;

        while (true)
        {
            AnimatorStateInfo animInfo = anim.GetCurrentAnimatorStateInfo(0);
            if (animInfo.normalizedTime >= 1) { break; }
            yield return 0;
        }

        // The root is deactivated only after WindowOut has finished.
        m_HTML.SetActive(false);

        CMonoSingleton<CControlMask>.Instance.SetActive(false);
    }
}
