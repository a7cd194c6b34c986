/// <summary>
/// マーカー変化レート
/// </summary>
public class CMstSkillMarkerChangeRate
{
	/// <summary>
	/// マーカー変化レートデータ
	/// </summary>
	public class CMstSkillMarkerChangeRateData
	{
		public int id;
		public int mst_style_id;
		public int mst_rhythm_difficulty_id;
		public int fan_gauge_level;
		public int before_count;
		public int rate_value;
	}

	/// <summary>
	/// マーカー変化レートデータ
	/// </summary>
	public CMstSkillMarkerChangeRateData[] mst_skill_marker_change_rate;

// マーカー変化レート値取得

		public int GetRateValue( int a_mst_style_id, int a_mst_diff_id, int a_gauge_level, int a_before_count )
	{
		int rate_val = 0;
		int empty_before_count_val = 0;
		bool findBeforCount = false;

		// A before count of 0 always yields rate 0 without scanning the table.
		if(a_before_count == 0){
			return rate_val;
		}

		for(int i=0; i<mst_skill_marker_change_rate.Length; i++)
		{
			CMstSkillMarkerChangeRateData data = mst_skill_marker_change_rate[i];
			
			if( data.mst_style_id == a_mst_style_id &&
			   data.mst_rhythm_difficulty_id == a_mst_diff_id &&
			   data.fan_gauge_level == a_gauge_level )
			{
				// Among rows matching style, difficulty and gauge level, an exact before_count
				// wins; otherwise the last such row in array order supplies the fallback. E.g.
				// with rows for before_count 1 and 2 rated 10 and 20, asking for 3 returns 20. If
				// no row matches the three keys, the result is 0.
				if(data.before_count == a_before_count){
					rate_val = data.rate_value;
					findBeforCount = true;
					break;
				}else{
					empty_before_count_val = data.rate_value;
				}
			}
		}

		if(!findBeforCount){
			rate_val = empty_before_count_val;
		}

		return rate_val;
	}
}
