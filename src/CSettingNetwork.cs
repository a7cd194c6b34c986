/// <summary>
/// ネットワーク.
/// </summary>
public class CSettingNetwork : CSceneNetworkBase
{
		#region define
		public enum eREQUEST_TYPE
		{
				eREQUEST_START,	//スタート
		}
		#endregion

		#region method
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				base.Update ();
		}
	
		// リクエストする.
		public override void Request (int a_Type)
		{
				// A second request while one is pending is ignored.
				if (m_bRequest) {
						return;
				}
		
				CSettingNetwork.eREQUEST_TYPE type = (CSettingNetwork.eREQUEST_TYPE)a_Type;
		
				switch (type) {
				case eREQUEST_TYPE.eREQUEST_START:	//パラメータ取得

						break;
				}
		
				// The start request sends no data; it only marks a request as made.
				m_bRequest = true;
		}

		#endregion
}
