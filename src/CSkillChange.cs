/*
 * Handles the skill-change window: tapping a skill icon opens a yes/no popup, and Update then
 * steps PopupUpdate through a small state machine held in m_iSubProg. Confirming sends the skill
 * change through the main scene's network component and shows a completion popup. It then
 * refreshes the idol status and returns to the idol view through TouchBackButton.
 */
using UnityEngine;

public class CSkillChange : CWindowBase
{
	[SerializeField] private CCostumeIdolStatusMain m_CosIdolStatusMain;
	[SerializeField] private UILabel m_NowSkillNameLabel;
	[SerializeField] private UILabel m_NowSkillInfoLabel;
	[SerializeField] private CSkillIcon m_Icon;
	[SerializeField] private GameObject m_IconRoot;
	[SerializeField] private CPopup m_Popup;

	private bool m_PopupCheck = false;
	private int m_iSubProg = 0;
	string m_sSelectIdolSkillID;

	// Use this for initialization
	void Start () 
	{
	}
	
	public void SetNow () 
	{

	}

	public void OnSkillClick( GameObject a_Obj )
	{
		// The tapped icon (named by its idol skill id) is asked about in the popup that PopupUpdate reads.
		m_sSelectIdolSkillID = a_Obj.name;
		m_Popup.Create( string.Empty, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
		m_Popup.PlayViewAnimation( true );
		m_iSubProg = 0;
		m_PopupCheck = true;
	}

	void Update()
	{
		if ( m_PopupCheck == true )
		{
			PopupUpdate();
		}
	}

	void PopupUpdate()
	{
		switch ( m_iSubProg )
		{
		case 0:
			CPopup.ePOPUP_BUTTON_RET ButtonRet = m_Popup.GetPushButton();
			// INIT means no button has been pressed yet. The popup closes on any other result, but
			// only OK moves on and only NO stops polling.
			if ( ButtonRet != CPopup.ePOPUP_BUTTON_RET.INIT )
			{
				if ( ButtonRet == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
				{
					CAsGetMyCharacter IdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					//通信して、スキルを入れ替える
					m_CosIdolStatusMain.GetComponent<CCostumeIdolStatusNetwork>().SetSkillChangeArg( IdolParam.usr_character_id, m_sSelectIdolSkillID );
					// The arguments are set before Request, which ignores calls while another
					// request is pending.
					m_CosIdolStatusMain.GetComponent<CCostumeIdolStatusNetwork>().Request( (int)CCostumeIdolStatusNetwork.eREQUEST_TYPE.eREQUEST_SKILL_CHANGE );
					m_iSubProg++;
				}
				else if ( ButtonRet == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
				{
					m_PopupCheck = false;
				}
				m_Popup.PlayViewAnimation( false );
			}
			break;
		case 1:
			// Waits for both the popup animation check and the end of the network request, then
			// reuses the same popup as an OK-only notice.
			if ( m_Popup.IsPlayingAnimation() == true && m_CosIdolStatusMain.GetComponent<CCostumeIdolStatusNetwork>().isRequest() == false )
			{
				m_Popup.Create ( "スキルを変更しました！", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				m_Popup.PlayViewAnimation( true );
				m_iSubProg ++;
			}
			break;
		case 2:
			if ( m_Popup.IsPlayingAnimation() == true )
			{
				CPopup.ePOPUP_BUTTON_RET ButtonRet_ = m_Popup.GetPushButton();
				if ( ButtonRet_ == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
				{
					m_iSubProg ++;
					m_Popup.PlayViewAnimation( false );
				}
			}
			break;
		case 3:
			if ( m_Popup.IsPlayingAnimation() == true )
			{
				m_iSubProg = 0;
				m_PopupCheck = false;
				m_CosIdolStatusMain.SetupIdolStatus();
				// m_SceneID still points at the skill view here, so TouchBackButton switches back
				// to the idol view rather than leaving the scene.
				m_CosIdolStatusMain.TouchBackButton();
			}
			break;
		}
	}

	public void PlayAnimation( bool a_bInAnim, bool a_bAthor )
	{
		PlayAnimation( a_bInAnim );
		
		// When a_bAthor is true, the shared status panel and the look cursor's whole animation
		// also move in or out with this window.
		if( a_bInAnim == true )
		{
			if( a_bAthor == true )
			{
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
				m_CosIdolStatusMain.m_LookCursor.PlayAllAnim( true );
			}
		}
		else
		{
			if( a_bAthor == true )
			{
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(false);
				m_CosIdolStatusMain.m_LookCursor.PlayAllAnim( false );
			}
		}
	}
}
