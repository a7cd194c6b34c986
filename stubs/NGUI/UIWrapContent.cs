// Stand-in for NGUI's UIWrapContent: keeps its children in a line itemSize apart; with no
// scrolling here, nothing wraps round.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	/// <summary>Sorts the children by position along the line and spaces them itemSize apart.</summary>
	public void SortBasedOnScrollMovement()
	{
		List<Transform> list = new List<Transform>();
		for( int i = 0; i < transform.childCount; i++ ) list.Add( transform.GetChild( i ) );
		list.Sort( delegate( Transform a, Transform b ) { return a.localPosition.x.CompareTo( b.localPosition.x ); } );
		for( int i = 0; i < list.Count; i++ )
		{
			list[i].localPosition = new Vector3( i * itemSize, 0f, list[i].localPosition.z );
		}
	}

	/// <summary>Moves items that scrolled out of view to the other end; the view does not scroll here.</summary>
	public void WrapContent()
	{
	}
}
