/*
 * Sends one of two scene requests chosen by eREQUEST_TYPE and adds it to the base class's pending
 * list. The m_bRequest flag blocks any new request until the base class clears it.
 * SetNewCharacterArg must be called before an eREQUEST_SET_NEW_CHARA request so that it carries
 * its arguments.
 */
using UnityEngine;

public class CAddIdolSelectNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_SCENESTART = 0,
		eREQUEST_SET_NEW_CHARA,
	};

	//----------------------------------------------------------------------
	private CGetNewCharacterRequest m_ReqGetNewCharacter = new CGetNewCharacterRequest();

	//----------------------------------------------------------------------
	private CSetNewCharacterRequest m_ReqSetNewCharacter = new CSetNewCharacterRequest();

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		base.Update();
	}

	//----------------------------------------------------------------------
	// ネットワークリクエスト
	// param int:リクエストタイプ
	// return none
	//----------------------------------------------------------------------
	public override void Request( int a_iType )
	{
		//>@リクエストの重複を防ぐ
		if( m_bRequest == true )
		{
			return;
		}

		switch( ( eREQUEST_TYPE )a_iType )
		{
			case eREQUEST_TYPE.eREQUEST_SCENESTART:
			{
				// The request object is a field, so the same instance is reused each time this
				// type is sent.
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetNewCharacter, 2 );
				m_Request.Add( m_ReqGetNewCharacter );
				break;
			}

			case eREQUEST_TYPE.eREQUEST_SET_NEW_CHARA:
			{
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSetNewCharacter, 2 );
				m_Request.Add( m_ReqSetNewCharacter );
				break;
			}
		}

		// Set even for an unknown type, which then blocks later requests without sending anything.
		m_bRequest = true;
	}

	//======================================================================

	public void SetNewCharacterArg( int a_mst_character_id, int a_use_item, int a_mst_item_id )
	{
		// Only stores the arguments; nothing is sent until Request is called with
		// eREQUEST_SET_NEW_CHARA.
		m_ReqSetNewCharacter.SetArg( a_mst_character_id, a_use_item, a_mst_item_id );
	}
}
