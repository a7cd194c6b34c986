/// <summary>
/// Sends the result scene's server requests by type and tracks them in m_Request, with m_bRequest
/// marking a batch in flight. Every type goes to the battle server. The result type bundles the
/// open music list and friend status, plus a friend lookup when an assist user is saved. The
/// present box, sell and expand types attach the saved log_live_id, and the friend request type
/// sends the saved assist user id. Update defers to the base class each frame.
/// </summary>
public class CResultNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_TO_RESULT,
		eREQUEST_TO_PRESENTBOX,

		eREQUEST_TO_SELL,
		eREQUEST_TO_EXPAND,

		eREQUEST_TO_SENDFRIENDREQUEST,
	}


	private void Start(){}

	private void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Returns without sending while m_bRequest is set, so callers should wait on isRequest before
	/// asking again. m_bRequest is set even for a type that matches no case.
	/// </summary>
	public override void Request( int a_iType )
	{
		if( m_bRequest == true ){
			return;
		}

		switch( a_iType )
		{
		case (int)eREQUEST_TYPE.eREQUEST_TO_RESULT:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqOpenMusicList , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetFriendStatus , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );

			string userID =  CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).m_AssistUserID;
			// A saved id of 0 sends only the two fixed requests, with no friend lookup. int.Parse
			// throws if the id is not numeric.
			if( int.Parse(userID) != 0 )
			{
				m_ReqFindFriend.SetFriendID(userID);
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqFindFriend , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
				m_Request.Add( m_ReqFindFriend );
			}

			m_Request.Add( m_ReqOpenMusicList );
			m_Request.Add( m_ReqGetFriendStatus );
			break;
		case (int)eREQUEST_TYPE.eREQUEST_TO_PRESENTBOX:
			m_AcceptPresentBox.log_live_id = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).log_live_id;
			CMonoSingleton<CNetworkManager>.Instance.Request( m_AcceptPresentBox , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
			m_Request.Add( m_AcceptPresentBox );
			break;
		case (int)eREQUEST_TYPE.eREQUEST_TO_SELL:
			m_SellMstWear.log_live_id = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).log_live_id;
			CMonoSingleton<CNetworkManager>.Instance.Request( m_SellMstWear , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
			m_Request.Add( m_SellMstWear );
			break;
		case (int)eREQUEST_TYPE.eREQUEST_TO_EXPAND:
			m_ExpandAndAcceptCommonCloset.log_live_id = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).log_live_id;
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ExpandAndAcceptCommonCloset , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
			m_Request.Add( m_ExpandAndAcceptCommonCloset );
			break;
		case (int)eREQUEST_TYPE.eREQUEST_TO_SENDFRIENDREQUEST:
			m_ReqSendFriend.SetPlayerID( CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA ).m_AssistUserID );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSendFriend , (int)CNetworkConnection.eCONNECT_TYPE.BATTLE_SERVER );
			m_Request.Add( m_ReqSendFriend );
			break;
		}
		m_bRequest = true;
	}

	private CAsGetMyCharacterRequest m_ReqMyCharacter = new CAsGetMyCharacterRequest();
	private CGetNowPlayerStatusAllRequest m_ReqNowPlayerStatusAll = new CGetNowPlayerStatusAllRequest();
	private CAsGetWearListRequest m_ReqGetWearList = new CAsGetWearListRequest();
	private CAcceptPresentBoxRequest m_AcceptPresentBox = new CAcceptPresentBoxRequest();
	private CSellMstWearRequest m_SellMstWear = new CSellMstWearRequest();
	private CExpandAndAcceptCommonClosetRequest m_ExpandAndAcceptCommonCloset = new CExpandAndAcceptCommonClosetRequest();
	private CGetOpenMusicListRequest m_ReqOpenMusicList = new CGetOpenMusicListRequest();
	private CAsGetFriendStatusRequest m_ReqGetFriendStatus = new CAsGetFriendStatusRequest();
	private CFindFriendRequest m_ReqFindFriend = new CFindFriendRequest();
	private CSendFriendRequest m_ReqSendFriend = new CSendFriendRequest();
}
