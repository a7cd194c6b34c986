// Stand-in for NGUI's UIDragDropItem: press, drag and release messages drag the item (or a clone
// of it) and drop it; the clone is removed again on release.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public bool interactable = true;
	public bool cloneOnDrag = false;

	protected Transform mTrans;
	protected bool mPressed = false;
	protected bool mDragging = false;
	protected UICamera.MouseOrTouch mTouch;

	protected virtual void Start()
	{
		mTrans = transform;
	}

	protected virtual void OnPress( bool a_isPressed )
	{
		if( !interactable ) return;
		if( a_isPressed )
		{
			if( !mPressed )
			{
				mTouch = UICamera.currentTouch;
				mPressed = true;
			}
		}
		else if( mPressed )
		{
			mPressed = false;
			if( mDragging ) OnDragDropRelease( UICamera.hoveredObject );
		}
	}

	protected virtual void OnDragStart()
	{
		if( !interactable || !enabled ) return;
		StartDragging();
	}

	protected virtual void OnDrag( Vector2 a_delta )
	{
		if( !interactable || !mDragging || !enabled ) return;
		// The delta goes on unscaled here; NGUI first multiplies it by the root's
		// pixelSizeAdjustment.
		OnDragDropMove( a_delta );
	}

	protected virtual void StartDragging()
	{
		if( !interactable || mDragging ) return;
		if( cloneOnDrag )
		{
			GameObject clone = NGUITools.AddChild( transform.parent != null ? transform.parent.gameObject : null, gameObject );
			clone.transform.localPosition = transform.localPosition;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.mTouch = mTouch;
			item.mPressed = true;
			item.mDragging = true;
			item.Start();
			item.OnDragDropStart();
			mPressed = false;
			mTouch = null;
		}
		else
		{
			mDragging = true;
			OnDragDropStart();
		}
	}

	protected virtual void OnDragDropStart()
	{
		mDragging = true;
	}

	protected virtual void OnDragDropMove( Vector2 a_delta )
	{
		transform.localPosition += new Vector3( a_delta.x, a_delta.y, 0f );
	}

	/// <summary>Drops the item on a_surface; a dragged clone is destroyed.</summary>
	protected virtual void OnDragDropRelease( GameObject a_surface )
	{
		// Unlike NGUI, release does not move a kept item into a drop container or back under its
		// former parent.
		mDragging = false;
		mPressed = false;
		if( cloneOnDrag ) Destroy( gameObject );
	}
}
