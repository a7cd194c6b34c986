/*
 * Shows the attached debug console if present. A scene-change event hides the web view and
 * switches to its target scene; a close event only logs.
 */
using UnityEngine;

public class WebViewTestSceneMain : MonoBehaviour
{
	void Start()
	{
		DebugConsole console = gameObject.GetComponent<DebugConsole>();
		if( console != null )
		{
			console.Show();
		}
	}

	public void SceneChangeEvent( CWebView a_webview )
	{
		a_webview.SetVisible( false );

		CMonoSingleton<CSceneManager>.Instance.ChangeScene( a_webview.m_ToSceneNo );

		Debug.Log( "Scene Change " + a_webview.m_ToSceneNo ); 
	}

	public void CloseWebViewEvent( CWebView a_webview )
	{
		Debug.Log( "Close Webview" );
	}
}
