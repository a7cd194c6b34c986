/*
 * Sends the transition-password request for the data-transfer scene and marks it as pending
 * through the base class fields m_bRequest and m_Request.
 */
using UnityEngine;

public class CDataChangeNetwork : CSceneNetworkBase 
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_CREATE_PASS = 0	// 引越しパスワード発行.
	}

	//-------------------------------------------------.
	//	メソッド.

	void Start()
	{
	}

	void Update()
	{
		base.Update() ;
	}

	public override void Request( int a_Type )
	{
		// A second call is dropped while m_bRequest is set; the flag is set after the switch even
		// when the type matches no case.
		if( m_bRequest == true )
		{
			return ;
		}

		eREQUEST_TYPE type = ( eREQUEST_TYPE )a_Type ;
		switch( type )
		{
		case eREQUEST_TYPE.eREQUEST_CREATE_PASS:	// 引越しパスワード発行.
			// リクエストを発行.
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqCreatePassword, 2 ) ;
			m_Request.Add( m_ReqCreatePassword ) ;
			break ;
		}
		m_bRequest = true ;
	}

	private CCreateTransitionPasswordRequest	m_ReqCreatePassword				= new CCreateTransitionPasswordRequest();
}
