/*
 * Drives the menu scene as a per-frame state machine in Update. It plays the shared menu, status
 * bar and main window in, waits, then idles in the main state until some handler stores a target
 * scene ID in m_iSceneID; it then plays out and asks CSceneManager to switch. Button handlers
 * never switch scenes themselves: they only set that ID, or open one of three sub-windows or a
 * yes/no popup, each with a wait state that hands control back to the main state. The four m_b
 * flags record which window is showing and pick what PlaySceneAnim animates, and the CControlMask
 * singleton is raised before each transition and lowered once it settles.
 */
using UnityEngine;

public class CMenu : CSceneBase
{
	/// <summary>
	/// States are stored as an int in m_iMainProg. The first six run in order during scene entry
	/// and exit; the four wait states are entered only from OnItemClick and each returns to
	/// ePROG_MAIN. ePROG_MAX has no case in Update, so once it is set the scene stops advancing.
	/// </summary>
	private enum ePROG_UPDATE {
		ePROG_START,		// 初期化
		ePROG_SCENE_ANIM_IN,		// シーンアニメーション
		ePROG_SCENE_ANIM_IN_WAIT,	// シーンアニメーション待機
		ePROG_MAIN,			// メイン処理

		ePROG_SCENE_ANIM_OUT,		// シーンアニメーション
		ePROG_CHANGE_SCENE,			// シーンチェンジ

		ePROG_WAIT_AGREEMENT,		// 利用規約メイン処理
		ePROG_WAIT_CREDIT,			// クレジットメイン処理
		ePROG_WAIT_COPYRIGHTLICENSE,	// 著作権表示・JSソースライセンス表示メイン処理
		ePROG_WAIT_POPUP_TOTITLE,	// ポップアップ：タイトルに戻ります

		ePROG_MAX,
	}
	
	public CWindowBase m_Main;
	public CWindowBase m_Agreement;
	public CWindowBase m_Credit;
	public CWindowBase m_CopyrightLicense;

	public CWebView m_AgreementWebview;
	public CWebView m_CreditWebview;
	public CWebView m_CopyrightLicenseWebview;

	public CPopup m_Popup;

	/// <summary>
	/// Target scene, where -1 means none is chosen; any other value seen in ePROG_MAIN starts the
	/// exit sequence.
	/// </summary>
	private int m_iSceneID = -1;
	private int m_iMainProg;
	/// <summary>
	/// Step counter shared by the wait procedures; each one resets it to 0 when it hands back to
	/// ePROG_MAIN.
	/// </summary>
	private int m_iSubProgress;

	/// <summary>
	/// The handlers keep exactly one of these four true: OnItemClick swaps m_bMain for one
	/// sub-window flag and TouchBackButton resets them. m_bMain also gates OnItemClick and
	/// ChangeStatusScene.
	/// </summary>
	private bool m_bMain = true;
	private bool m_bCredit;
	private bool m_bAgreement;
	private bool m_bCopyrightLicense;

	//=========================================================================
	//
	//	初期化・更新・破棄
	//
	//=========================================================================

	// 初期化
	void Start () {
		Debug.Log( "CMenu:Start" );
		m_iMainProg = (int)ePROG_UPDATE.ePROG_START;
		m_iSceneID = -1;
		Debug.Log( "CMenu:Start End" );
		
		// Relative page path for the terms web view, set before any window can open it.
		m_AgreementWebview.m_url = "php/terms/terms_android.html";
		
		// 処理止めてたら解除してやる
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
	}

	// 処理
	void Update () {

		// Each frame performs at most one step, so a state change takes effect on the next Update.
		switch( m_iMainProg ){
			case (int)ePROG_UPDATE.ePROG_START:
				Debug.Log("CMenu:ePROG_UPDATE.ePROG_START" );
				m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN;
				break;
			case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN:
				Debug.Log("CMenu:ePROG_UPDATE.ePROG_SCENE_ANIM_IN" );
				PlaySceneAnim( true );
				m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT;
				break;
			case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT:
				// The state repeats every frame until IsPlaySceneAnim returns true; until then the
				// mask raised in Start stays up.
				if( IsPlaySceneAnim() == true )
				{
					Debug.Log("CMenu:ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT" );
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
				}
				break;
			case (int)ePROG_UPDATE.ePROG_MAIN:
				// Stays here doing nothing until a handler sets m_iSceneID. The wait states also
				// return here, so an ID set while one of them runs is acted on the frame after it
				// hands back.
				if( m_iSceneID != -1 )
				{
					Debug.Log("CMenu:ePROG_UPDATE.ePROG_MAIN" );
					m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_OUT;
				}
				break;
			case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_OUT:
				Debug.Log("CMenu:ePROG_UPDATE.ePROG_SCENE_ANIM_OUT" );
				PlaySceneAnim( false );
				m_iMainProg = (int)ePROG_UPDATE.ePROG_CHANGE_SCENE;
				break;
			case (int)ePROG_UPDATE.ePROG_CHANGE_SCENE:
				if( IsPlaySceneAnim() == true )
				{
					Debug.Log("CMenu:ePROG_UPDATE.ePROG_CHANGE_SCENE" );
					
					// Only four destination IDs get special handling; any other ID goes out with a
					// null parameter and no fade. For example, ID 15 builds a CProfileCreateParam
					// with back ID 2, while ID 0 builds a CTitleCreateParam and turns fading on in
					// both the parameter and the call.
					CSceneBase.CCreateSceneParameter param = null;
					bool fadeFlag = false;
					switch( m_iSceneID ){
						case 15:
							CProfile.CProfileCreateParam profileParam = new CProfile.CProfileCreateParam();
							profileParam.m_iBackSceneID = 2;
							param = profileParam;
							break;
						case 8:
							CIdolSelect.CIdolSelectCreateParam select = new CIdolSelect.CIdolSelectCreateParam();
							select.m_iBackSceneID = 2;
							param = select;
							break;
						case 28:
							fadeFlag = true;
							break;
						case 0:
							CTitle.CTitleCreateParam title = new CTitle.CTitleCreateParam();
							title.m_bIsFade = true;
							param = title;
							fadeFlag = true;
							break;
					}

					CMonoSingleton<CSceneManager>.Instance.ChangeScene(
						m_iSceneID,			// 移行シーンid
						param,				// パラメータ
						fadeFlag,			// フェードフラグ
						0.2f,				// フェード時間(秒)
						0,					// 固定ループモーションフラグ（非ループ）
						null		);		// 移行シーン中に再生するモーション定義名
					// ePROG_MAX has no case, so Update goes idle and the scene change is requested
					// only once.
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAX;
				}
				break;
			case (int)ePROG_UPDATE.ePROG_WAIT_AGREEMENT:
				WaitAgreementProc();
				break;
			case (int)ePROG_UPDATE.ePROG_WAIT_CREDIT:
				WaitCreditProc();
				break;
			case (int)ePROG_UPDATE.ePROG_WAIT_COPYRIGHTLICENSE:
				WaitCopyrightLicenseProc();
				break;
			case (int)ePROG_UPDATE.ePROG_WAIT_POPUP_TOTITLE:
				WaitToTitlePopupProc();
				break;
		}
	}

	//=========================================================================
	//
	//	シーン処理
	//
	//=========================================================================

	// 利用規約待機
	void WaitAgreementProc() {
		
		// Runs every frame while a sub-window opens, keeping both status singletons on their wait
		// animation.
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();
		
		// Two steps: the first check where the window reports IsPlayingAnimation true moves to
		// step 1, and the next true check lowers the mask and returns to ePROG_MAIN. The mask
		// therefore stays up for at least one frame after the first true.
		switch( m_iSubProgress ){
			case 0:
				if( m_Agreement.IsPlayingAnimation() == true )
				{
					m_iSubProgress++;
				}
				break;
			case 1:
				if( m_Agreement.IsPlayingAnimation() == true )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
					m_iSubProgress = 0;
				}
				break;
		}
	}

	// クレジット待機
	void WaitCreditProc() {
		
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();
		
		// Same two-step hand-back as WaitAgreementProc, polling m_Credit instead.
		switch( m_iSubProgress ){
			case 0:
				if( m_Credit.IsPlayingAnimation() == true )
				{
					m_iSubProgress++;
				}
				break;
			case 1:
				if( m_Credit.IsPlayingAnimation() == true )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
					m_iSubProgress = 0;
				}
				break;
		}
	}

	// 著作権表示・JSソースライセンス表示 待機
	void WaitCopyrightLicenseProc() {
		
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();
		
		// Same two-step hand-back as WaitAgreementProc, polling m_CopyrightLicense instead.
		switch( m_iSubProgress ){
			case 0:
				if( m_CopyrightLicense.IsPlayingAnimation() == true )
				{
					m_iSubProgress++;
				}
				break;
			case 1:
				if( m_CopyrightLicense.IsPlayingAnimation() == true )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
					m_iSubProgress = 0;
				}
				break;
		}
	}

	// ポップアップ：タイトルに戻ります 待機
	void WaitToTitlePopupProc()
	{
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();

		switch(m_iSubProgress)
		{
		case 0:
			// Polled every frame; BUTTON_RET_NONE means no answer yet, so this step repeats.
			CPopup.ePOPUP_BUTTON_RET buttonRet = m_Popup.GetPushButton();
			if(buttonRet != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
			{
				switch( buttonRet )
				{
				case CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK:
					m_iSceneID = 0;
					break;
				case CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO:
					CMonoSingleton<CControlMask>.Instance.SetActive(false);
					break;
				}
				// Both answers close the popup and return to the main state. Only NO lifts the
				// mask, so it leaves the menu as it was; after OK the mask stays up until the
				// title loads.
				m_Popup.PlayViewAnimation(false);
				m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
				m_iSubProgress = 0;
			}
			break;
		}
	}

	//=========================================================================
	//
	//	シーン終了条件
	//
	//=========================================================================

	// メニュー選択時
	public void OnItemClick(GameObject a_Obj) {
		// Ignored while a sub-window is open. Scene-change entries only set m_iSceneID, and the
		// main state in Update does the rest.
		if( m_bMain == false ) return;

		// Raised before any branch. Scene-change entries keep it up through the exit, sub-window
		// entries have it lowered by their wait procedure, and ToTitle has it lowered by a NO
		// answer.
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		switch( a_Obj.name ){
			case "Profile":
				m_iSceneID = 15;
				break;
			case "Setting":
				m_iSceneID = 11;
				break;
			case "Story":
				m_iSceneID = 4;
				break;
			case "Challenge":
				m_iSceneID = 12;
				break;
			case "Costume":
				m_iSceneID = 16;
				break;
			case "Item":
				m_iSceneID = 17;
				break;
			case "Help":
				m_iSceneID = 13;
				break;
			case "Support":
				m_iSceneID = 14;
				break;
			case "DataChange":
				m_iSceneID = 18;
				break;
			case "Agreement":
				m_Main.PlayAnimation(false);
				// The web view is made visible inside the callback handed to PlayAnimation, not
				// directly here.
				m_Agreement.PlayAnimation(true, delegate () {
					m_AgreementWebview.SetVisible(true);
				});

				CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
				CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();

				// Status-bar clicks are disabled while a sub-window is open; TouchBackButton and
				// ChangeScene turn them back on.
				CMonoSingleton<CCommonStatus>.Instance.SetClickActive( false );
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
				m_bMain = false;
				m_bAgreement = true;
				m_iMainProg = (int)ePROG_UPDATE.ePROG_WAIT_AGREEMENT;
				break;
			case "Credit":
				m_Main.PlayAnimation(false);
				m_Credit.PlayAnimation(true, delegate () {
					m_CreditWebview.SetVisible(true);
				});

				CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
				CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();

				CMonoSingleton<CCommonStatus>.Instance.SetClickActive( false );
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
				m_bMain = false;
				m_bCredit = true;
				m_iMainProg = (int)ePROG_UPDATE.ePROG_WAIT_CREDIT;
				break;
			case "CopyrightLicense":
				m_Main.PlayAnimation(false);
				m_CopyrightLicense.PlayAnimation(true, delegate () {
					m_CopyrightLicenseWebview.SetVisible(true);
				});
				
				CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
				CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();
				
				CMonoSingleton<CCommonStatus>.Instance.SetClickActive( false );
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
				m_bMain = false;
				m_bCopyrightLicense = true;
				m_iMainProg = (int)ePROG_UPDATE.ePROG_WAIT_COPYRIGHTLICENSE;
				break;
			case "ToTitle":
				// ポップアップ
				m_Popup.Create("タイトルに戻ります。\nよろしいですか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
				m_Popup.PlayViewAnimation(true);	// FadeIN

				m_iMainProg = (int)ePROG_UPDATE.ePROG_WAIT_POPUP_TOTITLE;
				break;
		}
	}
	
	// 画面移行アニメーションを再生
	private void PlaySceneAnim( bool a_bIn ) {
		// Entry also starts the shared menu and status animations; exit plays only the active
		// window.
		if( a_bIn == true )
		{
			// 共通メニュー
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn );
			// ステータス
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn );
		}
		
		if( m_bMain == true )
		{
			m_Main.PlayAnimation( a_bIn );
		}
		else if( m_bCredit == true )
		{
			// On entry the web view waits for the window's callback; on exit it is hidden at once,
			// alongside the window's out animation.
			if( a_bIn == true )
				m_Credit.PlayAnimation(
					a_bIn,
					delegate () {
						m_CreditWebview.SetVisible( a_bIn );
					});
			else
			{
				m_Credit.PlayAnimation( a_bIn );
				m_CreditWebview.SetVisible( a_bIn );
			}
		}
		else if( m_bAgreement == true )
		{
			if( a_bIn == true )
				m_Agreement.PlayAnimation(
					a_bIn,
					delegate () {
						m_AgreementWebview.SetVisible( a_bIn );
					});
			else
			{
				m_Agreement.PlayAnimation( a_bIn );
				m_AgreementWebview.SetVisible( a_bIn );
			}
		}
		else if( m_bCopyrightLicense == true )
		{
			if( a_bIn == true )
				m_CopyrightLicense.PlayAnimation(
					a_bIn,
					delegate () {
						m_CopyrightLicenseWebview.SetVisible( a_bIn );
					});
			else
			{
				m_CopyrightLicense.PlayAnimation( a_bIn );
				m_CopyrightLicenseWebview.SetVisible( a_bIn );
			}
		}
	}

	// 画面移行アニメーション終了チェック
	/// <returns><c>true</c>, 再生中, <c>false</c> 再生終了</returns>
	private bool IsPlaySceneAnim() {
		// True only when the shared menu, status, back button and m_Main all report
		// IsPlayingAnimation true, and the first false returns at once. The sub-windows are not
		// checked, so an exit from a sub-window still waits on m_Main.
		if( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false )
		{
			return false;
		}
		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false ){
			return false;
		}
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false ){
			return false;
		}
		if( m_Main.IsPlayingAnimation() == false )
		{
			return false;
		}
		return true;
	}

	//=========================================================================
	//
	//	ボタン
	//
	//=========================================================================
	
	// 戻るボタン
	public void TouchBackButton( CBackButtonView a_Back )
	{
		// Ignored until IsEndAnimation is true. m_iMainProg is not touched here.
		if( IsEndAnimation() == false ) return;

		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( false );
		// The main window is played in whichever sub-window was open, then every flag is reset so
		// that only m_bMain is true.
		m_Main.PlayAnimation( true );
		if( m_bCredit == true )
		{
			m_CreditWebview.SetVisible( false );
			m_Credit.PlayAnimation( false );
		}
		else if( m_bAgreement == true )
		{
			m_AgreementWebview.SetVisible( false );
			m_Agreement.PlayAnimation( false );
		}
		else if( m_bCopyrightLicense == true )
		{
			m_CopyrightLicenseWebview.SetVisible( false );
			m_CopyrightLicense.PlayAnimation( false );
		}
		m_bMain = true;
		m_bAgreement = false;
		m_bCredit = false;
		m_bCopyrightLicense = false;

		CMonoSingleton<CCommonStatus>.Instance.SetClickActive( true );
	}
	
	// 画面移動ボタン
	public void ChangeScene( CCommonMenu a_menu ){
		// A press for the current scene is ignored only while the main window shows; with a
		// sub-window open it passes through. An ID of -1 does nothing beyond the checks.
		if( CMonoSingleton<CSceneManager>.Instance.IsSameScene( a_menu.m_SceneID ) == true
		 &&	m_bMain ){
			return;
		}
		if( IsEndAnimation() == false ) return;

		if( a_menu.m_SceneID != -1 ){
			Debug.Log( "Change Scene:" + a_menu.m_SceneID );
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			// Re-enables status clicks that a sub-window may have disabled before the exit begins.
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive( true );
			m_iSceneID = a_menu.m_SceneID;
		}
	}

	// ステータス画面移動ボタン
	public void ChangeStatusScene( CCommonStatus a_status ){
		// Needs the main window showing and IsEndAnimation true; unlike ChangeScene, it does not
		// check for the current scene or an ID of -1.
		if( m_bMain == false || IsEndAnimation() == false ) return;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iSceneID = a_status.m_SceneID;
	}

	//=========================================================================
	//
	//	表示・非表示
	//
	//=========================================================================
	// アニメーション終了
	private bool IsEndAnimation() {
		bool bRet = false;

		// True only when m_Main, m_Agreement and m_Credit all report IsPlayingAnimation true; used
		// to gate TouchBackButton, ChangeScene and ChangeStatusScene.
		if( m_Main.IsPlayingAnimation() == true && m_Agreement.IsPlayingAnimation() == true && m_Credit.IsPlayingAnimation() == true )
		{
			bRet = true;
		}

		return bRet;
	}
}
