/*
 * Shows a gacha lineup page in a web view with in and out animations. Call SetLineupID before
 * PlayAnimation(true), because the ID is appended to the URL at that moment; for example, 12 loads
 * "php/gacha/?template=index&id=12". Update shows the web view later, once the animation is
 * playing; hiding happens at once on the way out.
 */
using UnityEngine;

public class CLineup : CWindowBase
{
	public CWebView m_Webview;
	public UILabel m_TitleLabel;

	private string m_LineupUrl = "php/gacha/?template=index&id=";

	private bool m_bInTrigger;
	private int m_LineupID;

	[SerializeField]
	private GameObject m_blackFilter;

	public override void PlayAnimation( bool a_bIn )
	{
		if ( m_Animator == null )
		{
			return;
		}

		if ( a_bIn )
		{
			m_Animator.Play( "VerticalIn", 0, 0f );
			m_blackFilter.SetActive( true );
		}
		else
		{
			m_Animator.Play( "VerticalOut", 0, 0f );
			m_blackFilter.SetActive( false);
		}

		// Clearing this flag makes the next Update skip the visibility check, so the check waits
		// at least one frame after Play.
		m_bUpdateTrigger = false;
		m_bInTrigger = a_bIn;

		if ( !a_bIn )
		{
			m_Webview.SetVisible( false );
		}
		else
		{
			m_Webview.m_IsServerHTML = true;
			m_Webview.LoadUrl( m_LineupUrl + m_LineupID.ToString() );
		}
	}

	public void SetLineupID( int a_iID )
	{
		m_LineupID = a_iID;
	}

	public void SetTitleString( string a_title )
	{
		m_TitleLabel.text = a_title;
	}

	void Update()
	{
		if ( m_bInTrigger && m_bUpdateTrigger )
		{
			if ( IsPlayingAnimation() )
			{
				m_Webview.SetVisible( true );
				m_bInTrigger = false;
			}
		}

		m_bUpdateTrigger = true;
	}
}
