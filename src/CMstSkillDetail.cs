/// <summary>
/// スキル詳細マスター
/// </summary>
public class CMstSkillDetail
{
	/// <summary>
	/// スキル詳細データ
	/// </summary>
	public class CMstSkillDetailData
	{
		public int id;
		/// <summary>
		/// This is the key GetMstSkillDetail searches on, rather than id; if several rows share it,
		/// only the first in array order is returned.
		/// </summary>
		public int mst_skill_id;
		public int skill_effect_id;
		public int start_skill_condition_id;
		public int effect_skill_condition_id;
		public int finish_skill_condition_id;
		public int resource_id;
		public string sprite_name;
		public string detail;
		public int skill_count;
		public int mst_skill_category_id;

	}

	/// <summary>
	///  スキル詳細データ
	/// </summary>
	public CMstSkillDetailData[] mst_skill_detail;

	// -----------------------------------------------------------------------
	/// <summary>
	/// 指定したIDのマスターデータの参照を返す。見つからない場合はnull。
	/// </summary>
	/// <param name="a_mst_skill_id">MSTスキルID</param>
	public CMstSkillDetailData GetMstSkillDetail( int a_mst_skill_id )
	{
		// Returns the array element itself, not a copy, so changes to the result alter the master
		// data; an unknown skill id gives null.
		for( int i = 0 ; i < mst_skill_detail.Length ; i++ )
		{
			if( a_mst_skill_id == mst_skill_detail[i].mst_skill_id )
			{
				
					return mst_skill_detail[i];
				
			}
		}
		
		return null;
	}
}
