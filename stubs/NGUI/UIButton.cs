// Stand-in for NGUI's UIButton: keeps its sprite and enabled state; a click (the OnClick message)
// runs the onClick list while the button is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; SetState( value ? State.Normal : State.Disabled, false ); }
	}

	/// <summary>The sprite shown in the normal state; setting it changes the target's sprite.</summary>
	public string normalSprite
	{
		get
		{
			if( mNormalSprite == null && tweenTarget != null )
			{
				UISprite sp = tweenTarget.GetComponent<UISprite>();
				if( sp != null ) mNormalSprite = sp.spriteName;
			}
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			UISprite sp = go.GetComponent<UISprite>();
			if( sp != null && mState == State.Normal ) sp.spriteName = value;
		}
	}

	protected virtual void OnClick()
	{
		if( isEnabled ) EventDelegate.Execute( onClick );
	}
}
