/*
 * Runs the costume list scene from entry to exit as a frame-by-frame state machine. Update does
 * nothing while CCostumeListNetwork has a request pending, so every stage after a request waits
 * for its response. The stages fetch the wear and item lists, load the calculation table, load and
 * later run the tutorial, and play entry animations while calling CCostumeList.SetNow. The scene
 * then waits in eMAIN until a button handler picks a destination. On exit it plays out animations
 * unless staying in the same scene, releases the list and table, and passes the destination to the
 * scene manager.
 */
using UnityEngine;

public class CCostumeListMain : CSceneBase {
    public CCostumeListNetwork      m_Network = null;
    public CCostumeList             m_CostumeList= null;

    /// <summary>
    /// Advanced with ++ through ePROG, so the enum order is the stage order.
    /// </summary>
    private ePROG                   m_eMainProgress = ePROG.eNETWORK;
    /// <summary>
    /// Shared by FuncNetwork and FuncSetup; each resets it to 0 when it finishes so the next one
    /// starts at its first case.
    /// </summary>
    private int                     m_iSubProgress = 0;     // ネットワーク進行
    /// <summary>
    /// -1 means no destination has been chosen; eMAIN waits until a handler below sets one.
    /// </summary>
    private int                     m_iMoveSceneID  = -1;   // 移動先シーンID

    private enum ePROG: int { 
        eNETWORK = 0, 
        eSETUP, 
        eTUTORIAL_LOAD,
        eTUTORIAL_LOAD_WAIT,
        eSTART, 
        eTUTORIAL,
        eTUTORIAL_WAIT,
        eMAIN, 
        eEND,
        eMAX,
    }

    // 移動先シーンID(CSceneList.eSCENE と同じ値)
    private enum SCENE_ID: int {
        HOME            = CSceneList.eSCENE.eHOME,
        IDOL_SELECT     = CSceneList.eSCENE.eIDOL_SELECT,
        PROFILE         = CSceneList.eSCENE.ePROFILE,
        COSTUMELIST     = CSceneList.eSCENE.eCOSTUME_LIST,
        /// <summary>
        /// Has the same value as COSTUMELIST; choosing it skips the out animation and changes scene
        /// with isSameScene set.
        /// </summary>
        COSTUMEEASIER   = CSceneList.eSCENE.eCOSTUME_LIST,  // 衣装一覧から衣装一覧へ(同じシーン)
    }

	// Use this for initialization
	void Start () {
    }
    
	// Update is called once per frame
	void Update () {
        // Returning here keeps every stage, including FuncNetwork's second case, from running
        // until the pending response arrives.
        if( m_Network.isRequest() == true ) {
            return;
        }
        switch( m_eMainProgress ) {
        case ePROG.eNETWORK:
            if( FuncNetwork() == true ) {
                ++m_eMainProgress;
            }
            break;
        case ePROG.eSETUP:
            if( FuncSetup() == true ) {
                ++m_eMainProgress;
            }
            break;
        case ePROG.eTUTORIAL_LOAD: {
                CMonoSingleton<CTutorialMain>.Instance.TutorialLoad(CCostumeTutorialManager.TAG, (int)CCostumeTutorialManager.eID.MAIN );
                ++m_eMainProgress;
            }
            break;
        case ePROG.eTUTORIAL_LOAD_WAIT: {
                if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() ) {
                    ++m_eMainProgress;
                }
            }
            break;
        case ePROG.eSTART:
            PlayAnimation( true );
            m_CostumeList.SetNow();
            ++m_eMainProgress;
            break;
        case ePROG.eTUTORIAL: {
                // The tutorial starts only once IsPlayingAnimation reports true for all four
                // views.
                if( IsPlayingAnimation() == true ) {

                    CMonoSingleton<CTutorialMain>.Instance.TutorialStart(CCostumeTutorialManager.TAG, (int)CCostumeTutorialManager.eID.MAIN);
                    ++m_eMainProgress;
                }
            }
            break;
        case ePROG.eTUTORIAL_WAIT:
            if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() ) {
                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                ++m_eMainProgress;
            }
            break;
        case ePROG.eMAIN:
            if( m_iMoveSceneID != -1 ) {
                // The out animation is skipped for the same scene, but eEND still waits on
                // IsPlayingAnimation.
                if(m_iMoveSceneID != (int)SCENE_ID.COSTUMEEASIER) {
                    PlayAnimation( false );    
                }
                ++m_eMainProgress;
            }
            break;
        case ePROG.eEND:
            if( IsPlayingAnimation() == true ) {
                bool isSameScene = false;
                CSceneBase.CCreateSceneParameter parameter = null;
                // 来たシーン或いは来た状態へ再表示
                switch( m_iMoveSceneID ) {
                case (int)SCENE_ID.PROFILE:
                    {
                        CProfile.CProfileCreateParam profile = new CProfile.CProfileCreateParam();
                        profile.m_iBackSceneID = (int)SCENE_ID.COSTUMELIST;
                        parameter = profile;
                    }
                    break;
                case (int)SCENE_ID.IDOL_SELECT:
                    {
                        CIdolSelect.CIdolSelectCreateParam param = new CIdolSelect.CIdolSelectCreateParam();
                        param.m_iBackSceneID = (int)SCENE_ID.COSTUMELIST;
                        parameter = param;
                    }
                    break;
                case (int)SCENE_ID.COSTUMEEASIER:
                    isSameScene = true;
                    break;
                }

                // 終了時に破棄するやつは破棄
                m_CostumeList.Release();
                ReleaseTable();

                CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iMoveSceneID, parameter, isSameScene );
                // eMAX has no case, so Update idles after the scene change request.
                m_eMainProgress = ePROG.eMAX;
            }
            break;
        }
	}

    private bool FuncNetwork() {
        // The first case sends the scene-start request. The second case runs only after Update's
        // pending-request check lets it through, so a return of true means the response has
        // arrived.
        switch( m_iSubProgress ) {
        case 0:
            m_Network.Request( (int)CCostumeListNetwork.eREQUEST_TYPE.eREQUEST_SCENESTART );
            ++m_iSubProgress;
            break;
        case 1:
            m_iSubProgress = 0;
            return true;
        }
        return false;
    }

    private bool FuncSetup() {
        switch( m_iSubProgress ) {
        case 0:
            // Requests the calculation parameter table and reports done once isLoad is false;
            // ReleaseTable frees the same table at exit.
            CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CALCULATION_PARAMETER );
            ++m_iSubProgress;
            break;
        case 1:
            // テーブルの受信待ち
            if( CMonoSingleton<CTableManager>.Instance.isLoad() == false ) {
                m_iSubProgress = 0;
                return true;
            }
            break;
        }
        return false;
    }

    private void ReleaseTable() {
        CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_CALCULATION_PARAMETER, false );
    }

    private void PlayAnimation(bool a_bIn) {
        // The common menu and status animate only on entry; the back button and the list animate
        // both ways.
        if(a_bIn == true) {
            CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(a_bIn);
            CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(a_bIn);
        }
        CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(a_bIn);
        m_CostumeList.PlayAnimation( a_bIn );        
    }

    private bool IsPlayingAnimation() {
        // Returns true only when all four views report true.
        if( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false ) {
            return false;
        }
        if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false ) {
            return false;
        }
        if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false ) {
            return false;
        }
        if( m_CostumeList.IsPlayingAnimation() == false ) {
            return false;
        }
        return true;
    }

    // 戻るボタン
    public void TouchBackButton() {
        CMonoSingleton<CControlMask>.Instance.SetActive( true );
        // Each handler only records the destination; eMAIN notices it on the next frame and begins
        // leaving.
        m_iMoveSceneID = (int)SCENE_ID.HOME;
    }

    // メニューアイコン-
    public void ChangeScene(CCommonMenu a_menu) {
        CMonoSingleton<CControlMask>.Instance.SetActive( true );
		a_menu.SetClickActive( false );
        m_iMoveSceneID = a_menu.m_SceneID;
    }

    public void ChangeStatusScene(CCommonStatus a_status ) {
        CMonoSingleton<CControlMask>.Instance.SetActive( true );
        m_iMoveSceneID = a_status.m_SceneID;
    }
}
