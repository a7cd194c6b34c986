/*
 * Captures the local position and rotation when enabled, then rewrites both every LateUpdate,
 * undoing any change made to them while the component stays enabled.
 */
using UnityEngine;

public class CLatchRotation : MonoBehaviour
{
	Quaternion qt;
	Vector3	pos;
	
	//-------------------------------------------------------
	//! @有効になったとき
	//-------------------------------------------------------
	void OnEnable()
	{
		pos = transform.localPosition;
		qt = transform.localRotation;
	}

	// Update is called once per frame
	void LateUpdate ()
	{
		transform.localPosition = pos;
		transform.localRotation = qt;
	}
}
