/*
 * Every frame, turns this object so its forward axis points at the assigned camera object; nothing
 * happens while no camera is assigned.
 */
using UnityEngine;

public class CBillboard : MonoBehaviour
{
	public GameObject m_cameraObject;
	
	//-------------------------------------------------------
	//! @フレームの更新
	//-------------------------------------------------------
	void Update ()
	{
		if(m_cameraObject!=null)
		{
			Vector3 vec = new Vector3();
			vec = m_cameraObject.transform.position - gameObject.transform.position;
			gameObject.transform.rotation = Quaternion.LookRotation ( vec );
		}
	}
}
