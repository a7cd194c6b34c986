// Stand-in for NGUI's UIGrid: lays its children out in rows or columns of cellWidth x cellHeight.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per row (Horizontal) or per column (Vertical); 0 puts all in one line.</summary>
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = false;
	public bool repositionNow = false;

	protected virtual void Start()
	{
		Reposition();
	}

	protected virtual void Update()
	{
		if( repositionNow )
		{
			repositionNow = false;
			Reposition();
		}
	}

	List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for( int i = 0; i < transform.childCount; i++ )
		{
			Transform t = transform.GetChild( i );
			if( !hideInactive || t.gameObject.activeSelf ) list.Add( t );
		}
		return list;
	}

	/// <summary>Places child i at column i % maxPerLine, row i / maxPerLine (swapped for Vertical).</summary>
	public void Reposition()
	{
		List<Transform> list = GetChildList();
		for( int i = 0; i < list.Count; i++ )
		{
			int along = maxPerLine > 0 ? i % maxPerLine : i;
			int across = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = list[i].localPosition.z;
			list[i].localPosition = arrangement == Arrangement.Horizontal
				? new Vector3( cellWidth * along, 0f - cellHeight * across, z )
				: new Vector3( cellWidth * across, 0f - cellHeight * along, z );
		}
	}

	public void AddChild( Transform a_trans )
	{
		if( a_trans == null ) return;
		a_trans.parent = transform;
		Reposition();
	}

	/// <summary>Takes a child out of the grid and closes the gap; false if it was not a child.</summary>
	public bool RemoveChild( Transform a_trans )
	{
		if( a_trans == null || a_trans.parent != transform ) return false;
		a_trans.parent = null;
		Reposition();
		return true;
	}
}
