/*
 * Detects a flick on a page background, measuring from press to release, and passes it to
 * iconFlickFunc with a null icon so that the receiver can use the same page-turn handling as for a
 * flick on a CCostumeIcon.
 */
using UnityEngine;

public class CCostumeIconPage : MonoBehaviour
{
	//--------------------------
	// アイコンフリック時処理
	//--------------------------
	public delegate void onIconFlick(CCostumeIcon a_Icon, Vector2 a_vecDist, float a_fTime);
	public onIconFlick iconFlickFunc;

	private bool m_bFlickStart;
	private float m_fFlickTime;
	private Vector2 m_vecFlickPrev = new Vector2();
	private Vector2 m_vecFlickNext = new Vector2();

	private void Update()
	{
		if(m_bFlickStart)
		{
			m_fFlickTime += Time.deltaTime;
		}
	}

	//------------
	// プレス判定
	//------------
	private void OnPress(bool isDown)
	{
		if(isDown)
		{
			// フリック判定用の計算を始める
			m_bFlickStart = true;
			m_fFlickTime = 0f;
			m_vecFlickNext = Input.mousePosition;
			m_vecFlickPrev = m_vecFlickNext;

		}
		else
		{
			// ページめくり透過扱いのフリック
			if(m_bFlickStart && iconFlickFunc != null)
			{
				Vector2 vecNow = Input.mousePosition;

				Vector2 vecDist = vecNow - m_vecFlickPrev;
				// Null tells the receiver that the flick did not start on an icon.
				iconFlickFunc(null, vecDist, m_fFlickTime);
			}

			m_bFlickStart = false;
			// m_fFlickTime is increased in Update while pressed; clear it for the next flick.
			m_fFlickTime = 0f;
		}
	}
}
