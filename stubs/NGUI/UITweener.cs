// Stand-in for NGUI's UITweener: moves a tween's factor from 0 to 1 (or back) over its duration on
// the frame clock, after its delay, and runs onFinished when a one-way tween ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	/// <summary>While true the tween stands still (the game's own addition to the tweener).</summary>
	public bool m_bPause = false;

	float mFactor = 0f;
	float mDirection = 1f;
	float mDelayLeft;
	bool mStarted = false;

	/// <summary>Factor change per second: the sign is the direction.</summary>
	float amountPerDelta
	{
		get { return mDirection * ( duration > 0f ? 1f / duration : 1000f ); }
	}

	protected virtual void Update()
	{
		if( m_bPause ) return;
		float delta = Time.deltaTime;
		if( !mStarted )
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if( mDelayLeft > 0f )
		{
			mDelayLeft -= delta;
			if( mDelayLeft > 0f ) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += amountPerDelta * delta;

		if( style == Style.Loop )
		{
			if( mFactor > 1f ) mFactor -= Mathf.Floor( mFactor );
			else if( mFactor < 0f ) mFactor -= Mathf.Floor( mFactor );
		}
		else if( style == Style.PingPong )
		{
			if( mFactor > 1f )
			{
				mFactor = 1f - ( mFactor - Mathf.Floor( mFactor ) );
				mDirection = -mDirection;
			}
			else if( mFactor < 0f )
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor( mFactor );
				mDirection = -mDirection;
			}
		}

		if( style == Style.Once && ( duration == 0f || mFactor > 1f || mFactor < 0f ) )
		{
			mFactor = Mathf.Clamp01( mFactor );
			Sample( mFactor, true );
			enabled = false;
			// Handlers may restart the tween or add new handlers; each finish runs the list once.
			EventDelegate.Execute( new List<EventDelegate>( onFinished ) );
		}
		else
		{
			Sample( mFactor, false );
		}
	}

	public void Sample( float a_factor, bool a_isFinished )
	{
		float val = Mathf.Clamp01( a_factor );
		switch( method )
		{
			case Method.EaseIn: val = 1f - Mathf.Sin( 0.5f * Mathf.PI * ( 1f - val ) ); break;
			case Method.EaseOut: val = Mathf.Sin( 0.5f * Mathf.PI * val ); break;
			case Method.EaseInOut: val = val - Mathf.Sin( val * 2f * Mathf.PI ) / ( 2f * Mathf.PI ); break;
		}
		OnUpdate( val, a_isFinished );
	}

	/// <summary>Plays forward (true) or in reverse (false) from where the tween stands.</summary>
	public void Play( bool a_forward )
	{
		mDirection = a_forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward() { Play( true ); }

	public void PlayReverse() { Play( false ); }

	/// <summary>Back to the start of the current direction, delay included.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample( mFactor, false );
	}

	protected abstract void OnUpdate( float a_factor, bool a_isFinished );

	public abstract void SetStartToCurrentValue();

	public abstract void SetEndToCurrentValue();

	/// <summary>The tween T on go (added if missing), set to play once forward from the start over a_duration.</summary>
	public static T Begin<T>( GameObject a_go, float a_duration ) where T : UITweener
	{
		T comp = a_go.GetComponent<T>();
		if( comp == null ) comp = a_go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = a_duration;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
