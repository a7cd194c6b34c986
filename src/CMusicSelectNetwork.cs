/*
 * Sends the music select screen's server requests through the network manager. Request takes one
 * eREQUEST_TYPE value, sends the matching request objects, adds them to the inherited m_Request
 * list and then sets m_bRequest, which blocks further calls until it is cleared. The two smaller
 * enums reuse eREQUEST_TYPE values, so their overloads reach the same switch. The setter methods
 * write arguments into the held request objects and must be called before the Request call that
 * sends them, and recentCode keeps the last code reported by the area open or cheer start
 * callbacks.
 */
using UnityEngine;

public class CMusicSelectNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_GAMESTART,
		eREQUEST_STAGE,
		eREQUEST_AREA_OPEN,
		eREQUEST_HEAL,
		eREQUEST_PLAYER_STATUS,
		eREQUEST_START_LIVE,
	};

	/// <summary>
	/// 元気回復ダイアログからのリクエスト (値は eREQUEST_TYPE のもの)
	/// </summary>
	public enum eREQUEST
	{
		/// <summary>
		/// Cast to int, these equal the eREQUEST_TYPE values, so Request(eREQUEST.eHEAL_STAMINA)
		/// runs the heal case.
		/// </summary>
		eHEAL_STAMINA	= eREQUEST_TYPE.eREQUEST_HEAL,				// 元気回復
		eREQ_STAMINA	= eREQUEST_TYPE.eREQUEST_PLAYER_STATUS,		// 回復後の元気取得
	};

	/// <summary>
	/// ステージ選択からのリクエスト (値は eREQUEST_TYPE のもの)
	/// </summary>
	public enum REQUEST_TYPE
	{
		MUSIC		= eREQUEST_TYPE.eREQUEST_GAMESTART,		// 開始時の情報一括
		STAGELIST	= eREQUEST_TYPE.eREQUEST_STAGE,			// ステージ一覧
		AREA_OPEN	= eREQUEST_TYPE.eREQUEST_AREA_OPEN,		// エリア開放
		START_CHEER	= eREQUEST_TYPE.eREQUEST_START_LIVE,	// 応援開始
	};
	
	/// <summary>
	/// Each request object is created once and reused, so arguments set on it stay in place for
	/// later sends.
	/// </summary>
	CGetNowPlayerStatusAllRequest m_ReqNowPlayerStatusAll = new CGetNowPlayerStatusAllRequest();
	CAsGetMyCharacterRequest m_ReqMyCharacter = new CAsGetMyCharacterRequest();
	CGetOpenMusicListRequest m_ReqOpenMusicList = new CGetOpenMusicListRequest();
	CAsHealStaminaRequest m_ReqHealStamina = new CAsHealStaminaRequest();
	CStartLiveRquest m_ReqStartLive = new CStartLiveRquest();
	CAsCoordinateImageRequest m_ReqCoordinateImage = new CAsCoordinateImageRequest();
	CStartCheerRequest m_ReqStartCheer = new CStartCheerRequest();

	CAsGetAreaListRequest m_ReqAreaList = new CAsGetAreaListRequest();
	CAsGetStageListRequest m_ReqStageList = new CAsGetStageListRequest();
	CAsOpenAreaRequest m_ReqAreaOpen = new CAsOpenAreaRequest();
	public int recentCode = 0;

	void Start()
	{
	}

	/// <summary>
	/// Calls the base Update explicitly, because this declaration hides the base one.
	/// </summary>
	void Update()
	{
		base.Update();
	}
	
	public override void Request(int a_iType)
	{
		// A call made before m_bRequest is cleared is dropped, not queued.
		if (m_bRequest == true)
		{
			return;
		}
		// The exclusion list is reset on every accepted request, so the no-user entry added for
		// live start lasts only for that one request.
		ClearExclusionList();
		
		switch ((eREQUEST_TYPE)a_iType)
		{
		// Game start sends four requests together: player status, own character, open song list
		// and area list.
		case eREQUEST_TYPE.eREQUEST_GAMESTART:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqNowPlayerStatusAll, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqMyCharacter, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqOpenMusicList, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			
			m_Request.Add( m_ReqNowPlayerStatusAll );
			m_Request.Add( m_ReqMyCharacter );
			m_Request.Add( m_ReqOpenMusicList );

			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqAreaList, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add( m_ReqAreaList );
			break;
			
		case eREQUEST_TYPE.eREQUEST_STAGE:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqStageList, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add(m_ReqStageList);
			break;

		case eREQUEST_TYPE.eREQUEST_AREA_OPEN:
		{
			// The callback is assigned again on each send and replaces the previous one; it only
			// stores the code.
			m_ReqAreaOpen.ErrorCallback = ( int code ) => {
				recentCode = code;
			};

			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqAreaOpen, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add(m_ReqAreaOpen);			
		}
		break;
			
		case eREQUEST_TYPE.eREQUEST_HEAL:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqHealStamina, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add( m_ReqHealStamina );
			break;

		case eREQUEST_TYPE.eREQUEST_PLAYER_STATUS:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqNowPlayerStatusAll, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add( m_ReqNowPlayerStatusAll );
			break;
		
		case eREQUEST_TYPE.eREQUEST_START_LIVE:
			// A dummy user skips the coordinate image request, so only the cheer start request is
			// sent.
			if (m_ReqCoordinateImage.IsDummyUser() == false)
			{
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqCoordinateImage, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
				m_Request.Add( m_ReqCoordinateImage );
			}
		
			//エラー時の捕まえ用
			m_ReqStartCheer.CodeCallback = ( int code ) => {
				recentCode = code;
			};
			
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqStartCheer, (int)CNetworkManager.eYIELD_POINT.eFADE_OUT);
			m_Request.Add( m_ReqStartCheer );

			//エラー時にニューフレンズページで通信が走らないようにリクエストリスト作成
			AddExclusionList( (int)eSERVER_ERROR_CODE.eNO_USER );
			break;
		}
		
		// The flag is set even when no case matched, and that also blocks later calls.
		m_bRequest = true;
	}
	
	public void Request(eREQUEST a_Type)
	{
		Request((int)a_Type);
	}

	public void Request(REQUEST_TYPE a_Type)
	{
		Request((int)a_Type);
	}

	// assistユーザとアシストキャラクター（クストイーム）の入室
	public void SetAssistUser(string a_UserID , string a_CoordinateID)
	{
		m_ReqStartLive.m_AssistUserID = a_UserID;
		m_ReqStartLive.m_AssistCoordinateID = a_CoordinateID;
	}
	
	//　auto_mode0：オート有りにスタート　1：オート無しにスタート
	public void SetAutoMode(int a_Mode)
	{
		m_ReqStartLive.m_AutoMode = a_Mode;		
	}
	
	// 元気チャージの種類を指定
	public void SetHealStaminaUseStone(int a_iStoneUse)
	{
		m_ReqHealStamina.SetUseStone(a_iStoneUse);
	}
	
	/**
	 * セット番号設定
	 */
	public void SetMainWearSet(int a_wear_set_num)
	{
		m_ReqStartLive.m_CoordSetNum = a_wear_set_num;
	}
	// アシストユーザのコーディネートデーターの取得
	public void SetAssistUserCoordID( string a_id )
	{
		string[] l_work = new string[1];
		l_work[0] = a_id;
		
		m_ReqCoordinateImage.SetArg( l_work );
	}

	/// <summary>
	/// One area id feeds both the stage list request and the area open request, so it must be set
	/// before either type is requested.
	/// </summary>
	public void SetCurrentArea(int a_mst_area_id)
	{
		m_ReqStageList.SetArg(a_mst_area_id);
		m_ReqAreaOpen.SetArg(a_mst_area_id);
	}	
	
	public void SetStartCheerParams( int a_event_id , int a_stage_id, string a_assist_usr_player_id, string a_assist_usr_coordinate_id, int a_wear_set_num
		)
	{
		m_ReqStartCheer.SetArg( a_event_id, a_stage_id, a_assist_usr_player_id, a_assist_usr_coordinate_id, a_wear_set_num );
	}
	
	/// <summary>
	/// Reads the cheer start request's own m_bSuccess field.
	/// </summary>
	public bool IsStartCheer()
	{
		bool l_bRet = m_ReqStartCheer.m_bSuccess;
		return l_bRet;
	}
}
