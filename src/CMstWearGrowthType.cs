/// <summary>
/// ウェア成長タイプマスター
/// </summary>
public class CMstWearGrowthType
{
	/// <summary>
	/// ウェア成長タイプデータ
	/// </summary>
	public class CMstWearGrowthTypeData
	{
		public int id;
		public int growth_type;
		public int status;
		public int growth_id;
	}
	public CMstWearGrowthTypeData[] mst_wear_growth_type;

	/// <summary>
	/// These are codes stored in the status column; eCHARM is 0.
	/// </summary>
	enum eSTATUS
	{
		eCHARM = 0,
		eMAX,
	};

	/// <summary>
	/// ウェア情報から魅力値の通常成長ＩＤを取得
	/// </summary>
	/// <param name="a_growth_type">成長種別</param>
	public int GetCharmGrowthID( int a_growth_type )
	{
		// Looks up status 0 (eCHARM) for the given growth type.
		return GetGrowthID( a_growth_type, (int)eSTATUS.eCHARM );
	}

	/// <summary>
	/// ウェア情報から成長IDを取得する
	/// </summary>
	private int GetGrowthID( int a_growth_type, int a_status )
	{
		// The first row matching both growth type and status wins; no match returns 0.
		foreach( var i in mst_wear_growth_type)
		{
			if( i.growth_type == a_growth_type && i.status == a_status )
			{
				return i.growth_id;
			}
		}

		return 0;
	}
}
