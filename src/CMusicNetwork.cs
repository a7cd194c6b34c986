/*
 * Sends this scene's server requests through the network manager singleton and adds each sent
 * request to the inherited m_Request list. Request(int) refuses any new batch while m_bRequest is
 * set, and sets that flag after every call it accepts. The live flow calls Request(eType), whose
 * values reuse eREQUEST_TYPE numbers. IsStartLive reads the last-live result after a recovery.
 */
using UnityEngine;

/// <summary>
/// 通信処理
/// </summary>
public class CMusicNetwork : CSceneNetworkBase
{
	//リクエスト
	CAsGetMyCharacterRequest m_ReqMyCharacter = new CAsGetMyCharacterRequest();							// マイキャラ取得
	CGetNowPlayerStatusAllRequest m_ReqNowPlayerStatusAll = new CGetNowPlayerStatusAllRequest();		// プレイヤー情報一括取得
	CAsGetCoordinateRequest m_ReqCoordinate = new CAsGetCoordinateRequest();							// マイ衣装情報一括取得
	CEndCheerRequest m_ReqEndCheer = new CEndCheerRequest();											// 応援終了
	CGetOpenMusicListRequest m_ReqOpenMusicList = new CGetOpenMusicListRequest();						// 開放楽曲リスト取得
	CGetLastLiveRequest m_ReqGetLastLive = new CGetLastLiveRequest();									// デバッグ用:最終ライブ情報取得
	CGetLastCheerRequest m_ReqGetLastCheer = new CGetLastCheerRequest();								// デバッグ用:最終楽曲応援走破情報取得
	CGetEventListRequest m_GetEventListRequest = new CGetEventListRequest();							// イベント一覧取得

	public enum eREQUEST_TYPE
	{
		eREQUEST_DUMMY,				// ダミーリクエスト

		eREQUEST_GET_CHARACTER,		// マイキャラ取得
		eREQUEST_COMEBACK,			// 試合行って帰って来た後のリクエスト（プレイヤー情報、マイキャラー、開放楽曲）
		eREQUEST_ENDLIVE,			// ライブ終了
		eREQUEST_EXITLIVE,			// ライブ退出（デバッグ用最終ライブ、最終楽曲応援走破取得）
	};

	/// <summary>
	/// ライブ本体(CMusicMainReboot)から送るリクエスト。値は eREQUEST_TYPE のもの
	/// 開始時は送るものがないのでダミー、復帰時は帰って来た後のリクエスト
	/// </summary>
	public enum eType
	{
		/// <summary>
		/// The dummy value matches no case in Request(int), so nothing is sent, yet m_bRequest is
		/// still set.
		/// </summary>
		eStart		= eREQUEST_TYPE.eREQUEST_DUMMY,		// ライブ開始
		eContinue	= eREQUEST_TYPE.eREQUEST_COMEBACK,	// 復帰
		eEnd		= eREQUEST_TYPE.eREQUEST_ENDLIVE,	// ライブ終了
		eStop		= eREQUEST_TYPE.eREQUEST_EXITLIVE,	// ライブ退出(失敗・リタイア)
	};

	/// <summary>
	/// ライブ本体からのリクエスト送信
	/// </summary>
	public void Request( eType a_Type )
	{
		// The cast routes the call to the int override, which holds the per-type logic.
		Request( (int)a_Type );
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only forwards to the base class each frame.
		base.Update();
	}

	/// <summary>
	/// ライブ情報取得リクエスト結果から、ライブ開始可能化を確認する
	/// </summary>
	/// <param name="a_bRecovery">動画視聴後の復帰処理か</param>
	/// <returns></returns>
	public bool IsStartLive( bool a_bRecovery )
	{
		bool flag = true;

		// Outside recovery the live may always start. In recovery, the last-live request's success
		// flag decides, and that request is sent only in the comeback batch.
		if( a_bRecovery )
		{	// 最終ライブ情報取得結果を確認
			flag = m_ReqGetLastLive.m_bSuccess;
		}

		return flag;
	}

	/// <summary>
	/// リクエスト送信
	/// </summary>
	public override void Request( int a_iType )
	{
		if( m_bRequest )
		{	// 通信先行中
			return;
		}

		// リクエストの登録
		switch( a_iType )
		{
		case (int)eREQUEST_TYPE.eREQUEST_GET_CHARACTER:		// マイキャラ情報取得
			{
				// The literal 2 equals (int)eREQUEST_COMEBACK, the same second argument that the
				// comeback batch passes.
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqMyCharacter, 2 );
				m_Request.Add( m_ReqMyCharacter );
			}
			break;
		case (int)eREQUEST_TYPE.eREQUEST_COMEBACK:			// 試合行って帰って来た後のリクエスト（プレイヤー情報、マイキャラー、開放楽曲）
			{
				// Six requests are sent, then added to m_Request in the same order.
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqNowPlayerStatusAll, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );		// プレイヤー情報取得
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqMyCharacter, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );					// マイキャラ情報取得
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqOpenMusicList, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );				// 開放楽曲情報取得
				CMonoSingleton<CNetworkManager>.Instance.Request( m_GetEventListRequest, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );			// イベント情報取得
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqCoordinate, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );					// マイ衣装情報取得
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetLastLive, (int)eREQUEST_TYPE.eREQUEST_COMEBACK );					// ライブ情報取得
				
				m_Request.Add( m_ReqNowPlayerStatusAll );
				m_Request.Add( m_ReqMyCharacter );
				m_Request.Add( m_ReqOpenMusicList );
				m_Request.Add( m_GetEventListRequest );
				m_Request.Add( m_ReqCoordinate );
				m_Request.Add( m_ReqGetLastLive );
			}
			break;
		case (int)eREQUEST_TYPE.eREQUEST_ENDLIVE:			// ライブ終了
			{
				// Infinite retry is switched on for the manager before the end request is sent,
				// and it is not switched off here.
				CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = true;

				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqEndCheer, 2 );
				m_Request.Add( m_ReqEndCheer );
			}
			break;
		case (int)eREQUEST_TYPE.eREQUEST_EXITLIVE:			// ライブ退出（デバッグ用最終ライブ、最終楽曲応援走破取得）
			{
				CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetLastCheer, 2 );
				m_Request.Add( m_ReqGetLastCheer );
			}
			break;
		}
		// Set even when the type matched no case, which blocks any further request.
		m_bRequest = true;
	}

}
