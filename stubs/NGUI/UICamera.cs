// Stand-in for NGUI's UICamera: the shared touch state (current touch, drag count, hovered object)
// and Notify, which sends an event message to an object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>One touch or the mouse: the objects it pressed, is over, drags and last touched.</summary>
	public class MouseOrTouch
	{
		public GameObject pressed;
		public GameObject current;
		public GameObject dragged;
		public GameObject last;
	}

	public static MouseOrTouch currentTouch;
	public static GameObject hoveredObject;
	public static int dragCount;

	public static void Notify( GameObject a_go, string a_funcName, object a_obj )
	{
		if( a_go != null && a_go.activeInHierarchy ) a_go.SendMessage( a_funcName, a_obj, SendMessageOptions.DontRequireReceiver );
	}
}
