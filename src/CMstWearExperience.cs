/// <summary>
/// ウェア経験値マスター
/// </summary>
public class CMstWearExperience
{
	/// <summary>
	/// ウェア経験値
	/// </summary>
	public class CMstWearExperienceData
	{
		public int id;
		public int experience_type;
		public int level;
		public int experience;
	}
	public CMstWearExperienceData[] mst_wear_experience;

	/// <summary>
	/// ウェア情報から経験値情報を取得
	/// </summary>
	/// <param name="a_experience_type">Exp Type</param>
	/// <param name="a_level">Level</param>
	public CMstWearExperienceData GetWearExperienceData(int a_experience_type, int a_level)
	{
		// Returns the first row that matches both level and experience_type.
		for (int i = 0; i < mst_wear_experience.Length; i++)
		{
			if ((mst_wear_experience[i].level == a_level) && (mst_wear_experience[i].experience_type == a_experience_type))
			{
				return mst_wear_experience[i];
			}
		}
		// With no match, the first array row is returned whatever its type or level, so the result
		// is never null; an empty array throws here.
		return mst_wear_experience[0];
	}

	/// <summary>
	/// 与えられた経験値からレベル計算を行う
	/// </summary>
	/// <param name="a_experience_type">Exp Type</param>
	/// <param name="a_Exp">現在の経験値</param>
	public int CalcWearLevelFromExp(int a_experience_type, int a_Exp)
	{
		// Finds the highest level of the given type whose experience threshold is at most a_Exp,
		// regardless of row order. E.g. thresholds 0, 100 and 250 for levels 1 to 3 give level 2
		// for 180 exp; below every threshold the result is 0.
		int iReturnValue = 0;
		for (int i = 0; i < mst_wear_experience.Length; i++)
		{
			if ((mst_wear_experience[i].experience_type == a_experience_type) &&
			    (a_Exp >= mst_wear_experience[i].experience) &&
			    (iReturnValue < mst_wear_experience[i].level))
			{
				iReturnValue = mst_wear_experience[i].level;
			}
		}
		return iReturnValue;
	}
}
