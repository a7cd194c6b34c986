/*
 * Runs the help screen. Update steps m_iMainProg through the entry animation, an idle main state,
 * the exit animation and the scene change, then reaches ePROG_MAX, which no case handles. A menu
 * button or a CHelpCreateParam page opens one of four HTML pages in the web view inside the help
 * window and swaps out the main window. m_bMain tracks which of the two windows is showing. Two
 * animation flags, each cleared by a completion callback, block clicks until both animations are
 * done.
 */
using UnityEngine;

public class CHelp : CSceneBase
{
	// ヘルプカテゴリ
	public enum ePageType
	{
		eHOWTOPLAY = 0,
		eQUESTION,
		eSSD,
		eTUTORIAL,

		eMAX,
	}

	public class CHelpCreateParam : CSceneBase.CCreateSceneParameter
	{
		/// <summary>
		/// Page to open straight away when the scene is created with this parameter.
		/// </summary>
		public CHelp.ePageType m_defaultPage;
	}
	
	// 進捗メインアップデート
	private enum ePROG_UPDATE
	{
		ePROG_START				= 0,
		ePROG_SCENE_ANIM_IN,
		ePROG_SCENE_ANIM_IN_WAIT,
		ePROG_MAIN,
		ePROG_SCENE_ANIM_OUT,
		ePROG_CHANGE_SCENE,

		ePROG_MAX,
	}

	// メイン画面アニメーション
	public CWindowBase m_Main;
	private bool m_bMainAnimationFlag;	// メイン画面アニメーション再生フラグ.
	/// <summary>
	/// Holds an ePROG_UPDATE value as an int.
	/// </summary>
	private int m_iMainProg = 0;

	// ヘルプ画面アニメーション.
	public CWindowBase m_Help;
	private bool m_bHelpAnimationFlag;	// ヘルプ画面アニメーション再生フラグ.

	private bool m_bMain = true;
	/// <summary>
	/// -1 means no scene change is pending; any other value moves ePROG_MAIN on to the exit
	/// animation.
	/// </summary>
	private int m_iSceneID = -1;	// 移行シーンID.

	// Webview
	public CWebView m_WebView;

	//-------------------------------------------------.
	//	メソッド.
	void Start()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;

		m_iMainProg = 0;
		m_iSceneID = -1;
	}

	void Update()
	{
		switch(  m_iMainProg )
		{
		// 初期化
		case (int)ePROG_UPDATE.ePROG_START:
			CHelpCreateParam helpParam = CSceneBase.m_CreateParam as CHelpCreateParam ;
			// With a create parameter, the shared UI is animated in directly and the page opens
			// without playing the main window out, skipping ePROG_SCENE_ANIM_IN.
			if( helpParam != null )
			{
				// sceneから開いていたらアニメーションのステータス操作フラグ削除中にステータスが更新されいるので生成してから動かす
				CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( true ) ;	// 共通のアニメーション.
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true ) ;	// 共通のアニメーション.
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );	// 共通のアニメーション.
				
				ChangeCategory( helpParam.m_defaultPage, false );
				m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT;	// アニメーション待機
			}
			else
			{
				m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN;	// アニメーション開始
			}
			break ;
		// シーンアニメション開始
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN:
			//主要パーツアニメーション
			PlaySceneAnim( true );

			m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT;	// アニメーション待機
			break ;
		// シーンアニメーション待機
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT:
			//主要パーツアニメーション
			if( IsPlaySceneAnim() == true )
			{
				// シーンアニメーション終了
		        m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;
				
				// タッチバーを常時クリック無効化.
				CMonoSingleton<CControlMask>.Instance.SetActive( false ) ;
			}
			break ;
		case (int) ePROG_UPDATE.ePROG_MAIN:
			// While a help page is shown, the status characters are kept in their wait animation.
			if( m_bMain == false )
			{
				CMonoSingleton<CPlayerStatus>.Instance.PlayWaitAnim();
				CMonoSingleton<CIdolStatus>.Instance.PlayWaitAnim();
			}

			if( m_iSceneID != -1 )
			{
				// シーン変更.
				m_iMainProg = ( int )ePROG_UPDATE.ePROG_SCENE_ANIM_OUT ;
			}

			break ;
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_OUT:	// シーンアニメーション開始.
			PlaySceneAnim( false ) ;	// 共通のアニメーション.
			m_iMainProg = ( int )ePROG_UPDATE.ePROG_CHANGE_SCENE ;
			break;
		case (int)ePROG_UPDATE.ePROG_CHANGE_SCENE:	// シーン移行.
			// Unlike the data-transfer screen, this wait checks only the shared UI parts and not
			// the window flags.
			if( IsPlaySceneAnim() == true )
			{
				bool bStatusRequired = false ;
				CSceneBase.CCreateSceneParameter cparam = null ;

				// Same mapping as in CDataChange, but scenes 15 and 8 get back scene 13.
				switch( m_iSceneID )
				{
				case 15:
					cparam = new CProfile.CProfileCreateParam() ;
					(cparam as CProfile.CProfileCreateParam).m_iBackSceneID = 13 ;
					break;

				case 8:
					cparam = new CIdolSelect.CIdolSelectCreateParam() ;
					(cparam as CIdolSelect.CIdolSelectCreateParam).m_iBackSceneID = 13 ;
					break;

				case 28:
					bStatusRequired = true ;
					break ;
				}

				CMonoSingleton<CSceneManager>.Instance.ChangeScene
				(
					m_iSceneID
				,	cparam
				,	bStatusRequired
				, 0.2f
				) ;

				// ePROG_MAX has no case, so Update does nothing after the scene change is
				// requested.
				m_iMainProg = ( int )ePROG_UPDATE.ePROG_MAX ;
			}
			break;

		}

	}

	// シーンアニメーション
	private void PlaySceneAnim( bool a_bIn )
	{
		if( a_bIn == true )
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn ) ;	// 共通のアニメーション.
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn ) ;	// 共通のアニメーション.
		}

		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( a_bIn );	// 共通のアニメーション.

		// Animates whichever window is active, so playing out also hides the help page and the web
		// view if one is open.
		if( m_bMain == true )
		{
			PlayMainAnimation( a_bIn ) ;
		}
		else
		{
			PlayHelpAnimation( a_bIn ) ;
			m_WebView.SetVisible( a_bIn );
		}
		// After an exit animation, m_bMain is left false.
		m_bMain = a_bIn ;
	}

	// アニメーションフラグチェック
	private bool IsPlaySceneAnim()
	{
		if( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false )
		{
			return false;
		}
		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			return false;
		}
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false )
		{
			return false;
		}
		
		return true;
	}

	//------------------.
	// メニューボタン

	// メニューボタン.
	public void	OnClickMenu( GameObject a_Obj )
	{
		// Ignored while a scene change is pending, while a help page is open, or while a window is
		// animating.
		if( m_iSceneID != -1 ||
			m_bMain == false ||
			IsEndAnimation() == false )
		{
			return ;
		}
		// Unknown button names fall back to the how-to-play page.
		ePageType page = ePageType.eHOWTOPLAY;

		switch( a_Obj.name )
		{
		case "HowToPlay":
			page = ePageType.eHOWTOPLAY;
			break ;
		case "Question":
			page = ePageType.eQUESTION;
			break ;
		case "SSD":
			page = ePageType.eSSD;
			break ;
		case "Tutorial":
			page = ePageType.eTUTORIAL;
			break ;
		}
		ChangeCategory( page );
	}
	
	// ヘルプのカテゴリー切替
	private void	ChangeCategory( ePageType a_type, bool a_bMainOut = true )
	{
		// URL選択.
		string url = string.Empty;
		// Paths are relative and passed as they are to LoadUrl; a type that matches no case leaves
		// the URL empty.
		switch( a_type )
		{
		case ePageType.eHOWTOPLAY:
			url = "help/help1/help.html";
			break;

		case ePageType.eQUESTION:
			url = "help/help2/help.html";
			break;

		case ePageType.eSSD:
			url = "help/help3/help.html";
			break;

		case ePageType.eTUTORIAL:
			url = "help/help4/help.html";
			break;
		}

		// アニメーション.
		if( a_bMainOut == true )
		{
			PlayMainAnimation( false );
		}
		m_WebView.LoadUrl( url );
		// The web view is shown only after the help window finishes opening.
		PlayHelpAnimation(	true
						,	() =>
							{
								m_WebView.SetVisible( true );
							}
	);
		m_bMain = false ;
		// Status bar clicks stay off while a page is shown, and TouchBackButton turns them back
		// on.
		CMonoSingleton<CCommonStatus>.Instance.SetClickActive( false );
	}
	
	// バックボタン.
	public void	TouchBackButton( CBackButtonView a_Back )
	{
		// 通信中またはアニメーション再生中は実行不可能.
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
			m_iSceneID = 2;
		}
		else
		{
			// メインに戻る.
			PlayMainAnimation( true );
			PlayHelpAnimation( false );
			m_WebView.SetVisible( false );
			m_bMain = true ;
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive( true );
		}
	}
	
	// Menu関連.
	public void ChangeScene( CCommonMenu a_menu )
	{
		if( IsEndAnimation() == false )
		{
			return;
		}
		
		// タッチバーを常時クリック有効化(Update()でのboolフラグ判定通していない).
		CMonoSingleton<CControlMask>.Instance.SetActive( true ) ;
		
		m_iSceneID = a_menu.m_SceneID ;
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

		m_iSceneID = a_status.m_SceneID ;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}

	private void	PlayMainAnimation( bool a_bIn )
	{
		// Unlike CDataChange, this does not check the current display state, so the flag is always
		// raised and is cleared only by the callback.
		m_bMainAnimationFlag = true;
		m_Main.PlayAnimation( a_bIn, () => { m_bMainAnimationFlag = false; } );
	}
	
	private delegate void playHelpAnimationEndFunc();
	private void	PlayHelpAnimation( bool a_bIn, playHelpAnimationEndFunc a_func = null )
	{
		m_bHelpAnimationFlag = true;
		m_Help.PlayAnimation(	a_bIn
							,	() =>
								{
									if( a_func != null )
									{
										a_func();
									}
									m_bHelpAnimationFlag = false;
								}
		);
	}
	// アニメーション中.
	private bool	IsEndAnimation()
	{
		// True only when neither window is animating.
		bool	animation = false;
		if( m_bMainAnimationFlag == false &&
			m_bHelpAnimationFlag == false )
		{
			animation = true;
		}
		return	animation;
	}
}
