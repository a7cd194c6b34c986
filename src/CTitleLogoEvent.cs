/*
 * Forwards a title call from this component to its assigned CTitle.
 */
using UnityEngine;

public class CTitleLogoEvent : MonoBehaviour
{
	public CTitle m_Title;

	public void TitleCall ()
	{
	    m_Title.TitleCall();
	}
}
