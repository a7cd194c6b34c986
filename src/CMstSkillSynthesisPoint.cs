/// <summary>
/// スキル合成スキルマスター定義
/// </summary>
public class CMstSkillSynthesisPoint
{
	/// <summary>
	/// スキル合成スキルデータ
	/// </summary>
	public class CMstSkillSynthesisPointData
	{
		public int id;
		public int mst_wear_rarity_id;
		public int level;
		public int point;
	}

	/// <summary>
	///  スキル合成スキルデータ
	/// </summary>
	public CMstSkillSynthesisPointData[] mst_skill_synthesis_point;


	/// <summary>
	/// ウェアレアリティIDとレベルからポイントを取得する
	/// </summary>
	/// <returns>The skill synthesis point.</returns>
	/// <param name="a_mst_wear_rarity_id">A wear rarity identifier.</param>
	/// <param name="a_level">A level.</param>
	public int GetSkillSynthesisPoint(int a_mst_wear_rarity_id, int a_level)
	{
		// Rarity and level must both match; the first such row wins, and 0 is returned when the
		// pair is absent.
		foreach (var i in mst_skill_synthesis_point)
		{
			if (i.mst_wear_rarity_id == a_mst_wear_rarity_id && i.level == a_level)
			{
				return i.point;
			}
		}

		return 0;
	}
}
