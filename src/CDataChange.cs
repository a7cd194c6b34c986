/*
 * Runs the data-transfer screen as a per-frame state machine. Update steps m_Progress through the
 * entry animation, an idle eUPDATE state, popups, password issuing, the procedure view and the
 * scene change, while m_iSubProgress counts the steps inside one state. Click handlers only set
 * fields such as m_Progress, m_iNextSceneID and m_bMain, and Update then acts on them. Password
 * issuing goes through the CDataChangeNetwork component on the same object, and Update does
 * nothing while that component reports a pending request. Each of the three windows raises its own
 * flag while it animates, and IsEndAnimation blocks back and menu input until all three flags are
 * clear.
 */
using System;

using UnityEngine;

public class CDataChange : CSceneBase
{
	//-------------------------------------------------.
	//	定数定義.
	private enum ePROG
	{
		eINIT	= 0
	,	eSTART_NETWORK
	,	eSTART
	,	eSTART_WAIT
	,	eUPDATE
	,	eCHANGE_SCENE
	,	ePOPUP
	,	ePASS_CREATE
	,	ePROCESS

	,	eMAX
	} ;

	private enum eDIALOG_TYPE
	{
		eCREATE_PASS					// 引越しパスワード作成.
	,	eCREATE_PASS_FAILURE			// 引越しパスワード作成失敗.

	,	eMAX
	} ;

	/// <summary>
	/// kDIALOG_TEXT is indexed by (int)eDIALOG_TYPE, so its two entries must stay in the enum's
	/// order; the failure text is passed to string.Format with one argument.
	/// </summary>
	[Multiline]
	public	string[]	kDIALOG_TEXT = new string[2] ;		// メッセージの入力がしやすいように.

	/// <summary>
	/// Popup kinds follow the same eDIALOG_TYPE order: the create prompt gets yes/no buttons and
	/// the failure notice gets a single OK.
	/// </summary>
	private	CPopup.ePOPUP_TYPE[]	kDIALOG_TYPE =
	{
		CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO	// 確認.
	,	CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK	// エラー.
	} ;

	/// <summary>
	/// Format string for the password warning label; {0} receives the expiry text built in
	/// FuncPassCreate.
	/// </summary>
	private const string	kPASSWARD_WARN	= "・パスワードの有効期限は{0}\n　(パスワードの発行日時から二週間後)までです。\n　このパスワードでデータ移行をした場合、24時間、\n　新たなパスワードを使ったデータ移行は行えません。" ;

	//-------------------------------------------------.
	//	プロパティ.

	//----------.
	//	進行ステータス.
	private ePROG	m_Progress = ePROG.eINIT ;
	/// <summary>
	/// Step counter inside the current m_Progress state; Update sets it to 0 whenever m_Progress
	/// changes during its own run.
	/// </summary>
	private int		m_iSubProgress = 0 ;
	/// <summary>
	/// True while the main window is the active view; TouchBackButton reads it to choose between
	/// leaving the scene and returning to the main window.
	/// </summary>
	private bool	m_bMain = true ;
	/// <summary>
	/// Scene to move to, or -1 for none; setting it while in eUPDATE starts the exit animations on
	/// the next frame.
	/// </summary>
	private int		m_iNextSceneID = -1 ;
	/// <summary>
	/// Dialog currently open, read by FuncPopup when OK is pressed; eMAX means no dialog has been
	/// started.
	/// </summary>
	private eDIALOG_TYPE	m_DialogType = eDIALOG_TYPE.eMAX ;

	//----------.
	//	ウインドウ制御.
	public	CWindowBaseExtension	m_Main ;
	public	CWindowBaseExtension	m_Note ;
	public	CWindowBaseExtension	m_Pass ;
	/// <summary>
	/// Each flag is true from the start of its window's animation until that animation's completion
	/// callback clears it.
	/// </summary>
	private bool	m_bMainAnimationFlag = false ;
	private bool	m_bNoteAnimationFlag = false ;
	private bool	m_bPassAnimationFlag = false ;

	//----------.
	//	その他.
	public	UILabel		m_UserID ;	// ユーザID表示.
	public	UILabel		m_UserPass ;	// パスワード表示.
	public	CPopup		m_Popup ;
	public	UILabel		m_PasswardWarning ;
	public	CWebView	m_Webview ;
	/// <summary>
	/// Added as a component on the first password copy and reused for later copies.
	/// </summary>
	private ClipboardObject m_ClipObject ;
	//-------------------------------------------------.
	//	メソッド.
	void Start()
	{
		// 初期化.
		m_bMain						= true ;
		m_Progress					= ePROG.eINIT ;
		m_iSubProgress				= 0 ;
		m_iNextSceneID				= -1 ;
		m_DialogType				= eDIALOG_TYPE.eMAX ;

		// The control mask is set active here and set inactive again in eSTART_WAIT once the entry
		// animations report done.
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;
	}

	void Update()
	{
		// ネットワークリクエスト中は動かさない.
		if( GetComponent<CDataChangeNetwork>().isRequest() == true )
		{
			return ;
		}

		// Kept so that the sub-step counter can be reset at the end if any case changed the state.
		ePROG	current_progress	= m_Progress ;

		switch( m_Progress )
		{
		case ePROG.eINIT:			// 初期化中.
			m_Progress++ ;
			break ;

		case ePROG.eSTART_NETWORK:	// ネットワーク取得開始.
			if( FuncStartNetwork() == true )
			{
				m_Progress++ ;
			}
			break ;

		case ePROG.eSTART:			// UIアニメーション開始.
			PlaySceneAnim( true ) ;	// 共通のアニメーション.
			PlayMainAnimation( true ) ;
			m_Progress++ ;
			break ;

		case ePROG.eSTART_WAIT:		// UIアニメーション終了.
			if( IsPlaySceneAnim() == true )
			{
				// タッチバーを常時クリック無効化.
				CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;
				m_Progress++ ;
			}
			break ;

		case ePROG.eUPDATE:			// 処理中.
			// A back or menu handler has requested a scene: the web view is hidden and every
			// window is played out before the switch.
			if( m_iNextSceneID != -1 )
			{
				m_Webview.SetVisible( false ) ;
				PlaySceneAnim( false ) ;	// 共通のアニメーション.
				PlayMainAnimation( false ) ;
				PlayNoteAnimation( false ) ;
				PlayPassAnimation( false ) ;
				m_Progress++ ;
			}
			break ;

		case ePROG.eCHANGE_SCENE:	// シーン移動.
	        // IsPlaySceneAnim also requires IsEndAnimation, so this waits for the window
	        // animations as well as the shared UI.
	        if( IsPlaySceneAnim() == true )
	        {
				CSceneBase.CCreateSceneParameter cparam = null ;
				// ステータス.
				bool bStatusRequired = false ;

				// Only scenes 15 and 8 get a create parameter, both with back scene 18; scene 28
				// passes true for the status flag; any other ID passes null and false.
				switch( m_iNextSceneID )
				{
				case 15:
					cparam = new CProfile.CProfileCreateParam() ;
					(cparam as CProfile.CProfileCreateParam).m_iBackSceneID = 18 ;
					break ;

				case 8:
					cparam = new CIdolSelect.CIdolSelectCreateParam() ;
					(cparam as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = 18 ;
					break ;

				case 28:
					bStatusRequired = true ;
					break ;
				}

				CMonoSingleton<CSceneManager>.Instance.ChangeScene
				(
					m_iNextSceneID
				,	cparam
				,	bStatusRequired
				, 0.2f
				) ;
				// Clearing the ID and returning to the idle state keeps the same change from being
				// requested again.
				m_iNextSceneID = -1 ;
				m_Progress = ePROG.eUPDATE ;
	        }
			break ;

		case ePROG.ePOPUP:				// ポップアップ表示.
			FuncPopup() ;
			break ;

		case ePROG.ePASS_CREATE:		// 引越しパスワード発行.
			if( FuncPassCreate() == true )
			{
				m_Progress = ePROG.eUPDATE ;
			}
			break ;

		case ePROG.ePROCESS:		// 引継を実施中.
			ProcessProc() ;
			break ;
		}

		// StartDialog and OnClickMenu change m_Progress outside Update, so they rely on the
		// counter already being 0 in eUPDATE; this holds because every path into eUPDATE runs
		// through this reset.
		if( current_progress != m_Progress )
		{
			m_iSubProgress = 0 ;
		}
	}
	// 引継進行.
	void ProcessProc()
	{
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();

		switch( m_iSubProgress )
		{
		// Step 0 waits for the note window's animation started by OnClickMenu; step 1 then idles
		// until TouchBackButton sets m_bMain back to true.
		case 0:// Noteが落ち着くまで待つ.
			if( m_bNoteAnimationFlag == false )
			{
				m_iSubProgress++ ;
			}
			break ;

		case 1:// 戻るまで待つ.
			if( m_bMain == true )
			{
				// タッチバーを常時クリック無効化.
				CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;
				m_Progress = ePROG.eUPDATE ;
			}
			break ;
    	}
	}
	// ネットワークから通信取得開始.
    private bool FuncStartNetwork()
    {
		return true;
    }
	

	// ポップアップ.
	bool FuncPopup()
	{
		// Each call advances at most one step; the method returns true only on the frame when the
		// closing popup is handled.
		switch( m_iSubProgress )
		{
		case 0:	// ポップアップアニメーション待ち.
			m_iSubProgress++ ;
			break ;

		case 1:	// ポップアップ表示待ち.
			// The counter advances only once IsPlayingAnimation reports true, the same test that
			// step 3 applies after the close animation.
			if( m_Popup.IsPlayingAnimation() == false )
			{
				break ;
			}
			// タッチバーを常時クリック無効化.
			CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;
			m_iSubProgress++ ;
			break ;

		case 2:	// ボタン押下待ち.
			// Any button other than none ends the wait; the mask is set active and the close
			// animation starts before the code checks which button was pressed.
			if( m_Popup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE )
			{
				CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;
				m_Popup.PlayViewAnimation( false ) ;
				m_iSubProgress++ ;
			}
			break ;

		case 3:	// どれかのボタンを押した.
			if( m_Popup.IsPlayingAnimation() == false )
			{
				break ;
			}
			// タッチバーを常時クリック無効化.
			CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;
			m_Progress = ePROG.eUPDATE ;
			// Only OK has an effect. For the create prompt the main window is hidden and password
			// issuing starts; for the failure notice the main window is shown again. Any other
			// button just returns to eUPDATE.
			if( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				switch( m_DialogType )
				{
				case eDIALOG_TYPE.eCREATE_PASS:
					// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
					CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;
					PlayMainAnimation( false ) ;
					m_Progress = ePROG.ePASS_CREATE ;
					break ;

				case eDIALOG_TYPE.eCREATE_PASS_FAILURE:
					PlayMainAnimation( true ) ;
					break ;
				}
			}
			return true ;
    	}
		return false ;
	}

	// 引継パスワード発行.
	bool FuncPassCreate()
	{
		switch( m_iSubProgress )
		{
		case 0:	// ネットワーク通信終了待ち.
			// Step 0 spends one frame before the request is sent.
			m_iSubProgress++ ;
			break ;

		case 1:	// 引継パスワード発行.
			// After this call Update returns early until the request finishes, so step 2 first
			// runs with the response already stored.
			GetComponent<CDataChangeNetwork>().Request( ( int )CDataChangeNetwork.eREQUEST_TYPE.eREQUEST_CREATE_PASS ) ;
			m_iSubProgress++ ;
			break ;

		case 2:	// 引継パスワード発行終了待ち.
			// タッチバーを常時クリック無効化.
			CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;

			// An empty status code list counts as success; any code shows the main window again
			// instead of the password window.
			if( GetComponent<CDataChangeNetwork>().GetStatusCodes().Count == 0 )
			{
				// ウインドウ制御.
				m_UserID.text		= CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID ;
				m_UserPass.text		= CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetTransitionPassword().transition_password ;
				DateTime	transition_expire = CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetTransitionPassword().transition_expire ;
				// The expiry is written as year, month and day, each followed by the 年, 月 or 日
				// suffix, with no zero padding.
				string	expire		= transition_expire.Year + "年" + transition_expire.Month + "月" + transition_expire.Day + "日" ;
				m_PasswardWarning.text	= string.Format( kPASSWARD_WARN, expire ) ;
				PlayPassAnimation( true ) ;

				// Marking the password window as the active view makes the back button return to
				// the main window.
				m_bMain				= false ;
			}
			else
			{
				PlayMainAnimation( true ) ;
			}

			return true ;
    	}

		return false ;
	}

	// 共通アニメーション.
	private void PlaySceneAnim( bool a_bIn )
	{
		// The menu and status bars are only animated in; when leaving, only the back button is
		// animated out.
		if( a_bIn == true )
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn ) ;
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn ) ;
		}
		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( a_bIn ) ;
	}

	// 共通アニメーションは再生中.
	private bool IsPlaySceneAnim()
	{
		// Returns true only when each shared UI part reports true from IsPlayingAnimation and no
		// window flag is set; Update uses this as its signal to move on.
		if( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false )
		{
			return false ;
		}
		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			return false ;
		}
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false )
		{
			return false ;
		}
		if( IsEndAnimation() == false )
		{
			return false ;
		}

		return true ;
	}

	// メニューボタン押下位置.
	public void	OnClickMenu( GameObject a_Obj )
	{
		CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
		CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();

		// Object names other than the two handled here are ignored.
		switch( a_Obj.name )
		{
		// 引継手順.
		case "Process":
			// The web view is hidden during the note animation and shown again from that
			// animation's completion callback.
			m_Webview.SetVisible( false ) ;
			PlayNoteAnimation( true
			,	() =>
				{
					m_Webview.SetVisible( true ) ;
				} ) ;
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive( false );
			// ProcessProc takes over from here and waits for the back button before returning to
			// eUPDATE.
			m_Progress = ePROG.ePROCESS ;
			PlayMainAnimation( false ) ;
			m_bMain = false ;
			break ;

		// 引越しパスワード発行.
		case "Pass":
			StartDialog( eDIALOG_TYPE.eCREATE_PASS ) ;
			break ;
		}
	}

	// パスワードコピー.
	public void	OnClickPasswordCopy()
	{
		// Builds one labeled line holding the player ID and the current transition password.
		String txt = "ID：" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID +
					 "  パスワード：" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetTransitionPassword().transition_password;
		if( m_ClipObject == null )
		{
			m_ClipObject = gameObject.AddComponent<ClipboardObject>();
		}
		m_ClipObject.SetText( txt );
	}

	// ダイアログスタート.
	void	StartDialog( eDIALOG_TYPE a_Type )
	{
		// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;

		m_DialogType = a_Type ;
		m_Progress = ePROG.ePOPUP ;
		// m_DialogType must be set before GetDialogText and the type lookup run, because both
		// index by it.
		m_Popup.Create( GetDialogText(), kDIALOG_TYPE[ ( int )m_DialogType ] ) ;
		m_Popup.PlayViewAnimation( true ) ;
	}

	// ダイアログテキスト.
	private string	GetDialogText()
	{
		string	str = kDIALOG_TEXT[ ( int )m_DialogType ] ;
		switch( m_DialogType )
		{
		case eDIALOG_TYPE.eCREATE_PASS:	// 引越しパスワード作成.
			break ;

		case eDIALOG_TYPE.eCREATE_PASS_FAILURE:	// 引越しパスワード作成失敗.
			// Only the failure text is formatted, and its placeholder is filled with a fixed
			// literal.
			str = string.Format( str, "<日時>" ) ;
			break ;
		}
		return	str ;
	}

	// バックボタン.
	public void	TouchBackButton( CBackButtonView a_Back )
	{
		// アニメーション再生中は実行不可能.
		if( IsEndAnimation() == false )
		{
			return ;
		}

		if( m_bMain == true )
		{
			// ホームへ戻る.
			// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
			CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;

			// バックホーム処理.
			m_iNextSceneID = 2 ;
		}
		else
		{
			// メインに戻る.
			m_Webview.SetVisible( false ) ;

			// シーン移行ボタンをクリック可能化.
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive( true );

			PlayMainAnimation( true ) ;
			PlayNoteAnimation( false ) ;
			PlayPassAnimation( false ) ;
			m_bMain = true ;
		}
	}

	// Menu関連.
	public void ChangeScene( CCommonMenu a_menu )
	{
		if( IsEndAnimation() == false )
		{
			return;
		}
		// Unlike ChangeStatusScene, this also re-enables status clicks and marks the main view as
		// active before the move.
		CMonoSingleton<CCommonStatus>.Instance.SetClickActive( true );

		// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;

		m_bMain = true;
		
		m_iNextSceneID = a_menu.m_SceneID ;
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		if( IsEndAnimation() == false )
		{
			return;
		}
		
		// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;

		m_iNextSceneID = a_status.m_SceneID ;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}

	private void	PlayMainAnimation( bool a_bIn )
	{
		// Returns early when the window already shows the requested state, so the flag is not
		// raised for a call that starts no animation.
		if( m_Main.IsDisp() == a_bIn )
		{
			return ;
		}
		m_bMainAnimationFlag = true ;
		m_Main.PlayAnimation( a_bIn, () => { m_bMainAnimationFlag = false ; } ) ;
	}

	private void	PlayPassAnimation( bool a_bIn )
	{
		if( m_Pass.IsDisp() == a_bIn )
		{
			return ;
		}
		m_bPassAnimationFlag = true ;
		m_Pass.PlayAnimation( a_bIn, () => { m_bPassAnimationFlag = false ; } ) ;
	}

	private delegate void	playAnimationEndFunc() ;

	/// <summary>
	/// The optional callback runs before the flag is cleared.
	/// </summary>
	private void	PlayNoteAnimation( bool a_bIn, playAnimationEndFunc a_func = null )
	{
		if( m_Note.IsDisp() == a_bIn )
		{
			return ;
		}
		m_bNoteAnimationFlag = true ;
		m_Note.PlayAnimation( a_bIn
		,	() =>
			{
				if( a_func != null )
				{
					a_func() ;
				}
				m_bNoteAnimationFlag = false ;
			} ) ;
	}
	// アニメーション中.
	private bool	IsEndAnimation()
	{
		bool	animation = false ;
		// Logs all three flags on every call.
		Debug.LogWarning( "m_bMainAnimationFlag:"	+ m_bMainAnimationFlag.ToString() +
						  " m_bNoteAnimationFlag:"	+ m_bNoteAnimationFlag.ToString() +
						  " m_bPassAnimationFlag:"	+ m_bPassAnimationFlag.ToString()
		);
		if( m_bMainAnimationFlag == false &&
			m_bNoteAnimationFlag == false &&
			m_bPassAnimationFlag == false	)
		{
			animation	= true ;
		}
		return	animation ;
	}
}
