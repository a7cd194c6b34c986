/*
 * Sends the login bonus start request through the network manager and adds it to the inherited
 * request list. The inherited m_bRequest flag makes further calls return early while it is set.
 */
using UnityEngine;

public class CLoginBonusNetwork :CSceneNetworkBase{

	public	enum	eREQUEST_TYPE
	{
		eREQUEST_START,

	};

	CAsLoginBonusRequest m_ReqLoginBonus = new CAsLoginBonusRequest();

	void Start () {
	}

	void Update () {

		base.Update();

	}

	//-----------------------------------------
	//	リクエスト処理.
	//-----------------------------------------
	public override void Request( int a_Type) {
		// A second call while the flag is set is dropped, not queued.
		if( m_bRequest == true){
			return;		//リクエスト中.
		}
		CLoginBonusNetwork.eREQUEST_TYPE Type = (CLoginBonusNetwork.eREQUEST_TYPE)a_Type;

		switch( Type) {

		case CLoginBonusNetwork.eREQUEST_TYPE.eREQUEST_START:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqLoginBonus, 2);
			m_Request.Add(m_ReqLoginBonus	);
			break;
		}
		m_bRequest = true;
	}
}
