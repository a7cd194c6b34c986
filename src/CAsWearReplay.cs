/*
 * Serializable snapshot of one worn wear for a replay: master and part IDs, performance and
 * tension, and three skill levels, all starting at 0.
 */
using System;

[Serializable]
public class CAsWearReplay
{
	public int mst_wear_id;				// 服ID
	public int mst_wear_part_id;		// 服部位ID
	public int performance;				// 表現力
	public int tension;					// ﾃﾝｼｮﾝ
	public int skill_level_1;			// 特技1レベル
	public int skill_level_2;			// 特技2レベル
	public int skill_level_3;			// 特技3レベル

	public CAsWearReplay()
	{
		mst_wear_id = 0;
		mst_wear_part_id = 0;
		performance = 0;
		tension = 0;
		skill_level_1 = 0;
		skill_level_2 = 0;
		skill_level_3 = 0;
	}
}
