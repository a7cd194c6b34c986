/*
 * Drives the activity hub scene. Start plays the class BGM if none is playing and requests the
 * event list. Update runs an integer step machine: it waits for that request, optionally fades,
 * plays the opening animations, then waits for a target scene ID. Button handlers either switch
 * among four sub-panels by swapping their animations and the mode, or set m_iSceneID (and
 * sometimes m_bSceneFade) to queue a scene change. Once a change is queued, steps 4 and 5 play the
 * current panel's exit animation unless a fade was requested, build any scene parameter and hand
 * off to the scene manager.
 */
using UnityEngine;

/// <summary>
/// アクティビティシーンメイン管理
/// </summary>
public class CActivityMain : CSceneBase
{
    /// <summary>
    /// Read in Update step 1; CEventMain sets m_bFade to true when returning here, so this scene
    /// starts a 0.2 second fade-out.
    /// </summary>
    public class CActivityMainCreateParam : CSceneBase.CCreateSceneParameter
    {
        public bool m_bFade;

        public CActivityMainCreateParam()
        {
            m_bFade = false;
        }
    }

	/// <summary>
	/// Which sub-panel is showing; the Main* methods leave eMAIN and TouchBackButton returns to it.
	/// </summary>
	private enum eACT_MODE
	{
		eMAIN,
		eLIVE_FES,
		eLIVE_SPOT,
		eTRAINING,
	}

	[SerializeField]
	private CActivity m_Activity;	//!< アクティビティ
	[SerializeField]
	private CLiveFes m_LiveFes;		//!< LIVE FES
	[SerializeField]
	private CLiveSpot m_LiveSpot;	//!< LIVE SPOT
	[SerializeField]
	private CTraining m_Training;	//!< トレーニング
	[SerializeField]
	private CActivityNetwork m_Network;	//!< ネットワーク

	private int step = 0;	//!< ステップ
	/// <summary>
	/// -1 means no scene change is queued; the Main* and LiveFesToEvent handlers return early while
	/// it holds any other value.
	/// </summary>
	private int m_iSceneID = -1;			//!< 次へ進むシーンID
    private eACT_MODE mode = eACT_MODE.eMAIN;
    /// <summary>
    /// When true, steps 4 and 5 skip the sub-panel exit animation and ChangeScene is asked to fade.
    /// </summary>
    private bool m_bSceneFade = false;

	void Start ()
	{
		// Input stays blocked until step 3 sees the opening animations.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		if( !CMonoSingleton<CSoundManager>.Instance.IsPlaying( CSoundManager.eSoundType.eST_BGM ) )
		{
			// Class IDs start at 1 and the BGM list at 0, so class 1 plays ClassBGMList[0].
			int iClassID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1;
			CMonoSingleton<CSoundManager>.Instance.Play(
				CSoundManager.eSoundType.eST_BGM,
				5,
				CDefine.ClassBGMList[iClassID],
				false);
		}

		// The live festival's icons are made from the event list, which steps 0 and 1 wait for.
		m_Network.Request((int)CActivityNetwork.eREQUEST_TYPE.eREQUEST_EVENT_LIST);
	}
	
	void Update ()
	{
		switch( step )
		{
			case 0:
				if( !m_Network.isRequest() )
				{
					step++;
				}
				break;

			case 1:
				if( !m_Network.isRequest() )
				{
					// With no create parameter, no fade-out is started.
					if( m_CreateParam != null )
					{
						CActivityMainCreateParam param = m_CreateParam as CActivityMainCreateParam;
						if( param.m_bFade )
						{
							CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
						}
					}

					step++;
				}
				break;

			case 2:
                CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(true);
                CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(true);
                m_Activity.PlayAnimation(true);
				// The animations are started once; step 3 then polls them each frame.
				step = 3;
				break;

			case 3:
				// Input is released only once IsPlayingAnimation reports true for both the common
				// menu and the common status.
				if( IsPlayingAnimation() )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive(false);
					step++;
				}
				break;
			
			case 4:
				// Idle until a handler or ChangeScene sets m_iSceneID.
				if( m_iSceneID != -1 ) {
                    if (!m_bSceneFade)
                    {
                        switch( mode ) {
					    case eACT_MODE.eMAIN:    m_Activity.PlayAnimation(false); break;
					    case eACT_MODE.eLIVE_FES: m_LiveFes.PlayAnimation(false);  break;
					    case eACT_MODE.eLIVE_SPOT:m_LiveSpot.PlayAnimation(false); break;
					    case eACT_MODE.eTRAINING: m_Training.PlayAnimation(false); break;
					    }
                    }
                    step++;
                }
				break;

            case 5:
                // Example: MainToStreetLive sets m_bSceneFade, so step 4 played no exit animation
                // and bStop is forced to true here; otherwise the current panel's
                // IsPlayingAnimation result is used.
                bool bStop = false;
                if (!m_bSceneFade)
                {
                    switch (mode)
                    {
                        case eACT_MODE.eMAIN:    bStop = m_Activity.IsPlayingAnimation(); break;
                        case eACT_MODE.eLIVE_FES: bStop = m_LiveFes.IsPlayingAnimation();  break;
                        case eACT_MODE.eLIVE_SPOT:bStop = m_LiveSpot.IsPlayingAnimation(); break;
                        case eACT_MODE.eTRAINING: bStop = m_Training.IsPlayingAnimation(); break;
                    }
                } else
                {
                    bStop = true;
                }

                if (bStop)
                {
					if( IsPlayingAnimation() )
					{
						// Resets the selected event ID to 0 before music select; LiveFesToEvent is
						// what sets it, for the event scene.
						if( m_iSceneID == (int)CSceneList.eSCENE.eMUSIC_SELECT )	{ CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID = 0; }

						// Scenes other than profile and idol select receive a null parameter.
						CSceneBase.CCreateSceneParameter param = null;
						switch (m_iSceneID) {
							case (int)CSceneList.eSCENE.ePROFILE:
								param = (new CProfile.CProfileCreateParam());
								(param as CProfile.CProfileCreateParam).m_iBackSceneID = (int)CSceneList.eSCENE.eACTIVITY;
								break;

							case (int)CSceneList.eSCENE.eIDOL_SELECT:
								param = (new CIdolSelect.CIdolSelectCreateParam());
								(param as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = (int)CSceneList.eSCENE.eACTIVITY;
								break;

							// Music select (the scene list has no "check" scene) is the only case
							// that forces a fade here; profile and idol select get a back scene of
							// activity instead.
							case (int)CSceneList.eSCENE.eMUSIC_SELECT:
								m_bSceneFade = true;
								break;
						}
						
						CMonoSingleton<CSceneManager>.Instance.ChangeScene(
							m_iSceneID,
                            param,
                            m_bSceneFade);

						// Step 6 has no case, so Update does nothing further in this scene.
						step++;
					}
				}
				break;
		}
	}


	/// <summary>
	/// アニメーションチェック
	/// </summary>
	private bool IsPlayingAnimation()
	{
		// Returns true only when both the common menu and the common status report true.
		if( !CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() )	{ return false; }
        if( !CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() )	{ return false; }

		return true;
	}
	
	/// <summary>
	/// 戻るボタン押下
	/// </summary>
	public void TouchBackButton()
	{
		// Leaving a sub-panel replays the main panel, hides that panel and the back button view,
		// and sets mode back to eMAIN; in eMAIN there is nothing to go back to.
		switch( mode ) {
			case eACT_MODE.eMAIN: return;
			case eACT_MODE.eLIVE_FES:
				m_LiveFes.Setup();	// フェス情報の作成
				m_Activity.PlayAnimation( true );
				m_LiveFes.PlayAnimation( false );
                CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( false );
				mode = eACT_MODE.eMAIN;
				break;
			case eACT_MODE.eLIVE_SPOT:
				m_Activity.PlayAnimation( true );
				m_LiveSpot.PlayAnimation( false );
                CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(false);
				mode = eACT_MODE.eMAIN;
				break;
			case eACT_MODE.eTRAINING:
				m_Activity.PlayAnimation( true );
				m_Training.PlayAnimation( false );
                CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(false);
				mode = eACT_MODE.eMAIN;
				break;
		}
	}

	/// <summary>
	/// メインからストリートライブへ
	/// </summary>
	public void MainToStreetLive()
	{
        // The main panel is left showing; the forced fade covers the transition instead of an exit
        // animation.
        if (mode != eACT_MODE.eMAIN || m_iSceneID != -1) { return; }
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = (int)CSceneList.eSCENE.eMUSIC_SELECT;
		m_bSceneFade = true;
	}
	/// <summary>
	/// メインからフェスへ
	/// </summary>
	public void MainToLiveFes()
	{
        if (mode != eACT_MODE.eMAIN || m_iSceneID != -1) { return; }
		// The icons are rebuilt from the event list fetched in Start each time the festival panel
		// opens.
		m_LiveFes.Setup();
		m_Activity.PlayAnimation ( false );
		m_LiveFes.PlayAnimation ( true );
		mode = eACT_MODE.eLIVE_FES;
        CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
	}

	/// <summary>
	/// メインからストーリーへ
	/// </summary>
	public void MainToStory()
	{
        if (mode != eACT_MODE.eMAIN || m_iSceneID != -1) { return; }
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		// m_bSceneFade stays false here, so step 4 calls m_Activity.PlayAnimation(false) again and
		// step 5 waits on it.
		m_Activity.PlayAnimation ( false );
		m_iSceneID = (int)CSceneList.eSCENE.eSTORY;
	}

	/// <summary>
	/// メインからトレーニングへ
	/// </summary>
	public void MainToTraining()
	{
        if (mode !=  eACT_MODE.eMAIN || m_iSceneID != -1) { return; }
		m_Activity.PlayAnimation ( false );
		m_Training.PlayAnimation ( true );
		mode = eACT_MODE.eTRAINING;
        CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
	}

	/// <summary>
	/// メインからスポットへ
	/// </summary>
	public void MainToLiveSpot()
	{
        if (mode != eACT_MODE.eMAIN || m_iSceneID != -1) { return; }
		m_Activity.PlayAnimation ( false );
		m_LiveSpot.PlayAnimation ( true );
		mode = eACT_MODE.eLIVE_SPOT;
        CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
	}

    /// <summary>
    /// LIVE FES からイベントへ
    /// </summary>
    public void LiveFesToEvent(CEventIcon a_Icon)
    {
        if( mode != eACT_MODE.eLIVE_FES || m_iSceneID != -1 ) { return; }
        // The chosen icon's event ID goes into the shared event parameters, where CEventNetwork
        // reads it for the top-data request.
        CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID = a_Icon.GetEventID();
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        m_iSceneID = (int)CSceneList.eSCENE.eEVENT_TOP;
        m_bSceneFade = true;
    }

	/// <summary>
	/// シーン変更
	/// </summary>
	public void ChangeScene(CCommonMenu a_menu)
	{
        // Picking the activity entry while on the main panel is ignored; from a sub-panel it
        // queues a reload of this scene.
        if (mode == eACT_MODE.eMAIN && a_menu.m_SceneID == (int)CSceneList.eSCENE.eACTIVITY) { return; }
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_menu.m_SceneID;
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	/// <summary>
	/// ステータスからシーン変更
	/// </summary>
	public void ChangeStatusScene( CCommonStatus a_status )
	{
		// Unlike ChangeScene, no mode check is made here.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_status.m_SceneID;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}
}
