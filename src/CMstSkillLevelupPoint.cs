/// <summary>
/// スキルレベルアップポイントマスター定義
/// </summary>
public class CMstSkillLevelupPoint
{
	/// <summary>
	/// スキルレベルアップポイントデータ
	/// </summary>
	public class CMstSkillLevelupPointData
	{
		public int id;
		public int mst_wear_rarity_id;
		public int level;
		public int point;
	}

	/// <summary>
	///  スキルレベルアップポイントデータ
	/// </summary>
	public CMstSkillLevelupPointData[] mst_skill_levelup_point;


	/// <summary>
	/// ウェアレアリティIDとレベルからポイントを取得する
	/// </summary>
	/// <returns>The skill levelup point.</returns>
	/// <param name="a_mst_wear_rarity_id">A wear rarity identifier.</param>
	/// <param name="a_level">A level.</param>
	public int GetSkillLevelupPoint(int a_mst_wear_rarity_id, int a_level)
	{
		// Rarity and level must both match; the first such row wins, and 0 is returned when the
		// pair is absent.
		foreach (var i in mst_skill_levelup_point)
		{
			if (i.mst_wear_rarity_id == a_mst_wear_rarity_id && i.level == a_level)
			{
				return i.point;
			}
		}

		return 0;
	}
}
