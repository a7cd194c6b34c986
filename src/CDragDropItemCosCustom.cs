/*
 * Extends NGUI's drag-drop item for costume icons. When cloneOnDrag is set, a single-touch drag
 * creates a copy of the icon under the same parent, hands the active touch to it and copies the
 * wear data onto its CCostumeIcon. It then calls draggingStartFunc with the original and the copy.
 * The end callback is passed on to the copy, and on release it is called with the released icon
 * before NGUI's own release handling.
 */
using UnityEngine;


public class CDragDropItemCosCustom : UIDragDropItem
{
	public delegate void onDraggingStart( CCostumeIcon a_Base, CCostumeIcon a_Clone );
	public delegate void onDraggingEnd( CCostumeIcon a_Icon );

	public onDraggingStart draggingStartFunc = null;
	public onDraggingEnd draggingEndFunc = null;

	protected override void StartDragging()
	{
		if( !interactable ) return;

		if( !mDragging )
		{
			if( cloneOnDrag )
			{
				int count = UICamera.dragCount;

				// Only a single-finger drag creates a clone; with more touches, nothing happens.
				if( count > 1 )
					return;

				mPressed = false;

				// Instantiate the clone
				GameObject clone = NGUITools.AddChild( transform.parent.gameObject, gameObject );
				clone.transform.localPosition = transform.localPosition;
				clone.transform.localRotation = transform.localRotation;
				clone.transform.localScale = transform.localScale;

				// Copy over the default button color over
				UIButtonColor bc = clone.GetComponent<UIButtonColor>();

				if( bc != null )
					bc.defaultColor = GetComponent<UIButtonColor>().defaultColor;

				// If we have pressed on this object, pass the reference over
				if( mTouch != null && mTouch.pressed == gameObject )
				{
					mTouch.current = clone;
					mTouch.pressed = clone;
					mTouch.dragged = clone;
					mTouch.last = clone;
				}

				// Re-enable dragging on the clone
				CDragDropItemCosCustom item = clone.GetComponent<CDragDropItemCosCustom>();
				item.mTouch = mTouch;
				item.mPressed = true;
				item.mDragging = true;

				item.Start();
				item.OnDragDropStart();

				#region CostumeData
				CCostumeIcon Base = this.GetComponent<CCostumeIcon>();
				CCostumeIcon Clone = clone.GetComponent<CCostumeIcon>();
				Clone.m_Wear = Base.m_Wear;
				Clone.m_MstWear = Base.m_MstWear;
				Clone.m_Material = Base.m_Material;

				if( this.draggingStartFunc != null && Base != null )
					this.draggingStartFunc( Base, Clone );

				// Only the end callback is passed to the clone, so the clone's release reports the
				// clone.
				item.draggingEndFunc = this.draggingEndFunc;
				#endregion

				// Ensure that the camera knows what to do with the new touch
				if( UICamera.currentTouch == null )
					UICamera.currentTouch = mTouch;

				// We don't want to continue manipulating the original object
				mTouch = null;

				// The original is told its press and hover have ended, now that the clone owns the
				// touch.
				UICamera.Notify( gameObject, "OnPress", false );
				UICamera.Notify( gameObject, "OnHover", false );
			}
			else
			{
				mDragging = true;
				OnDragDropStart();
			}
		}
	}

	protected override void OnDragDropRelease( GameObject surface )
	{
		if( this.draggingEndFunc != null )
		{
			CCostumeIcon Base = this.GetComponent<CCostumeIcon>();
			if( Base != null )
			this.draggingEndFunc( Base );
		}

		base.OnDragDropRelease( surface );
	}


	public void Release()
	{
		// Runs the release path, including draggingEndFunc, with this icon's own object as the
		// drop surface.
		OnDragDropRelease( gameObject );
	}
}
