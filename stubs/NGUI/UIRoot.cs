// Stand-in for NGUI's UIRoot: keeps the scaling style and heights and works out the size of one
// screen pixel in UI units.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>The UI's height in virtual pixels for the current screen.</summary>
	public int activeHeight
	{
		get
		{
			if( scalingStyle != Scaling.Flexible ) return manualHeight;
			return Mathf.Clamp( Screen.height, minimumHeight, maximumHeight );
		}
	}

	/// <summary>UI units per screen pixel.</summary>
	public float pixelSizeAdjustment
	{
		get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; }
	}
}
