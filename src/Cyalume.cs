/*
 * Drives shader parameters from a locator's transform each frame: its scale XYZ and position Z
 * fill _MoveColor, and its position X and Y set _MoveU and _MoveV.
 */
using UnityEngine;

public class Cyalume : MonoBehaviour
{

	public GameObject m_locatorUV;

	private void LateUpdate ()
	{
		Vector4 l_cMoveColor = new Vector4();
		l_cMoveColor.x = m_locatorUV.transform.localScale.x; 
		l_cMoveColor.y = m_locatorUV.transform.localScale.y; 
		l_cMoveColor.z = m_locatorUV.transform.localScale.z; 
		l_cMoveColor.w = m_locatorUV.transform.localPosition.z; 

		GetComponent<Renderer>().material.SetVector("_MoveColor", l_cMoveColor);
		GetComponent<Renderer>().material.SetFloat("_MoveU", m_locatorUV.transform.localPosition.x);
		GetComponent<Renderer>().material.SetFloat("_MoveV", m_locatorUV.transform.localPosition.y);
	}
}
