/*
 * Holds skill effect rows and gathers all rows that share a skill_effect_id. GetSkillEffectData
 * scans the array in stored order and adds every match to a new list, so an unknown id yields an
 * empty list, never null. The list is new, but its elements are the master array's own objects.
 */
using System.Collections.Generic;

public class CMstSkillEffect
{
	//--------------------------------------------------------------------
	/// <summary> スキル効果データ </summary>
	public class CMstSkillEffectData
	{
		public int id;
		public int skill_effect_id;
		public int order_num;
		public int effect_type;
		public int param1;
		public int param2;
		public int param3;
		public int param4;
		public int param5;
		public int param6;
		public int param7;
		public int param8;
		public int param9;
		public int param10;
		public int num;
		public int operator_type;
	}

	public CMstSkillEffectData[]	mst_skill_effect;


	// -----------------------------------------------------------------------
	/// <summary>
	/// 指定したスキル効果IDのマスターデータの参照をすべて返す。
	/// </summary>
	/// <param name="a_SkillEffectId">スキル効果ID</param>
	public List<CMstSkillEffectData> GetSkillEffectData( int a_SkillEffectId )
	{
		List<CMstSkillEffectData> res = new List<CMstSkillEffectData>();
		for( int i = 0 ; i < mst_skill_effect.Length ; i++ )
		{
			if( mst_skill_effect[i].skill_effect_id == a_SkillEffectId )
			{
				res.Add(mst_skill_effect[i]);
			}
		}
		return res;
	}
}
