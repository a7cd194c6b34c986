// Stand-in for NGUI's UIEventTrigger: runs its lists when the press, release and drag-out
// messages reach its object.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onDragOut = new List<EventDelegate>();

	protected virtual void OnPress( bool a_pressed )
	{
		EventDelegate.Execute( a_pressed ? onPress : onRelease );
	}

	protected virtual void OnDragOut()
	{
		EventDelegate.Execute( onDragOut );
	}
}
