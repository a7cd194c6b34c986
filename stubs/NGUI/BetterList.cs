// Stand-in for NGUI's BetterList: a growing list.
using System.Collections.Generic;

public class BetterList<T>
{
	readonly List<T> mList = new List<T>();

	public void Add( T a_item )
	{
		mList.Add( a_item );
	}

	public T[] ToArray()
	{
		return mList.ToArray();
	}
}
