/*
 * Sends the idol selection screen's server requests: a scene-start request for the owned
 * characters and a request that sets the main character. Request adds the sent request to
 * m_Request and raises m_bRequest. While that flag is set, further calls return without sending.
 * SetMainIdolArg must be called before the set request so it carries the chosen ID and class.
 */
using UnityEngine;
using System.Collections;	// IEnumerator を使うおまじない
using System.Collections.Generic;	// List、Dictionary を使うおまじない

public class CIdolSelectNetwork : CSceneNetworkBase 
{

	public enum eREQUEST_TYPE
	{
		eREQUEST_LOGIN,
		eREQUEST_SCENESTART,
        eREQUEST_SET_IDOL,
	}

	CAsGetMyCharacterRequest	m_ReqMyCharacter      = new CAsGetMyCharacterRequest();
    CAsSetMainCharacterRequest  m_ReqSetMainCharacter = new CAsSetMainCharacterRequest();

    public CIdolSelectNetwork()
	{
	}

	void Start () 
	{
	}
	
	void Update () 
	{
		base.Update();
	}
	
	// リクエスト
	public override void Request( int a_iType )
	{
		if( m_bRequest ){	return;	}
		
		switch ((eREQUEST_TYPE) a_iType )
		{
		case eREQUEST_TYPE.eREQUEST_SCENESTART:
			CNetworkManager.Instance.Request( m_ReqMyCharacter	, 2);
			m_Request.Add(m_ReqMyCharacter);
			
			break;

        case eREQUEST_TYPE.eREQUEST_SET_IDOL:
            CNetworkManager.Instance.Request( m_ReqSetMainCharacter, 2);
            m_Request.Add(m_ReqSetMainCharacter);
            break;

		}


		m_bRequest = true;
	}

	public void SetMainIdolArg(string a_sIdolID, int a_iClassID )
	{
		m_ReqSetMainCharacter.SetArg(a_sIdolID, a_iClassID);
	}

}
