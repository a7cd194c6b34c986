/*
 * Turns this object's local scale into camera settings: in each LateUpdate the child Camera's near
 * clip, far clip and field of view take the scale's x, y and z. Awake finds or adds an Animator
 * and a CLatchRotation, and the latch starts off when no target locator is set. While a locator is
 * set, its x scale switches the latch in each Update.
 */
using UnityEngine;

public class CMayaCamera : MonoBehaviour
{
	public GameObject m_TargetLocator = null;		//ターゲット.
	public GameObject m_ModelRoot = null;					//モデルの階層ルート.
	

	private Camera m_Camera;
	private CLatchRotation m_Latch;
	private Vector3 m_Scale;					//スケール．
	
	private Animator	m_Animator = null;
	

	void Awake()
	{
		//カメラを親の中から取ってくる．
		m_Camera = gameObject.GetComponentInChildren<Camera>();
		if( m_Camera==null )
		{
			Debug.Log("Camera Not Found!!");
		}

		m_Animator = gameObject.GetComponent<Animator>();
		if (m_Animator == null) {
			m_Animator = gameObject.AddComponent<Animator>();
		}

		m_Latch = gameObject.GetComponent<CLatchRotation>();
		
		if( m_Latch == null)
		{
			m_Latch = gameObject.AddComponent<CLatchRotation>();
		}
		
		if( m_TargetLocator == null )
		{
			m_Latch.enabled = false;
		}
	}
	
	void Update ()
	{
		if( m_TargetLocator!=null )
		{
			if( m_TargetLocator.transform.localScale.x < 1.0f )
			{
				m_Latch.enabled = false;
			}
			else
			{
				m_Latch.enabled = true;
				// Update runs before animations are applied and LateUpdate runs after them, so
				// this pre-animation scale is written back in LateUpdate while the latch is on.
				m_Scale = transform.localScale;
			}
		}
	}

	void LateUpdate()
	{
		//モデルの大きさと回転を合わせる．
		if( m_ModelRoot!=null )
		{
			//モデルのサイズで割る．
			Vector3 pos = transform.localPosition;
			// Example: local position (4, 0, 6) with model root scale (2, 2, 2) becomes (2, 0, 3).
			pos.x /= m_ModelRoot.transform.localScale.x;
			pos.y /= m_ModelRoot.transform.localScale.y;
			pos.z /= m_ModelRoot.transform.localScale.z;
			transform.localPosition = pos;
		}
		

		if( m_Latch!=null && m_Latch.enabled )
		{
			transform.localScale = m_Scale;
		}
		
		//フラグラットルーム用の処理.
		m_Camera.nearClipPlane = transform.localScale.x;
		m_Camera.farClipPlane  = transform.localScale.y;
		m_Camera.fieldOfView   = transform.localScale.z;
	}
}
