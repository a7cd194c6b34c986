/*
 * Sends this scene's two server requests, the wear-list fetch at scene start and the skill change,
 * through the shared network manager, and tracks the active request in the base class's list and
 * flag. Request ignores calls while a request is pending, and SetSkillChangeArg must fill in the
 * skill request's arguments before that request is sent.
 */
using UnityEngine;

public class CCostumeIdolStatusNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_SCENESTART,
		eREQUEST_SKILL_CHANGE,
	}
	
	CAsGetWearListRequest m_ReqGetWearList = new CAsGetWearListRequest();
	CSetSkillRequest m_ReqSetSkill = new CSetSkillRequest();

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void Update () 
	{
		base.Update();
	}

	public override void Request( int a_iType )
	{
		if ( m_bRequest )
		{
			return;
		}

		switch ( (eREQUEST_TYPE)a_iType )
		{
		case eREQUEST_TYPE.eREQUEST_SCENESTART:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetWearList, 2 );
			m_Request.Add(m_ReqGetWearList);
			break;
		case eREQUEST_TYPE.eREQUEST_SKILL_CHANGE:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSetSkill, 2 );
			m_Request.Add(m_ReqSetSkill);
			break;
		}
		m_bRequest = true;
	}

	public void SetSkillChangeArg( string a_sIdolID, string a_sSkillID )
	{
		m_ReqSetSkill.SetArg( a_sIdolID, a_sSkillID );
	}
}
