/*
 * When the screen, taken in landscape, is narrower than m_DefWidth:m_DefHeight, letterboxes this
 * object's camera. Wider screens leave the camera unchanged.
 */
using UnityEngine;

public class CScaling : MonoBehaviour {
	public float m_DefWidth = 1136.0f;
	public float m_DefHeight = 640.0f;

	void Awake()
	{
		float iDefAspect = m_DefWidth / m_DefHeight;
		float iAspect, iRate;
		int iWidth = Screen.width;
		int iHeight = Screen.height;
		if( iWidth < iHeight )
		{
			iWidth = Screen.height;
			iHeight = Screen.width;
		}


		iAspect = (float)iWidth / (float)iHeight;
		iRate = iAspect / iDefAspect;

		Camera iCamera = GetComponent<Camera>();

		Rect iRect = new Rect();
		// E.g. 1024x768: rate = 1.333/1.775 ≈ 0.751, giving a viewport 0.751 high starting at y ≈
		// 0.124.
		if( 1.0f > iRate )
		{
			iRect.x = 0.0f;
			iRect.width = 1.0f;
			iRect.y = (1.0f - iRate ) / 2;
			iRect.height = iRate;

			iCamera.orthographicSize = iWidth / 2.0f;
			iCamera.rect = iRect;
		}
	}
}
