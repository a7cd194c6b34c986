/*
 * Sends challenge-screen requests through the network manager. Request does nothing while
 * m_bRequest is set. Otherwise it sends the request objects for the chosen type, adds them to
 * m_Request and sets m_bRequest. The three request objects are created once and reused.
 * SetUsrChallengeID fills in the reward request, so it has to be called before eREQUEST_RECEIVE.
 */
using UnityEngine;


public class CChallengeNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_START = 0,			// 一覧
		eREQUEST_RECEIVE,			// 報酬受け取り
		eREQUEST_RECEIVE_AFTER,		// 受取後にの所持数取得
	};

	// チャレンジの種類 (challenge_type). kMENU_NAME of CChallenge is indexed by these values; 0 is unused.
	public enum eCHALLENGE_TYPE
	{
		NORMAL = 1,		// ノーマル
		DAILY,			// デイリー
		WEEKLY,			// ウィークリー
		SPECIAL,		// スペシャル
		MAX,
	};

	// 達成状況 (status)
	public enum eSTATUS
	{
		NOT_CLEAR = 0,	// 未達成
		CLEAR,			// 達成
	};

	// 報酬受け取りフラグ (reward_flag)
	public enum eRECEIVE_FLG
	{
		RECEIVE_FALSE = 0,	// 未受取
		RECEIVE_TRUE,		// 受取済
	};

	// サーバーの真偽値
	public enum eBOOL
	{
		BOOL_FALSE = 0,
		BOOL_TRUE,
	};

	private CAsGetChallengeListRequest m_ReqChallengeList		= new CAsGetChallengeListRequest();
	private CGetChallengeRewardRequest m_ReqChallengeReward		= new CGetChallengeRewardRequest();
	private CAsGetPresentBoxRequest	   m_ReqGetPresentBox		= new CAsGetPresentBoxRequest();

	private void Start()
	{

	}

	private void Update()
	{
		// Passes Unity's per-frame Update on to the base class.
		base.Update();
	}

	//-------------------------------------------------------
	// ネットワークリクエスト
	//-------------------------------------------------------
	public override void Request(int a_Type)
	{
		// A second call while a request is outstanding is dropped, not queued.
		if (false != m_bRequest)
		{
			return;
		}

		switch (a_Type)
		{
			case (int)eREQUEST_TYPE.eREQUEST_START:
				{
					CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqChallengeList);

					m_Request.Add(m_ReqChallengeList);
				}
				break;

			case (int)eREQUEST_TYPE.eREQUEST_RECEIVE:
				{
					CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqChallengeReward);

					m_Request.Add(m_ReqChallengeReward);
				}
				break;

			case (int)eREQUEST_TYPE.eREQUEST_RECEIVE_AFTER:
				{
					// アイテム取得ありなので取得を押しておく.
					m_ReqGetPresentBox.SetArg(0);

					// Both requests are sent at once and both are added to m_Request.
					CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqChallengeList);
					CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqGetPresentBox);

					m_Request.Add(m_ReqChallengeList);
					m_Request.Add(m_ReqGetPresentBox);
				}
				break;
		}

		// Set once the requests for the chosen type have been sent; the early return above checks
		// it.
		m_bRequest = true;
	}

	//-------------------------------------------------------
	// 受け渡し
	//-------------------------------------------------------
	public void SetUsrChallengeID(string a_UsrChallengeID)
	{
		// Sets the challenge ID on the reused reward request that eREQUEST_RECEIVE sends.
		m_ReqChallengeReward.SetUsrChallengeID(a_UsrChallengeID);
	}
}
