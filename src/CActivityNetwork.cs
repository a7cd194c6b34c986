/*
 * Sends the event-list request for the activity scene and flags it as in flight, so
 * CActivityMain's isRequest polling waits for it.
 */
using UnityEngine;

/// <summary>
/// アクティビティ入室処理
/// </summary>
public class CActivityNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_EVENT_LIST,
	}
	
	CGetEventListRequest m_GetEventListRequest = new CGetEventListRequest();

	void Start ()
	{
	}
	
	void Update ()
	{
		base.Update();
	}
	
	public override void Request(int a_iType)
	{
		// Repeat calls do nothing while a request is pending.
		if( m_bRequest ) { return; }

		eREQUEST_TYPE eType = (eREQUEST_TYPE)a_iType;
		switch( eType )
		{
		case eREQUEST_TYPE.eREQUEST_EVENT_LIST:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_GetEventListRequest, CNetworkManager.eEXECUTE_TYPE.ePARALLEL );
			m_Request.Add ( m_GetEventListRequest );
			break;
		}

		m_bRequest = true;
	}
}
