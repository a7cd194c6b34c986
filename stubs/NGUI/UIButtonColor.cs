// Stand-in for NGUI's UIButtonColor: keeps the colours of each state and puts the current one on
// the target's widget.
using UnityEngine;

/// <summary>
/// Sets each state's colour on the target's widget at once and ignores a_instant, whereas NGUI's
/// UIButtonColor tweens the colour unless it is told to be instant.
/// </summary>
public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color( 225f / 255f, 200f / 255f, 150f / 255f, 1f );
	public Color pressed = new Color( 183f / 255f, 163f / 255f, 123f / 255f, 1f );
	public Color disabledColor = Color.grey;

	protected State mState = State.Normal;
	[SerializeField] Color mDefaultColor = Color.white;
	[SerializeField] bool mInitDone;

	protected virtual void Awake()
	{
		Init();
	}

	void Init()
	{
		if( mInitDone ) return;
		mInitDone = true;
		if( tweenTarget == null ) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if( w != null ) mDefaultColor = w.color;
	}

	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { Init(); mDefaultColor = value; if( mState == State.Normal ) ApplyColor(); }
	}

	public virtual void SetState( State a_state, bool a_instant )
	{
		Init();
		mState = a_state;
		ApplyColor();
	}

	void ApplyColor()
	{
		if( tweenTarget == null ) return;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if( w == null ) return;
		switch( mState )
		{
			case State.Hover: w.color = hover; break;
			case State.Pressed: w.color = pressed; break;
			case State.Disabled: w.color = disabledColor; break;
			default: w.color = mDefaultColor; break;
		}
	}
}
