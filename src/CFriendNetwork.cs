/*
 * Handles network requests for the friend screen. Request maps an eREQUEST_TYPE value to one of
 * nine prebuilt request objects, passes it to CNetworkManager, and records it in m_Request. While
 * m_bRequest is set, further Request calls return without sending. SetFriendID and SetSendCuteList
 * fill in parameters on the stored request objects, so they must be called before the matching
 * Request.
 */
using UnityEngine;

public class CFriendNetwork : CSceneNetworkBase
{
	//リクエストの種類
	public enum eREQUEST_TYPE
	{
		eREQUEST_START	= 0,	//開始時(フレンド一覧取得)
		eREQUEST_STATUS,		//ステータスの取得
		eREQUEST_SEARCH,		//ID検索処理
		eREQUEST_SEND,			//申請する
		eREQUEST_CANCEL,		//申請キャンセル
		eREQUEST_ACCEPT,		//フレンド承認
		eREQUEST_REJECT,		//フレンド拒否
		eREQUEST_CUT,			//フレンド解除
		eREQUEST_CUTE,			//キュートの送信
		eMAX
	};

	//リクエストクラス
	CAsGetMyFriendRequest		m_ReqMyFriend			= new CAsGetMyFriendRequest();			//フレンド一覧取得
	/// <summary>
	/// Each request object is created once and reused, so parameters set through SetFriendID stay
	/// on it until they are set again.
	/// </summary>
	CAsGetFriendStatusRequest	m_ReqFriendStatus		= new CAsGetFriendStatusRequest();		//ステータスの取得
	CFindFriendRequest			m_ReqFriendFind			= new CFindFriendRequest();				//フレンド検索
	CSendFriendRequest			m_ReqFriendRequestSend	= new CSendFriendRequest();				//フレンド申請
	CCancelFriendRequest		m_ReqFriendRequestCancel= new CCancelFriendRequest();			//フレンド申請取り消し
	CAcceptFriendRequest		m_ReqFriendAccept		= new CAcceptFriendRequest();			//フレンド承認
	CRejectFriendRequest		m_ReqFriendReject		= new CRejectFriendRequest();			//フレンド拒否
	CCutFriendshipRequest		m_ReqFriendCut			= new CCutFriendshipRequest();			//フレンド解除
	CSendCuteRequest			m_ReqSendCute			= new CSendCuteRequest();				//キュート送信

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}

	//------------------------------------------------------------------------------
	/**
	 * @brief   リクエスト
	 * @param   a_Type 種類
	 * @return  なし
	 */
	//------------------------------------------------------------------------------
	public override void Request(int a_Type)
	{
		// A request already in flight blocks new ones; the call is dropped, not queued.
		if( m_bRequest )
		{
			return;
		}

		// Exclusions are cleared on every request, so the codes registered for a search do not
		// apply to later request types.
		ClearExclusionList();

		switch( a_Type )
		{
		case (int)eREQUEST_TYPE.eREQUEST_START		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqMyFriend, 2);
				m_Request.Add(m_ReqMyFriend);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_STATUS		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendStatus, 2);
				m_Request.Add(m_ReqFriendStatus);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_SEARCH		:{
				//検索結果のエラーは共通のエラー処理から除外する
				AddExclusionList(30500);
				// These codes and the one registered just above are excluded only for the search
				// request.
				AddExclusionList(30501);
				AddExclusionList(30502);

				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendFind, 2);
				m_Request.Add(m_ReqFriendFind);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_SEND		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendRequestSend, 2);
				m_Request.Add(m_ReqFriendRequestSend);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_CANCEL		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendRequestCancel, 2);
				m_Request.Add(m_ReqFriendRequestCancel);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_ACCEPT		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendAccept, 2);
				m_Request.Add(m_ReqFriendAccept);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_REJECT		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendReject, 2);
				m_Request.Add(m_ReqFriendReject);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_CUT		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqFriendCut, 2);
				m_Request.Add(m_ReqFriendCut);
			}break;
		case (int)eREQUEST_TYPE.eREQUEST_CUTE		:{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqSendCute, 2);
				m_Request.Add(m_ReqSendCute);
			}break;

		default:break;
		}

		// The flag is set after the switch, so it blocks further Request calls until it is
		// cleared.
		m_bRequest = true;
	}

	//------------------------------------------------------------------------------
	/**
	 * @brief   フレンドIDの設定
	 */
	//------------------------------------------------------------------------------
	public void SetFriendID(string a_FriendID)
	{
		// One id is written to all six id-based requests; the send request takes it through
		// SetPlayerID, the others through SetFriendID.
		m_ReqFriendRequestSend.SetPlayerID(a_FriendID);
		m_ReqFriendRequestCancel.SetFriendID(a_FriendID);
		m_ReqFriendAccept.SetFriendID(a_FriendID);
		m_ReqFriendReject.SetFriendID(a_FriendID);
		m_ReqFriendCut.SetFriendID(a_FriendID);
		m_ReqFriendFind.SetFriendID(a_FriendID);
	}

	//------------------------------------------------------------------------------
	/**
	 * @brief   キュート送信するユーザーリストを設定
	 */
	//------------------------------------------------------------------------------
	public void SetSendCuteList(string[] a_SendList)
	{
		// The cute request receives the whole array of user ids in one call.
		m_ReqSendCute.SetCuteUserID(a_SendList);
	}
}
