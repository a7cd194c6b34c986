/*
 * Sends the costume list scene's server requests: the scene-start pair of wear list and item list,
 * and the sell request. Request ignores calls while m_bRequest is set, and each sent request
 * object is also added to m_Request.
 */
using UnityEngine;

public class CCostumeListNetwork : CSceneNetworkBase {
    
    public enum eREQUEST_TYPE {
        eREQUEST_SCENESTART = 0,
        eREQUEST_SELL,
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
	}
	
	// リクエスト管理
	public override void Request(int a_iType) {
		if( m_bRequest == true ) {
			return;
		}
		
		switch( (eREQUEST_TYPE)a_iType ) {
        case eREQUEST_TYPE.eREQUEST_SCENESTART:
            // 衣装一覧取得リクエスト
            CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetWearList, 2 );
            m_Request.Add( m_ReqGetWearList );
            
            // アイテム所持数取得リクエスト
            CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqItemList, 2 );
            m_Request.Add( m_ReqItemList );
            break;
        case eREQUEST_TYPE.eREQUEST_SELL:
            CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSellWear, 2 );
            m_Request.Add( m_ReqSellWear );
            break;
        }
		// Set even for a type that matches no case, so later calls are ignored until it is
		// cleared.
		m_bRequest = true;
	}

    public void SetSellWearArg( string[] a_usr_wear_id ) {
        // Stores the wear IDs on the sell request object; this must happen before
        // Request(eREQUEST_SELL) sends it.
        m_ReqSellWear.SetArg( a_usr_wear_id );
    }

    CAsGetWearListRequest m_ReqGetWearList = new CAsGetWearListRequest();
    CAsGetItemListRequest m_ReqItemList = new CAsGetItemListRequest();
    CAsSellWearRequest m_ReqSellWear = new CAsSellWearRequest();
}
