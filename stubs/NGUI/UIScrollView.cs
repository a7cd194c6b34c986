// Stand-in for NGUI's UIScrollView: keeps the drag amount (0..1 on each axis) and moves its
// panel's content back to the start on ResetPosition; nothing is dragged by input.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	Vector3 mStartPosition;
	Vector2 mDragAmount = Vector2.zero;

	protected virtual void Awake()
	{
		mStartPosition = transform.localPosition;
	}

	public void SetDragAmount( float a_x, float a_y, bool a_updateScrollbars )
	{
		mDragAmount = new Vector2( Mathf.Clamp01( a_x ), Mathf.Clamp01( a_y ) );
	}

	/// <summary>Back to the start: drag amount zero, content at its first position, no clip offset.</summary>
	public void ResetPosition()
	{
		SetDragAmount( 0f, 0f, false );
		transform.localPosition = mStartPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if( panel != null ) panel.clipOffset = Vector2.zero;
	}

	/// <summary>Brings scroll bars in line with the content; there are none to move here.</summary>
	public void UpdatePosition()
	{
	}
}
