/*
 * Sends this scene's gacha requests one at a time. Request picks a request object by type, passes
 * it to CNetworkManager, records it in the inherited m_Request list and sets m_bRequest; while
 * that flag stays set, further calls return without sending.
 */
using UnityEngine;

public class CGachaNetwork : CSceneNetworkBase
{
	public enum eREQUEST_TYPE
	{
		eREQUEST_SCENE_START = 0,		//シーンに入るときのリクエスト
		eREQUEST_GACHARU_FIRST,			//単発ガチャを引くときのリクエスト
		eREQUEST_ELEVENGACHARU_FIRST,	//連発ガチャを引くときのリクエスト
	};

	private CGetGachaListRequest m_GachaListRequest = new CGetGachaListRequest();
	private CGacharuRequest m_GacharuRequest = new CGacharuRequest();
	/// <summary>
	/// Each request object is created once and reused for every send of its type.
	/// </summary>
	private CElevenShotGachaRequest m_ElevenGacharuRequest = new CElevenShotGachaRequest();

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}

	public override void Request( int a_iType )
	{
		if( true == m_bRequest)
		{
			return;
		}

		// A value outside the enum sends nothing but still sets m_bRequest.
		switch((eREQUEST_TYPE)a_iType)
		{
			case eREQUEST_TYPE.eREQUEST_SCENE_START:

				CMonoSingleton<CNetworkManager>.Instance.Request(m_GachaListRequest, 2);

				m_Request.Add(m_GachaListRequest);

				break;

			case eREQUEST_TYPE.eREQUEST_GACHARU_FIRST:

				// The gacha id and use type come from the selection stored in CParamManager.
				int mstGachaId = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId;

				int useType = (int)CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType;

				if(0 == useType)
				{
					useType = 1;
				}

				m_GacharuRequest.SetRequestParam(mstGachaId,useType);

				CMonoSingleton<CNetworkManager>.Instance.Request(m_GacharuRequest, 2);
				m_Request.Add(m_GacharuRequest);
				break;

			case eREQUEST_TYPE.eREQUEST_ELEVENGACHARU_FIRST:

				CMonoSingleton<CNetworkManager>.Instance.Request(m_ElevenGacharuRequest, 2);
				m_Request.Add(m_ElevenGacharuRequest);

				break;
		}

		m_bRequest = true;
	}
}
