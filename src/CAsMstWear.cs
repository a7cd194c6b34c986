/*
 * Serializable master record of one wear item. It holds catalog data, per-character resources and
 * reactions, icons, rarity and genre. It also holds up to three skills with their names and
 * levels, its stats, idol IDs, colour patterns and a possession flag. The three skills are kept as
 * numbered field sets rather than arrays, so code that reads them has to name each suffix.
 */
using System;

[Serializable]
public class CAsMstWear
{
	public int mst_wear_id;						// 服ID
	public int catalog_no;						// 図鑑No
	public string name;							// 名称
	public string read_name;					// ﾌﾘｶﾞﾅ
	public CAsMstWearResource[] wear_resource_list;	// 服ﾘｿｰｽ一覧
	public int mst_wear_part_id;				// 服部位ID
	/// <summary>
	/// Several part flags are packed into this single int.
	/// </summary>
	public int accessory_mst_wear_part_id_bits;	// ｱｸｾｻﾘ服部位ﾋﾞｯﾄﾌﾗｸﾞ
	public string description;					// 説明
	public CAsWearIcon[] icon;					// ｱｲｺﾝ
	public CAsMstWearReaction[] wear_reaction_list;	// 服リアクション
	public int mst_wear_rarity_id;				// 服ﾚｱﾘﾃｨID
	public int mst_skill_id_1;					// 特技1ｽｷﾙID
	public int mst_skill_id_2;					// 特技2ｽｷﾙID
	public int mst_skill_id_3;					// 特技3ｽｷﾙID
	public int mst_genre_id;					// ｼﾞｬﾝﾙID
	public int performance;						// 表現力
	public int tension;							// ﾃﾝｼｮﾝ
	public string skill_name_1;					// 特技1名称
	public string skill_name_2;					// 特技2名称
	public string skill_name_3;					// 特技3名称
	public int skill_level_1;					// 特技1Lv
	public int skill_level_2;					// 特技2Lv
	public int skill_level_3;					// 特技3Lv
	public int experience;						// 経験値
	public string[] usr_character_id;			// ユーザアイドルID
	public int[] wear_color_list;						// 服ｶﾗｰﾊﾟﾀｰﾝ一覧
	public int possess_flag;					// 所持フラグ

	/// <summary>
	/// Every array field starts null and every string starts empty, so callers must check the
	/// arrays before indexing them.
	/// </summary>
	public CAsMstWear()
	{
		mst_wear_id = 0;
		catalog_no = 0;
		name = string.Empty;
		read_name = string.Empty;
		wear_resource_list = null;
		mst_wear_part_id = 0;
		accessory_mst_wear_part_id_bits = 0;
		description = string.Empty;
		icon = null;
		wear_reaction_list = null;
		mst_wear_rarity_id = 0;
		mst_skill_id_1 = 0;
		mst_skill_id_2 = 0;
		mst_skill_id_3 = 0;
		mst_genre_id = 0;
		performance = 0;
		tension = 0;
		skill_name_1 = string.Empty;
		skill_name_2 = string.Empty;
		skill_name_3 = string.Empty;
		skill_level_1 = 0;
		skill_level_2 = 0;
		skill_level_3 = 0;
		experience = 0;
		usr_character_id = null;
		wear_color_list = null;
		possess_flag = 0;
	}
}
