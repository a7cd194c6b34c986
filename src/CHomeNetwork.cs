/*
 * Sends the home scene's server requests through the shared CNetworkManager and records each one
 * in the inherited m_Request collection. Request casts its int argument to eREQUEST_TYPE. Game
 * start sends six status and information requests, plus a tutorial update when saved tutorial
 * changes exist. The request objects are created once as fields and reused on every call. After
 * any call gets through, m_bRequest blocks later calls; nothing in this class clears it.
 */
using UnityEngine;

public class CHomeNetwork : CSceneNetworkBase
{
	//-------------------------------------------------------------------------
	public enum eREQUEST_TYPE
	{
		eREQUEST_GAMESTART,
		eREQUEST_CHECK_ANN,
		eREQUEST_OBTAIN_COINBOX,
	}

	//-------------------------------------------------------------------------
	CGetNowPlayerStatusAllRequest	m_ReqNowPlayerStatusAll = new CGetNowPlayerStatusAllRequest();

	CAsGetMyCharacterRequest		m_ReqMyCharacter = new CAsGetMyCharacterRequest();
	CAsGetCoordinateRequest			m_ReqGetCoordinate = new CAsGetCoordinateRequest();
	CAsGetTargetRequest				m_ReqGetTarget = new CAsGetTargetRequest();
	CAsGetNewInformationRequest		m_ReqNewInfo = new CAsGetNewInformationRequest();
	CAsGetInformationListRequest	m_ReqInfoList = new CAsGetInformationListRequest();
	CCheckAnnouncementRequest		m_ReqCheckAnnounce = new CCheckAnnouncementRequest();
	CAsObtainCoinBoxAmountRequest	m_ReqObtainCoinBox = new CAsObtainCoinBoxAmountRequest();
	CSetTutorialRequest				m_ReqSetTutorial = new CSetTutorialRequest();

	//-------------------------------------------------------------------------
	/*!
	 * @brief	コンストラクタ
	 */
	public CHomeNetwork()
	{
	}

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
	new void Update ()
	{
		// Update hides the base method with new, so this call is what keeps the base class's
		// per-frame processing running.
		base.Update();
    }

	/*!
	 * @brief	リクエスト
	 * @param	a_iType
	 * @return	void
	 */
	public override void Request( int a_iType )
	{
		// Only one batch can be in flight: while the flag is true, every request type is ignored,
		// not queued.
		if( m_bRequest == true ) return;

		switch( (eREQUEST_TYPE)a_iType )
		{
		case eREQUEST_TYPE.eREQUEST_GAMESTART:	// ゲーム開始
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqNowPlayerStatusAll );

			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqMyCharacter );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetCoordinate );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetTarget );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqNewInfo );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqInfoList );

			m_Request.Add( m_ReqNowPlayerStatusAll );

			m_Request.Add( m_ReqMyCharacter );
			m_Request.Add( m_ReqGetCoordinate );
			m_Request.Add( m_ReqGetTarget );
			m_Request.Add( m_ReqNewInfo );
			m_Request.Add( m_ReqInfoList );

			// Runs after the six adds, so a tutorial request, when sent, is the last entry in
			// m_Request.
			RequestSetTutorial();

			break;
		
		case eREQUEST_TYPE.eREQUEST_CHECK_ANN:	// アナウンスメントのチェック
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqCheckAnnounce );
			m_Request.Add( m_ReqCheckAnnounce );
			break;
			
		case eREQUEST_TYPE.eREQUEST_OBTAIN_COINBOX:	// コインボックスを獲得
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqObtainCoinBox );
			m_Request.Add( m_ReqObtainCoinBox );
			break;
		}

		// Set even when a_iType matches no case, so an unknown value still blocks later requests.
		m_bRequest = true;
	}

	/// <summary>
	/// Loads the tutorial save data before reading it. The m_DataDiff entries are copied one by one
	/// into an int array for SetArg, so a diff of 3 entries becomes an int[3]. When the diff is
	/// empty, nothing is sent or added to m_Request.
	/// </summary>
	void RequestSetTutorial()
	{
		CMonoSingleton<CSaveDataManager>.Instance.Load<CSaveTutorialData>(  CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA );
		CSaveTutorialData save_tutorial_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>( CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA );

		if( save_tutorial_data.m_DataDiff.Count > 0 )
		{
			int[] tutorial_data = new int[save_tutorial_data.m_DataDiff.Count];
			for( int i = 0; i < save_tutorial_data.m_DataDiff.Count; ++i )
			{
				tutorial_data[i] = save_tutorial_data.m_DataDiff[i];
			}

			m_ReqSetTutorial.SetArg( tutorial_data );
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSetTutorial );
			m_Request.Add( m_ReqSetTutorial );
		}
	}
}
