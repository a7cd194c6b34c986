/// <summary>
/// スキルマスター定義
/// </summary>
public class CMstSkill
{
	/// <summary>
	/// スキルデータ
	/// </summary>
	public class CMstSkillData
	{
		public int	id;
		public string	name;
		public int skill_type;
	}

	/// <summary>
	///  スキルデータ
	/// </summary>
	public CMstSkillData[] mst_skill;
	
	/// <summary>
	/// スキル名称取得	
	/// </summary>
	/// <returns>The mst skill name.</returns>
	/// <param name="a_mst_skill_id">A mst skill identifier.</param>
	public string GetMstSkillName(int a_mst_skill_id)
	{
		// Name of the first row with that id; string.Empty when absent.
		for(int i=0; i<mst_skill.Length; i++)
		{
			if( a_mst_skill_id == mst_skill[i].id)
			{
				return mst_skill[i].name;
			}
		}
		
		return string.Empty;
	}

	public int GetMstSkillType( int a_mst_skill_id )
	{
		// Same lookup; 0 when the id is absent.
		for(int i=0; i<mst_skill.Length; i++)
		{
			if( a_mst_skill_id == mst_skill[i].id)
			{
				return mst_skill[i].skill_type;
			}
		}
		
		return 0;
	}
}
