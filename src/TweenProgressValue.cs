using UnityEngine;

/// <summary>
/// Tween the progress bar value
/// </summary>
[RequireComponent(typeof(UIProgressBar))]
[AddComponentMenu("NGUI/Tween/Tween Progress Value")]
public class TweenProgressValue : UITweener
{
	/// <summary>
	/// Tweens a UIProgressBar value between from and to.
	/// </summary>
	UIProgressBar mSource;

	/// <summary>
	/// Cached source progress bar
	/// </summary>

	public UIProgressBar audioSource
	{
		get
		{
			if (mSource == null)
			{
				mSource = GetComponent<UIProgressBar>();
				
				if (mSource == null)
				{
					// This second lookup repeats the first.
					mSource = GetComponent<UIProgressBar>();
					
					if (mSource == null)
					{
						Debug.LogError("TweenProgressValue needs an UIProgressBar to work with", this);
						// Disabled when no bar is found, so the tween stops updating.
						enabled = false;
					}
				}
			}
			return mSource;
		}
	}

	/// <summary>
	/// Progress bar value.
	/// </summary>
	[System.Obsolete("Use 'value' instead")]
	public float volume { get { return this.value; } set { this.value = value; } }

	/// <summary>
	/// Progress bar value.
	/// </summary>

	public float value
	{
		get
		{
			// Returns 0 when no progress bar is present.
			return audioSource != null ? mSource.value : 0f;
		}
		set
		{
			if (audioSource != null)
			{
				mSource.value = value;
			}
		}
	}

	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished)
	{
		this.value = from * (1f - factor) + to * factor;
		// Near-empty values hide the bar; 0.01 or below disables it, e.g. 0.005.
		mSource.enabled = mSource.value > 0.01f;
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenProgressValue Begin (GameObject go, float duration, float targetVolume)
	{
		TweenProgressValue comp = UITweener.Begin<TweenProgressValue>(go, duration);
		// Starts from the bar's current value, so a running tween continues without jumping.
		comp.from = comp.value;
		comp.to = targetVolume;
		return comp;
	}
	
	public override void SetStartToCurrentValue () { from = this.value; }
	public override void SetEndToCurrentValue () { to = this.value; }
}
