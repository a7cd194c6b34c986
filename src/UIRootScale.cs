/*
 * Adjusts the sibling UIRoot once, at Start: it sets flexible scaling and minimum height 1, and
 * raises the manual height for screens taller in proportion than manualWidth by manualHeight. The
 * ratio property gives the screen height divided by that manual height.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIRootScale : MonoBehaviour
{
	UIRoot uiRoot_;
	public int manualWidth = 1280;
	public int manualHeight = 720;

	public float ratio
	{
		get
		{
			if( ! uiRoot_ )
				return 1f;
			
			return (float)Screen.height / (float)uiRoot_.manualHeight;
		}
	}

    void Awake()
    {
		uiRoot_ = GetComponent<UIRoot>();
    }

	// Use this for initialization
	void Start ()
	{
		if( ! uiRoot_ )
			return;

		if( manualWidth <= 0 || manualHeight <= 0 )
			return;

		int height = manualHeight;

		float uiAspect = (float)Screen.height * (float)manualWidth / 
						((float)Screen.width * (float)manualHeight);

		if (uiAspect > 1f)
		{
			// Example: a 1280x1024 screen against 1280x720 gives uiAspect about 1.42 and a height
			// near 1024; a 1920x1080 screen gives 1 and keeps 720.
			height = (int)(height * uiAspect);
		}

		// 調整.
		if (uiRoot_.scalingStyle != UIRoot.Scaling.Flexible) 
			uiRoot_.scalingStyle = UIRoot.Scaling.Flexible;
		
		if (uiRoot_.manualHeight != height) 
			uiRoot_.manualHeight = height;
		
		if (uiRoot_.minimumHeight > 1) 
			uiRoot_.minimumHeight = 1;
	}
}
