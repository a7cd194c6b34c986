// Stand-in for NGUI's UIProgressBar: keeps a value in 0..1 and runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01( value );
			if( v == mValue ) return;
			mValue = v;
			EventDelegate.Execute( onChange );
		}
	}
}
