/// <summary>
/// Sends title-screen network requests: each eREQUEST_TYPE value picks one or two request objects,
/// which are submitted at instant priority through CNetworkManager.Instance and recorded in the
/// inherited m_Request list. Request does nothing while m_bRequest is set, and this class only sets
/// that flag, never clears it. The argument setters must run before the matching Request call
/// because the request objects are reused. Results are read back afterwards through isAuthError and
/// GetServerStatusCodes.
/// </summary>
public class CTitleNetwork : CSceneNetworkBase 
{
	/// <summary>
	/// Request casts its int argument to this enum, so the values are positional: login is 0,
	/// server status is 1, and so on. Reordering the members changes what callers' integers mean.
	/// </summary>
	public enum eREQUEST_TYPE 
	{
		eREQUEST_LOGIN,
		eREQUEST_SERVER_STATUS,
		eREQUEST_TAKEOVER,
		eREQUEST_CREATE_ID,
		eREQUEST_TAKEOVER_REMOVE,
		eREQUEST_RESET_RECOVERYFLAG,
		eREQUEST_GET_PROLOGUE,
		eREQUEST_END_LIVE,
		eREQUEST_PLAYER_PARAM,
		eREQUEST_EXISTENCE_FLAG,
		eREQUEST_GET_TUTORIAL,
		
	}
	
	/// <summary>
	/// Each request object is created once per component and reused on every call of its type, so
	/// arguments set on it earlier stay in place.
	/// </summary>
	CExistingUserLoginRequest	m_ReqExistingUserLogin		= new CExistingUserLoginRequest();
	CServerStatusRequest		m_ReqServerStatus 			= new CServerStatusRequest();
	CAsTransitionPasswordRequest	m_ReqTransPass 			= new CAsTransitionPasswordRequest();
	CCreateNewPlayerIDRequest	m_ReqNewPlayerID			= new CCreateNewPlayerIDRequest();
	CRemoveTransitionPasswordRequest	m_ReqRemoveTransPass 	= new CRemoveTransitionPasswordRequest();
	CResetRecoveryFlagRequest	m_ReqResetRecoveryFlag 		= new CResetRecoveryFlagRequest();
	CGetPrologueRequest			m_ReqGetPrologue			= new CGetPrologueRequest();
	CSetLastLiveRequest			m_ReqSetLastLive			= new CSetLastLiveRequest();
	CGetNowPlayerStatusAllRequest	m_ReqNowPlayerStatusAll	= new CGetNowPlayerStatusAllRequest();
	CGetCharacterExistenceFlagRequest	m_ReqExistenceFlag	= new CGetCharacterExistenceFlagRequest();
	CGetTutorialRequest				m_ReqGetTutorial	= new CGetTutorialRequest();
	
	/// <summary>
	/// Reads the login request's own flag, so it is meaningful only after an eREQUEST_LOGIN call.
	/// </summary>
	public bool isAuthError
	{
		get { return m_ReqExistingUserLogin.isAuthError; }
	}
	
	
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Calls the base Update each frame; without this line the base class's per-frame work
		// would not run.
		base.Update();

	}

	public override void Request( int a_iType )
	{
		// A call made while a request is pending is silently ignored, even if it asks for a
		// different type.
		if( m_bRequest == true ){ return; }

		// Clearing here keeps an exclusion code added for login, such as 20003, from carrying over
		// to other request types.
		ClearExclusionList();

		switch ( ( eREQUEST_TYPE )a_iType ){
			case eREQUEST_TYPE.eREQUEST_LOGIN:
				CNetworkManager.Instance.Request( m_ReqExistingUserLogin, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqExistingUserLogin );
				AddExclusionList( 20003 );
				break;
			case eREQUEST_TYPE.eREQUEST_SERVER_STATUS:
				CNetworkManager.Instance.Request( m_ReqServerStatus, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqServerStatus );
				break;
			case eREQUEST_TYPE.eREQUEST_TAKEOVER:
				CNetworkManager.Instance.Request( m_ReqTransPass, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqTransPass );
				break;
			case eREQUEST_TYPE.eREQUEST_CREATE_ID:
				CNetworkManager.Instance.Request( m_ReqNewPlayerID, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqNewPlayerID );
				break;
			case eREQUEST_TYPE.eREQUEST_TAKEOVER_REMOVE:
				CNetworkManager.Instance.Request( m_ReqRemoveTransPass, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqRemoveTransPass );
				break;
			case eREQUEST_TYPE.eREQUEST_RESET_RECOVERYFLAG:
				CNetworkManager.Instance.Request( m_ReqResetRecoveryFlag, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqResetRecoveryFlag );
				break;
			case eREQUEST_TYPE.eREQUEST_GET_PROLOGUE:
				CNetworkManager.Instance.Request( m_ReqGetPrologue, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				// The prologue type also sends the tutorial request, so both objects go into
				// m_Request.
				CNetworkManager.Instance.Request( m_ReqGetTutorial, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqGetPrologue );
				m_Request.Add( m_ReqGetTutorial );
				break;
			case eREQUEST_TYPE.eREQUEST_END_LIVE:
				CNetworkManager.Instance.Request( m_ReqSetLastLive, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqSetLastLive );
				break;
			case eREQUEST_TYPE.eREQUEST_PLAYER_PARAM:
				CNetworkManager.Instance.Request( m_ReqNowPlayerStatusAll, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqNowPlayerStatusAll );
				break;
			case eREQUEST_TYPE.eREQUEST_EXISTENCE_FLAG:
				CNetworkManager.Instance.Request( m_ReqExistenceFlag, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqExistenceFlag );
				break;
			case eREQUEST_TYPE.eREQUEST_GET_TUTORIAL:
				CNetworkManager.Instance.Request( m_ReqGetTutorial, CNetworkManager.REQUEST_PRIORITY.eREQUEST_INSTANT );
				m_Request.Add( m_ReqGetTutorial );
				break;
		}

		// The flag is set even when a_iType matches no case; in that case nothing is sent, but
		// later calls are still blocked.
		m_bRequest = true;
	}
	public void SetNewPlayerIDArg( string a_user_name )
	{
		// Must be called before Request with eREQUEST_CREATE_ID.
		m_ReqNewPlayerID.SetArg( a_user_name );
	}
	public void SetSetLastLiveArg( string a_log_live_id )
	{
		m_ReqSetLastLive.SetArg( a_log_live_id );
	}
	public void SetTakeOverArg(  string a_PlayerID, string a_transition_password )
	{
		// The player ID is stored in the shared CParamManager login parameters, not on the
		// takeover request; only the password is passed as that request's argument.
		CParamManager.Instance.m_LoginParam.PlayerID = a_PlayerID;
		m_ReqTransPass.SetArg( a_transition_password );
	}
	public int GetServerStatusCodes()
	{
		// Meaningful only after an eREQUEST_SERVER_STATUS request has been sent.
		return m_ReqServerStatus.StatusCode;
	}
}
