/*
 * Shows the ranking page in a web view once fades and any notice window are out of the way, and
 * leaves the scene when the web view reports a close or a scene change. Start makes sure
 * m_CreateParam is a CRankingMainCreateParam, which the casts in Update rely on. Update moves from
 * eINIT to eSETUP to eMAX, and has nothing left to do once it reaches eMAX.
 */
using UnityEngine;

public class CRankingMain : CSceneBase 
{
	private enum	eSTATE
	{
		eINIT = 0,
		eSETUP,
		eMAX
	}

	public class CRankingMainCreateParam : CCreateSceneParameter
	{
		public bool		m_bFade;

		public CRankingMainCreateParam()
		{
			m_bFade = false;
		}
	}

	[SerializeField]
	CWebView			m_WebView = null;
	
	int					m_State = (int)eSTATE.eINIT;
	
	void		Start ()
	{
		if( CSceneBase.m_CreateParam is CRankingMainCreateParam == false )
		{
			CSceneBase.m_CreateParam = new CRankingMainCreateParam();
		}

		CMonoSingleton<CFadeManager>.Instance.SetColor( 0, 0, 0 );
		CMonoSingleton<CFadeManager>.Instance.FadeOut( 1.0f );

		return;
	}
	
	void	Update ()
	{	
		switch( m_State )
		{
		case (int)eSTATE.eINIT:
			// Runs for one frame only. With m_bFade set, the black fade from Start is replaced by
			// a 0.3 second white fade.
			if( ((CRankingMainCreateParam)(CSceneBase.m_CreateParam)).m_bFade )
			{
				CMonoSingleton<CFadeManager>.Instance.SetColor( 255, 255, 255 );
				CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.3f );
			}
			++m_State;
			
			break;
		case (int)eSTATE.eSETUP:
			if( ((CRankingMainCreateParam)(CSceneBase.m_CreateParam)).m_bFade )
			{
				// Stays in eSETUP until the fade ends, then sets the fade color back to black.
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() == true )
				{	break;	}
				CMonoSingleton<CFadeManager>.Instance.SetColor( 0, 0, 0 );
			}
			
			//通知説明中はwebview開かない

			if( CMonoSingleton<CNoticeWindowManager>.Instance.m_bVisible == true )
			{
				// Retried every frame, so the page opens on the first frame after the notice
				// window closes.
				break;
			}
			
			string url = "php/ranking/?template=index";	// ここから始める

			url += "&usr_player_id=";
			// For example, player ID 123 gives "php/ranking/?template=index&usr_player_id=123".
			url += CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
			
			m_WebView.LoadUrl( url );
			m_WebView.SetVisible( true );
			
			++m_State;
			break;
		}
	}


	public void WebViewClose( CWebView a_webview )
	{
		Debug.LogWarning( "WebViewClose" );
		m_WebView.SetVisible( false );

		CCreateSceneParameter next_scene_param = null;

		CMonoSingleton<CSceneManager>.Instance.ChangeScene( (int)eSceneName.SCENE_HOME, next_scene_param ); 

	}

	public void WebViewSceneChange( CWebView a_webview )
	{
		Debug.LogWarning( "WebViewSceneChange" );
		m_WebView.SetVisible( false );

		CCreateSceneParameter next_scene_param = null;

		// フェード演出してからシーン遷移

		CMonoSingleton<CFadeManager>.Instance.SetColor( 255, 255, 255 );
		// Unlike WebViewClose, the target scene comes from the web view, and the change runs with
		// a white fade.
		CMonoSingleton<CSceneManager>.Instance.ChangeScene( a_webview.m_ToSceneNo, next_scene_param, true, 0.3f, 0, null ); 
	}

}
