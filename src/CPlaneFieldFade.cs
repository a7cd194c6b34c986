/*
 * Fades a field by driving one serialized TweenAlpha from 1 to 0 (FadeIn) or from 0 to 1 (FadeOut)
 * over the given time. IsFade reports true from the start of a fade until onFinishTweenAlpha
 * clears the flag.
 */
using UnityEngine;

public class CPlaneFieldFade : MonoBehaviour
{
	[SerializeField]
	private TweenAlpha m_TwAlpha = null;

	private bool m_bFade = false;

	//=================================================
	/** 
	* @return : void
	* @brief : フィールドのフェードイン・アウト
	* @param : float a_time
	*/
	//=================================================
	public void FadeIn( float a_time )
	{
		this.FadeStart(
			1.0f,
			0.0f,
			a_time
			);
	}

	public void FadeOut( float a_time )
	{
		this.FadeStart(
			0.0f,
			1.0f,
			a_time
			);
	}

	private void FadeStart( float a_from, float a_to, float a_time )
	{
		m_TwAlpha.from = a_from;
		m_TwAlpha.to = a_to;
		m_TwAlpha.duration = a_time;
		// Rewinding before Play restarts from a_from even if a fade is mid-way, and re-registering
		// makes this class's handler the tween's finish callback.
		m_TwAlpha.ResetToBeginning();
		EventDelegate.Set( m_TwAlpha.onFinished, onFinishTweenAlpha );
		m_TwAlpha.Play( true );

		m_bFade = true;
	}

	//=================================================
	/** 
	* @return	bool :Tweenのフェード処理中ならtrue、フェードしていなければfalse 
	* @brief	Tweenのフェード処理中かどうか
	* @param	void
	*/
	//=================================================
	public bool IsFade()
	{
		return m_bFade;
	}

	public void onFinishTweenAlpha()
	{
		m_bFade = false;
	}
}
