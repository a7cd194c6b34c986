/*
 * Records which support menu button was pressed in m_buttonID. Any PlayAnimation call, in or out,
 * resets it to eMAIN, which means no press is pending.
 */
using UnityEngine;

//*****************************************************************************
//* @file   CSupport.cs
//* @brief	ヘルプ
//*****************************************************************************
public class CSupport : CWindowBase
{
	public eBUTTON_ID m_buttonID;

	//**************************************************
	//!< @brief ボタン
	//**************************************************
	public void OnClickHelp()
	{
		m_buttonID = eBUTTON_ID.eHELP;
	}
	public void OnClickFAQ()
	{
		m_buttonID = eBUTTON_ID.eFAQ;
	}
	public void OnClickContact()
	{
		m_buttonID = eBUTTON_ID.eCONTACT;
	}

	public override void PlayAnimation(bool a_bIn)
	{
		base.PlayAnimation (a_bIn);

		// The reset runs after the base animation, so the help and FAQ branches in
		// CSupportMain.ProcMainScene fire only once.
		m_buttonID = eBUTTON_ID.eMAIN;
	}

	//**************************************************
	//!< @brief 押したボタン
	//**************************************************
	public enum eBUTTON_ID
	{
		/// <summary>
		/// eMAIN is 0, so the field's default value also means no press.
		/// </summary>
		eMAIN,
		eHELP,
		eFAQ,
		eCONTACT,
	};

}
