/// <summary>
/// Holds skill condition rows as a plain public array, with no lookup methods of its own.
/// </summary>
public class CMstSkillCondition
{
	public class CMstSkillConditionData
	{
		public int id;
		public int skill_condition_id;
		public int or_group_num;
		public int and_num;
		public int condition_type;
		public int param;
		public int num;

	}

	public CMstSkillConditionData[] mst_skill_condition;
}
