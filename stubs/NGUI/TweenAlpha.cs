// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	UIRect cachedRect
	{
		get
		{
			if( mRect == null ) mRect = GetComponent<UIRect>();
			return mRect;
		}
	}

	public float value
	{
		get { return cachedRect != null ? cachedRect.alpha : 1f; }
		set { if( cachedRect != null ) cachedRect.alpha = value; }
	}

	protected override void OnUpdate( float a_factor, bool a_isFinished )
	{
		value = from + ( to - from ) * a_factor;
	}

	public override void SetStartToCurrentValue() { from = value; }

	public override void SetEndToCurrentValue() { to = value; }
}
