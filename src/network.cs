/*
 * Login test: Start stores player credentials in the parameter manager and sends the existing-user
 * login request. Update polls until the request completes and logs whether a session code was set.
 */
using UnityEngine;

public class network : MonoBehaviour {

	/// <summary>
	/// Cleared after the first completed poll, so the result is logged only once.
	/// </summary>
	private bool		isRequest = false;
	
	/**
	 * API利用テスト
	 **/
	CExistingUserLoginRequest		session = new CExistingUserLoginRequest();
	
	// Use this for initialization
	void Start () {
		CNetworkManager networkManager = CMonoSingleton<CNetworkManager>.Instance;
		
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID	= "100000002";
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.Password	= "YOUR_PASSWORD";
		
		networkManager.Request( session, 2 );
		isRequest = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		if( isRequest ) {
			if( session.IsRequestEnd() ) {
				Debug.Log( "RquestEnd" );
				Debug.Log( "Session Code:" + ( CMonoSingleton<CParamManager>.Instance.m_LoginParam.SessionCode != null ? "received" : "none" ) );
				isRequest = false;
			}
		}
	}
}
