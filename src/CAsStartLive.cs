/*
 * Serializable parameters for starting a live: a log ID, a seed, a skill trigger point pattern ID,
 * and the support wear's skill, wearer, skill level and friend flag. It also holds a score
 * coefficient and a fan gauge value. The string starts empty and every number starts at 0.
 */
using System;

[Serializable]
public class CAsStartLive
{
	public string log_live_id;					// Live記録ID
	public int seed;							// ｼｰﾄﾞﾊﾟﾗﾒｰﾀ
	public int ss_place_id;						// 特技発動ﾎﾟｲﾝﾄﾊﾟﾀｰﾝID
	public int assist_special_skill_id;			// ｻﾎﾟｰﾄ特技ID
	public int assist_mst_character_id;			// ｻﾎﾟｰﾄ服ﾏｽﾀ装着者ID
	public int assist_special_skill_level;		// ｻﾎﾟｰﾄ服特技ﾚﾍﾞﾙ
	public int assist_friend_flag;				// ｻﾎﾟｰﾄ服ﾌﾚﾝﾄﾞ着用ﾌﾗｸﾞ
	public int score_base;						// ｽｺｱ係数
	public int fan_gauge;						// ﾌｧﾝｹﾞｰｼﾞ

	public CAsStartLive()
	{
		log_live_id = string.Empty;
		seed = 0;
		ss_place_id = 0;
		assist_special_skill_id = 0;
		assist_mst_character_id = 0;
		assist_special_skill_level = 0;
		assist_friend_flag = 0;
		score_base = 0;
		fan_gauge = 0;
	}
}
