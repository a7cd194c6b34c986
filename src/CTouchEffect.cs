using UnityEngine;

public class CTouchEffect : CMonoSingleton<CTouchEffect> {

	[SerializeField]
	GameObject m_Effect;        // エフェクトのプレハブ

	[SerializeField]
	Camera m_Camera;            // エフェクトの出現に使うカメラ

	// Update is called once per frame
	void Update () {

		this.TouchEffectFunc();

	}

	// 左クリックを押すとエフェクト出現
	void TouchEffectFunc()
	{
		// GetMouseButton is true on every held frame, so holding spawns one effect per frame, each
		// destroyed after 0.4 seconds.
		if (Input.GetMouseButton(0))
		{
			// Depth 5 places the effect 5 units in front of the camera.
			Vector3 point = m_Camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 5f));
			GameObject effect = (GameObject)Instantiate (m_Effect, point, Quaternion.identity);	// エフェクト出現
			effect.SetActive (true);												// エフェクト再生
			effect.transform.parent = m_Camera.gameObject.transform;				// オブジェクトの所有者を変更
			Destroy(effect, 0.4f);													// エフェクト削除
		}
	}

}	//class CTouchEffect
