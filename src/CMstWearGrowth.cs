/// <summary>
/// ウェア成長マスター
/// </summary>
public class CMstWearGrowth
{
	/// <summary>
	/// ウェア成長データ
	/// </summary>
	public class CMstWearGrowthData
	{
		public int id;
		public int growth_id;
		public int level;
		public int value_type;
		public int value;
	}
	public CMstWearGrowthData[] mst_wear_growth;

	/// <summary>
	/// パターンIDとレベルとから成長値情報を取得する
	/// </summary>
	public CMstWearGrowthData GetMstWearGrowth(int a_growth_id, int a_level)
	{
		// Returns the first row matching both growth_id and level, or null when the pattern has no
		// entry for that level, so callers must check before reading value.
		foreach (var i in mst_wear_growth)
		{
			if (i.growth_id == a_growth_id && i.level == a_level)
			{
				return i;
			}
		}
		return null;
	}
}
