/*
 * Holds store rows and finds one by an id passed as a string, parsed to int first, returning null
 * when no row matches.
 */
using UnityEngine;

public class CMstItemStore
{
	public CMstItemStoreData[]	mst_item_store;
	public CMstItemStoreData	GetMstItemStoreData(string a_mst_item_store_id)
	{
		// A null or non-numeric id throws here rather than returning null.
		int	mst_item_store_id = int.Parse(a_mst_item_store_id);

		for(int i = 0; i < mst_item_store.Length; i++)
		{
			if( mst_item_store[i].id == mst_item_store_id )
			{
				return mst_item_store[i];
			}
		}
		return null;
	}

	public class CMstItemStoreData
	{
		public int		id;
		public string	name;
		public int		type;
		public int		resource_id;
		public string	sprite_name;
		public int		visible;
		public int		display_order;
		public string	start_datetime;
		public string	finish_datetime;
	}
}
