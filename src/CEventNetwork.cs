/*
 * Sends the top-data request for the event chosen in the activity scene and flags it as in flight,
 * so CEventMain can poll isRequest.
 */
using UnityEngine;

/// <summary>
/// イベント入室処理
/// </summary>
public class CEventNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_EVENT_DATA,
	}

    CGetTopDataRequest m_GetTopDataRequest = new CGetTopDataRequest();

    void Start()
	{
	}
	
	void Update()
	{
        base.Update();
    }

    public override void Request(int a_iType)
	{
		// A second call while the flag is set does nothing.
		if( m_bRequest ) { return; }

        eREQUEST_TYPE eType = (eREQUEST_TYPE)a_iType;
        switch( eType )
        {
            case eREQUEST_TYPE.eREQUEST_EVENT_DATA:
            {
                // The event ID is copied from the shared parameters at send time, so it has to be
                // set before this call.
                m_GetTopDataRequest.mst_event_id = CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID;
                CMonoSingleton<CNetworkManager>.Instance.Request( m_GetTopDataRequest, CNetworkManager.eEXECUTE_TYPE.ePARALLEL );
                m_Request.Add( m_GetTopDataRequest );
            } break;
        }

		m_bRequest = true;
	}
}
