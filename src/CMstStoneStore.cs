/// <summary>
/// サイト石ストアマスター
/// </summary>
public class CMstStoneStore
{
	/// <summary>
	/// サイト石ストアデータ
	/// </summary>
	public class CMstStoneStoreData
	{
		public int	id;
		public int	os;
		public int	stone_amount;
		public int	free_stone_amount;
		public int	price;
		public int	resource_id;
		public string	sprite_name;
		public string product_id;
		public int	visible;
		public int	display_order;
		public int	sale_type;
		public int	buy_limit;
		public string	start_datetime;
		public string	finish_datetime;
	}

	/// <summary>
	/// サイト石ストアデータ
	/// </summary>
	public CMstStoneStoreData[] mst_stone_store;

	/// <param name="a_ProductID">プロダクトID</param>
	/// <returns>該当するデータ。見つからない場合はnull。</returns>
	public CMstStoneStoreData GetMstStoneStoreData( string a_ProductID )
	{
		// Returns the first row whose product_id equals a_ProductID by string value and whose os
		// field is 2. Rows with other os values are skipped even when the product id matches, and
		// null comes back when no row qualifies.
		for( int i=0 ; i<mst_stone_store.Length ; i++ )
		{
			if( mst_stone_store[i].product_id == a_ProductID && mst_stone_store[i].os == 2 )
			{
				return mst_stone_store[i];
			}
		}
		return null;
	}	
}
