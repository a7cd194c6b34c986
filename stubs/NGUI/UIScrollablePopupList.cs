// Stand-in for the scrollable NGUI popup list: keeps its items and the chosen value, runs onChange
// when the value changes, and opens nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollablePopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue;

	public string value
	{
		get { return mValue; }
		set
		{
			if( mValue == value ) return;
			mValue = value;
			EventDelegate.Execute( onChange );
		}
	}

	public void AddItem( string a_text )
	{
		items.Add( a_text );
	}

	public void Clear()
	{
		items.Clear();
	}

	/// <summary>Closes the drop-down list; it is never shown here.</summary>
	public void Close()
	{
	}
}
