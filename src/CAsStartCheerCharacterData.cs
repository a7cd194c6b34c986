using System;

/// <summary>
/// Character data for cheer mode. This class has no constructor, so its string field starts null.
/// </summary>
[Serializable]
public class CAsStartCheerCharacterData
{
	public int total_charm;		// 素のﾁｬｰﾑ
	public int mst_skill_id;	// スキルマスタID
	public string skill_name;	// スキル名称
	public int skill_type;		// スキルタイプ
	public int skill_value_x;	// 加算効果
	public int skill_value_y;	// 乗算効果
	public int skill_target;	// 効果対象
}
