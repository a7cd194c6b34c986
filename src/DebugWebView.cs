/*
 * Debug screen that opens a web view from one of two buttons: one loads a server page and the
 * other a local HTML file. The view is hidden again on an error or a close event. SetActive keeps
 * the view and the buttons exclusive, so both buttons are hidden while the view shows.
 */
using UnityEngine;

public class DebugWebView : MonoBehaviour {

	[SerializeField]
	private CWebView	m_WebView			= null;
	[SerializeField]
	private GameObject	m_ButtonServer		= null;
	[SerializeField]
	private GameObject	m_ButtonClient		= null;
	
	// Update is called once per frame
	void Update () {
	
		// エラーが起きたら、webViewを非表示
		if( m_WebView.IsError() )
		{
			// Checked every frame, so an error hides the view and brings the two buttons back.
			Debug.LogError( "Web View Error!!:" + m_WebView.GetErrorCode() );
			SetActive( false );
		}
	}
	
	/**
	 * button press event
	 */
	public void ClickEventServer() {
		
		// url作成
		string a_url = string.Empty;
		
		a_url += "php/ranking/?template=index";
		a_url += "&usr_player_id=100000001";
		
		// シーンの変更でロード完了を確認できないので、自分で非表示を行わない
		m_WebView.m_IsFixedHTML = false;
		m_WebView.m_IsServerHTML = true;
		m_WebView.LoadUrl( a_url );
		
		// webViewを表示
		SetActive( true );
	}
	
	public void ClickEventClient() {
		string a_url = string.Empty;
		
		a_url += "Ranking/index.html";
		
		m_WebView.m_IsFixedHTML = true;
		m_WebView.m_IsServerHTML = false;
		
		m_WebView.LoadUrl( a_url );
		
		SetActive( true );
	}
	
	/**
	 * close event
	 */
	public void WebViewClose( CWebView a_webview ) {
		Debug.LogWarning( "WebViewClose" );
		SetActive( false );
	}
	
	private void SetActive( bool a_active ) {
		m_WebView.SetVisible( a_active );
		m_ButtonServer.SetActive( !a_active );
		m_ButtonClient.SetActive( !a_active );
	}
}
