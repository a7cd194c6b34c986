/*
 * While the left mouse button is held, spawns a copy of m_Effect every frame at the pointer, 5
 * units in front of the main camera. Each copy is destroyed after 0.4 seconds.
 */
using UnityEngine;

public class TouchEffect : MonoBehaviour {
	
	[SerializeField] private GameObject m_Effect;
	
	
	// Update is called once per frame
	void Update () {
		if( Input.GetMouseButton( 0 ) ) {
			
			// タッチ座標
			Vector3 pos = UnityEngine.Camera.main.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y , 5 ) );
			
			// エフェクト生成
			GameObject eff = (GameObject)GameObject.Instantiate( m_Effect, pos, Quaternion.identity );
			
			// とりあえず0.4秒で削除
			eff.SetActive( true );
			Destroy( eff, 0.4f );
		}
	
	}
}
