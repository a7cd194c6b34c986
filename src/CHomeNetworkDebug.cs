/*
 * Runs a debug login sequence, one step per frame. It sends the existing-user login request and
 * waits until that request reports completion. It then sends the new-information request and stays
 * idle at step 2.
 */
using UnityEngine;

public class CHomeNetworkDebug : CSceneBase {
	
	enum ePROG_UPDATE {
		ePROG_LOGIN,		//!< API通信
		ePROG_NET_START,
		ePROG_START,
		ePROG_MAX,
	}
	
	/// <summary>
	/// Step counter for Update, compared as plain integers rather than against ePROG_UPDATE.
	/// </summary>
	private int	m_iMainProgress	= 0;
	
	CExistingUserLoginRequest		m_ReqUserLogin		= new CExistingUserLoginRequest();
	CAsGetNewInformationRequest		m_ReqNewInfo		= new CAsGetNewInformationRequest();
	CAsGetChallengeListRequest		m_ReqChallengeList	= new CAsGetChallengeListRequest();
	
	
	void Start() {
		
	}
	
	void Update() {
		
		
		switch( m_iMainProgress ) {
			case 0:
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqUserLogin, 2 );
				m_iMainProgress++;
				break;
			case 1:
				if( !m_ReqUserLogin.IsRequestEnd() ) {
					break;
				}
					
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqNewInfo, 2 );
				m_iMainProgress++;
				break;
			case 2:
				break;
			
			default:
				break;
		}
		
	}
}
