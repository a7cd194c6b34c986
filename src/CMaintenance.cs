/*
 * Shows a server-maintenance OK popup on demand: PlayMaintenance shows or hides it and sets what
 * IsPlayMaintenance reports, while tapping OK only hides the popup.
 */
using UnityEngine;

public class CMaintenance : MonoBehaviour 
{
	[SerializeField]
	private CPopup m_Popup;

	bool m_bEnd = true;

	void Start () 
	{
		m_bEnd = true;

		m_Popup.Create("サーバメンテナンス中です。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
	}
    
	void Update () 
	{
		if(m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
		{
			m_Popup.PlayViewAnimation(false);
		}
	}

	public void PlayMaintenance(bool a_bMaintenance)
	{
		m_bEnd = !a_bMaintenance; 

		m_Popup.PlayViewAnimation(a_bMaintenance);
	}

	public bool IsPlayMaintenance()
	{
		return !m_bEnd;
	}
}
