/*
 * Network component for the download scene: Request ignores calls while a request is pending and
 * otherwise marks one pending, and the scene's Update waits on that through isRequest.
 */
using UnityEngine;


//----------------------------------------------------------------
/*!
*@brief ダウンロードシーンの通信クラス
*/
//----------------------------------------------------------------
public class CResourceDownloadSceneNetwork : CSceneNetworkBase
{
	private enum eREQUEST_TYPE
	{
		eREQUEST_ODR,
		eREQUEST_GETINVITATIONCODE,
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		base.Update();
	}

	public override void Request(int a_iType)
	{
		if (m_bRequest != false)
		{
			return;
		}
		eREQUEST_TYPE eType = (eREQUEST_TYPE)a_iType;

		m_bRequest = true;
	}
}
