/// <summary>
/// スキルカテゴリマスター
/// </summary>
public class CMstSkillCategory
{
	/// <summary>
	/// スキルカテゴリーデータ
	/// </summary>
	public class CMstSkillCategoryData
	{
		public int	id;
		public string	name;
		public int	icon;
	}
	
	public CMstSkillCategoryData[] mst_skill_category;

	/// <summary>
	/// 指定されたスキルカテゴリIDからスキルカテゴリマスターのアイコン種別情報を取得する。
	/// </summary>
	/// <returns>The icon.</returns>
	/// <param name="a_id">スキルカテゴリID</param>
	public int GetIcon( int a_id )
	{
		// Icon of the first matching category; 0 when absent, so 0 also means not found.
		for( int i = 0 ; i < mst_skill_category.Length ; i++ )
		{
			CMstSkillCategoryData data = mst_skill_category[i];
			if( data.id == a_id )
			{
				return data.icon;
			}
		}
		
		return 0;
	}
}
