/*
 * Sends present-box network requests for this scene through the shared network manager. Request
 * sends nothing while m_bRequest is set; otherwise it sends the request object for the given type
 * with the value 2, adds it to m_Request and sets m_bRequest. The request objects are created once
 * and reused, so the argument setters must be called before the matching Request.
 */
using UnityEngine;

public class CPresentNetwork : CSceneNetworkBase
{
	
	// リクエストの種類.
	public enum eREQUEST_TYPE {
		eREQUEST_GET_DATA = 0,	// プレゼント一覧.
		eREQUEST_RECEIVE,		// サーバー抽選.
		eREQUEST_RECEIVE_EXT,	// ローカル抽選.
		eREQUEST_EXPAND_CLOSET,	// クローゼット拡張.
	};
	
	// 通信クラス
	CAsGetPresentBoxRequest        m_ReqPresentBox = new CAsGetPresentBoxRequest();
	CAsCheckPresentBoxRequest      m_ReqCheckPresentBox = new CAsCheckPresentBoxRequest();
	CAsExpandClosetRequest         m_ReqExpandCloset = new CAsExpandClosetRequest();

	// Use this for initialization
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// 更新処理.
	/// </summary>
	new void Update(){
		base.Update();
	}
	
	/// <summary>
	/// リクエスト
	/// </summary>
	public override void Request( int a_iType )
	{
		// Refuses a new request while the previous one is still pending.
		if (m_bRequest == true) {
			return;
		}
		// The exclusion list is cleared on each call, so codes added for the local-draw request do
		// not carry over to later requests.
		ClearExclusionList();
		
		switch ((eREQUEST_TYPE)a_iType) {
		case eREQUEST_TYPE.eREQUEST_GET_DATA:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPresentBox, 2);
			m_Request.Add(m_ReqPresentBox);
			break;
		case eREQUEST_TYPE.eREQUEST_RECEIVE:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCheckPresentBox, 2);
			m_Request.Add(m_ReqCheckPresentBox);
			break;
		case eREQUEST_TYPE.eREQUEST_RECEIVE_EXT:
			// Local draw sends the same check request as server draw but first adds codes
			// 33004–33011 to the exclusion list.
			AddExclusionList( 33004 );
			AddExclusionList( 33005 );
			AddExclusionList( 33006 );
			AddExclusionList( 33007 );
			AddExclusionList( 33008 );
			AddExclusionList( 33009 );
			AddExclusionList( 33010 );
			AddExclusionList( 33011 );
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCheckPresentBox, 2);
			m_Request.Add(m_ReqCheckPresentBox);
			break;
		case eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqExpandCloset, 2);
			m_Request.Add(m_ReqExpandCloset);
			break;
			
		}
		// Set even for a type with no case, which then blocks further requests the same way.
		m_bRequest = true;
	}

	// ------------------
	// ++ クローゼット拡張のセット++
	//-------------------
	public void SetExpandClosetArg( string a_usr_character_id,int a_expand_num )
	{
		// Stores the arguments on the reused closet-expansion request that the next
		// eREQUEST_EXPAND_CLOSET sends.
		m_ReqExpandCloset.SetArg(a_usr_character_id,a_expand_num);
	}
	// ------------------
	// ++ チェックプレゼントボックスのセット++
	//-------------------
	public void SetCheckPresentBoxArg( string[]a_sArg )
	{
		// Both receive request types send the request object these arguments are stored on.
		m_ReqCheckPresentBox.SetArg( a_sArg );
	}
}
