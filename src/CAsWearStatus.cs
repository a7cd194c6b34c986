/*
 * Serializable wear stats: level, three skill levels, base up value, performance, tension and
 * charm. CAsSynthState holds two of these to show the values before and after enhancement.
 */
using System;

[Serializable]
public class CAsWearStatus
{
	public int		level;				// 服ﾚﾍﾞﾙ
	public int		skill_level_1;		// 特技1Lv
	public int		skill_level_2;		// 特技2Lv
	public int		skill_level_3;		// 特技3Lv
	public int		base_up;			// 服の基礎up値
	public int		performance;		// 表現力
	public int		tension;			// ﾃﾝｼｮﾝ
	public int		charm;				// ちゃあむ

	public CAsWearStatus()
	{
		level = 0;
		skill_level_1 = 0;
		skill_level_2 = 0;
		skill_level_3 = 0;
		base_up = 0;
		performance = 0;
		tension = 0;
		charm = 0;
	}
}
