/*
 * Sends the wear master request for request type 0, records it in m_Request and sets m_bRequest.
 * Any call while m_bRequest is already set does nothing.
 */
using UnityEngine;

public class CCosCatalogNetwork : CSceneNetworkBase
{
	private CAsMstWearRequest m_ReqMstWear = new CAsMstWearRequest();

	void Start ()
	{
	}
	
	void Update ()
	{
		base.Update ();
	}

	public override void Request(int a_Type)
	{
		if(m_bRequest == true)
		{
			return;
		}

		eREQUEST_TYPE eType = (eREQUEST_TYPE)a_Type;
		switch (eType)
		{
		case eREQUEST_TYPE.eREQUEST_START:
			//衣装マスター取得
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqMstWear, 2);
			
			m_Request.Add (m_ReqMstWear);
			break;
		}

		m_bRequest = true;
	}

	public enum eREQUEST_TYPE
	{
		eREQUEST_START = 0,
	};
}
