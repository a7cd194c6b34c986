/*
 * Shows an information panel that holds a web view and has in and out animations. Opening plays
 * "InfoWinIn". LateUpdate then waits for the animator to reach "InfoWinInWait" while the web view
 * is hidden, and only then loads m_URL and shows the page. Closing hides the web view before
 * playing "InfoWinOut".
 */
using UnityEngine;

public class CInfoWindow : MonoBehaviour {

	public string		m_URL;
	public bool			m_isFixedURL;
	Animator			m_Anim = null;

	[SerializeField]
	CWebView			m_WebView = null;

	[HideInInspector]
	public bool			m_bVisible{ get; private set; }

	// Use this for initialization
	void Start () 
	{
		m_bVisible = false;
		m_Anim = GetComponent<Animator>();
		m_WebView.SetVisible( false );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void LateUpdate ()
	{
		// The web view's own visibility acts as the guard, so the URL is loaded once per opening
		// rather than every frame spent in the wait state.
		if( !m_WebView.GetVisible() )
		{
			if( m_Anim.GetCurrentAnimatorStateInfo(0).IsName("InfoWinInWait") == true )
			{
				m_WebView.m_IsFixedHTML = m_isFixedURL;
				m_WebView.LoadUrl( m_URL );
				m_WebView.SetVisible( true );
			}
		}
	}
	
	//アニメーションを再生
	public void PlayViewAnimation( bool a_bIn )
	{
		// m_Anim is assigned in Start, so calls made before Start has run do nothing.
		if(null==m_Anim)
		{
			return;
		}

		if( a_bIn )
		{
			m_Anim.Play( "InfoWinIn" );
			m_bVisible = true;
		}else{
			m_WebView.SetVisible( false );
			m_Anim.Play( "InfoWinOut" );
			m_bVisible = false;
		}
	}

	//アニメーション中かどうか
	public bool IsPlayingAnimation()
	{
		// Returns true once normalizedTime on layer 0 reaches 1.0, meaning the current state has
		// played through at least once; it returns false while the state is still in its first
		// pass.
		bool ret = false;

		// アニメーション再生がおわったら
		if( m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f )
		{
			ret = true;
		}
		return( ret );
	}

	public void OnCrossButtonClick()
	{
		PlayViewAnimation( false );
	}
}
