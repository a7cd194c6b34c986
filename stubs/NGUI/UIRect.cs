// Stand-in for NGUI's UIRect: the base of widgets and panels, holding their alpha; draws nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// <summary>The nearest widget or panel above this one in the hierarchy, or null.</summary>
	public UIRect parent
	{
		get
		{
			for( Transform t = transform.parent; t != null; t = t.parent )
			{
				UIRect rect = t.GetComponent<UIRect>();
				if( rect != null ) return rect;
			}
			return null;
		}
	}
}
