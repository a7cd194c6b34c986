/*
 * After each frame's updates, copies the root's local X and Z onto this object while keeping its
 * own Y.
 */
using UnityEngine;

public class CShadow : MonoBehaviour
{

	public GameObject m_Root;

	private void LateUpdate ()
	{

		Vector3 l_cStartPos = gameObject.transform.localPosition;
		l_cStartPos.x = m_Root.gameObject.transform.localPosition.x; 
		l_cStartPos.z = m_Root.gameObject.transform.localPosition.z; 
		gameObject.transform.localPosition = l_cStartPos;
	}
}
