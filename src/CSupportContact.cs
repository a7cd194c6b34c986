/*
 * Records the pressed contact button: privacy, mail or cancel. Any PlayAnimation call resets it to
 * eMAIN, so opening or closing the window clears a stale press.
 */
using UnityEngine;

public class CSupportContact : CWindowBase 
{

	public eBUTTON_ID m_buttonID;
	
	//*****************************************************************************
	//* ボタン
	//*****************************************************************************
	public void OnClickPrivacy()
	{
		m_buttonID = eBUTTON_ID.ePRIVACY;
	}
	public void OnClickMail()
	{
		m_buttonID = eBUTTON_ID.eMAIL;
	}
	public void OnClickCancel()
	{
		m_buttonID = eBUTTON_ID.eCANCEL;
	}
	
	public override void PlayAnimation(bool a_bIn)
	{
		base.PlayAnimation (a_bIn);
		
		// CSupportMain.ProcContactScene reads this value every frame and relies on the reset.
		m_buttonID = eBUTTON_ID.eMAIN;
	}

	//**************************************************
	//!< @brief ボタンを押したやつ
	//**************************************************
	public enum eBUTTON_ID
	{
		eMAIN = 0,
		ePRIVACY,
		eMAIL,
		eCANCEL,
	};
}
