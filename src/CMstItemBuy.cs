/*
 * Holds purchasable item rows and finds one by an id passed as text, returning the first matching
 * row or null.
 */
using UnityEngine;

public class CMstItemBuy
{
	public CMstItemBuyData[]	mst_item_buy;
	public CMstItemBuyData		GetMstItemBuyData(string a_mst_item_buy_id)
	{
		// int.Parse throws on null or non-numeric text such as "12a" before any search runs.
		int	mst_item_buy_id = int.Parse(a_mst_item_buy_id);

		for(int i = 0; i < mst_item_buy.Length; i++)
		{
			if( mst_item_buy[i].id == mst_item_buy_id )
			{
				return mst_item_buy[i];
			}
		}
		return null;
	}

	public class CMstItemBuyData
	{
		public int		id;
		public string	name;
		public int		mst_item_store_id;
		public int		resource_id;
		public string	sprite_name;
		public int		visible;
		public int		display_order;
		public int		buy_limit;
		public int		buy_num;
		public int		currency_item_id;
		public string	currency_item_name;
		public string	start_datetime;
		public string	finish_datetime;
	}
}
