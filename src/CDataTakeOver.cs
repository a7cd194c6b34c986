/*
 * Collects a user ID and a password through the mobile keyboard and shows them in two labels. Each
 * input handler opens the keyboard, sets m_iProgress to 1 and remembers which field is being
 * edited. Update polls until the keyboard ends, copies its text into that field and returns to
 * idle.
 */
using UnityEngine;

using P31RestKit;

public class CDataTakeOver : CWindowBase
{
	public CMobileKeyboard m_Keyboard;

	[SerializeField]
	private UILabel m_LabelUserID;
	[SerializeField]
	private UILabel m_LabelPass;

	public string m_sUserID = string.Empty;
	public string m_sPass = string.Empty;

	int m_iProgress = 0;

	enum eINPUT_TYPE
	{
		eID = 0,

		ePASS,
	}

	eINPUT_TYPE m_eType;

	public void OnIDInputClick()
	{
		m_Keyboard.SetParamSecure(false);

		m_Keyboard.Create(9, m_sUserID, false, TouchScreenKeyboardType.Default);

		m_iProgress = 1;

		m_eType = eINPUT_TYPE.eID;
	}

	public void OnPassInputClick()
	{
		m_Keyboard.SetParamSecure(true);

		m_Keyboard.Create(10, m_sPass, false, TouchScreenKeyboardType.Default);

		m_iProgress = 1;

		m_eType = eINPUT_TYPE.ePASS;
	}

	void Update()
	{
		switch(m_iProgress)
		{
			case 0:

				break;
			case 1:
				
				if(m_Keyboard.isEnd() == true)
				{
					if(m_eType == eINPUT_TYPE.eID)
					{
						m_sUserID = m_Keyboard.m_InputStr;

						m_LabelUserID.text = m_sUserID;
					}
					else if(m_eType == eINPUT_TYPE.ePASS)
					{
						m_sPass = m_Keyboard.m_InputStr;
						m_LabelPass.text = string.Empty;
						// The password label shows one asterisk per character, e.g. a
						// five-character password becomes "*****".
						for (int i = 0; i < m_sPass.Length; ++i)
						{
							m_LabelPass.text += "*";
						}
					}

					m_iProgress = 0;
				}
				break;
		}
	}
}
