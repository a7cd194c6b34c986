// Stand-in for NGUI's NGUITools: the helpers that callers use.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of a_prefab made a child of a_parent, on the parent's layer, with a local reset.</summary>
	public static GameObject AddChild( GameObject a_parent, GameObject a_prefab )
	{
		GameObject go = Object.Instantiate( a_prefab );
		if( a_parent != null )
		{
			Transform t = go.transform;
			t.parent = a_parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = a_parent.layer;
		}
		return go;
	}
}
