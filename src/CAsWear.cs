/*
 * Serializable record of one owned wear. It holds user, idol and master IDs, colour, part and
 * rarity IDs, and a nested status. It also holds experience and its cap, three skill levels,
 * remaining limit breaks, lock state, charm, and coin and crumb counts.
 */
using System;

[Serializable]
public class CAsWear
{
	public string		usr_wear_id;			// ﾕｰｻﾞ服ID
	public string		usr_character_id;		// ﾕｰｻﾞｱｲﾄﾞﾙID
	public int			mst_wear_id;			// 服ID
	public int			mst_wear_color_id;		// 服カラーパターンID
	public int			mst_wear_part_id;		// 服部位ID
	public int			mst_wear_rarity_id;		// 服レアリティID
	public CAsWearStatus	wear_status;			// 服ステータス
	public int			max_base_up;			// 基礎up値最大値
	public int			experience;				// 経験値
	public int			max_experience;			// 最大経験値
	/// <summary>
	/// These levels are stored apart from the ones inside wear_status, so the two sets can hold
	/// different values.
	/// </summary>
	public int			skill_level_1;			// 特技1レベル
	public int			skill_level_2;			// 特技2レベル
	public int			skill_level_3;			// 特技3レベル
	public int			limit_break_num;		// 限界突破残リミット数
	public int			lock_state;				// ロック状態 0:ロック無し 1:ロック中
	public int			coin;					// 所持ｺｲﾝ数
	public int			stone_crumb;			// 所持ｳﾛｺの欠片数
	public int			charm;					// 服のちゃあむ値

	public CAsWear()
	{
		usr_wear_id = string.Empty;
		usr_character_id = string.Empty;
		mst_wear_id = 0;
		mst_wear_color_id = 0;
		mst_wear_part_id = 0;
		mst_wear_rarity_id = 0;
		// Starts null, so callers must check it before reading any stats.
		wear_status = null;
		max_base_up = 0;
		experience = 0;
		max_experience = 0;
		skill_level_1 = 0;
		skill_level_2 = 0;
		skill_level_3 = 0;
		limit_break_num = 0;
		lock_state = 0;
		coin = 0;
		stone_crumb = 0;
		charm = 0;
	}
}
