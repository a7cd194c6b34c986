/*
 * Sends the request that changes a costume's lock state to the main server. Call SetLockStateArg
 * before Request, because Request sends whatever arguments the shared request object holds.
 */
using UnityEngine;

public class CCostumeInfoDialogNetwork : CSceneNetworkBase
{
	// リクエスト種類
	public enum eREQUEST_TYPE
	{
		eREQUEST_LOCK = 0,	// ロック変更
	}

	CSetLockStateRequest m_ReqSetLockState = new CSetLockStateRequest();

	//---------
	// 開始処理
	//---------
	void Start()
	{
	}

	//------
	// 更新
	//------
	void Update()
	{
		base.Update();
	}

	//------------
	// リクエスト送信
	//------------
	public override void Request(int a_iType)
	{
		// While the base class's m_bRequest flag is set, further requests are ignored, so only one
		// is in flight at a time.
		if(m_bRequest)
		{
			return;
		}

		eREQUEST_TYPE requestType = (eREQUEST_TYPE)a_iType;
		switch(requestType)
		{
			// 変更
			case eREQUEST_TYPE.eREQUEST_LOCK:
				CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqSetLockState, CNetworkManager.eHTTP.eMAIN_SERVER);
				// The request is added to the base class's m_Request list after it is sent.
				m_Request.Add(m_ReqSetLockState);
				break;
		}

		m_bRequest = true;
	}

	public void SetLockStateArg(string a_usr_wear_id, int a_lock_state)
	{
		m_ReqSetLockState.SetArg(a_usr_wear_id, a_lock_state);
	}
}
