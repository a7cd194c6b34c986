/// <summary>
/// ウェアマスター
/// </summary>
public class CMstWear
{
	/// <summary>
	/// ウェアデータ
	/// </summary>
	public class CMstWearData
	{
		public string id;
		public int	catalog_no;
		public string	name;
		public string	read_name;
		public int mst_wear_part_id;
		public int accessory_mst_wear_part_id_bits;
		public string	description;
		public int	resource_id;
		public string	sprite_name;
		public int	mst_wear_rarity_id;
		public int	mst_skill_id_1;
		public int	skill_level_1;
		public int	mst_skill_id_2;
		public int	skill_level_2;
		public int	mst_skill_id_3;
		public int	skill_level_3;
		public int	mst_genre_id;
		public int	charm;
		public int	performance;
		public int	tension;
		public int	mst_event_id1;
		public int	event_adjust1;
		public int	mst_event_id2;
		public int	event_adjust2;
		public int	experience;
		public int	synth_skill_base;
		public int	synth_material_coin;
		public int	coin;
		public int	stone_crumb;
		public int	ticket_crumb;
		public int	level_initial;
		public int	max_level_initial;
		public int	grade_initial;
		public int	max_grade;
		public int	levelup_pattern;
		public int	excess_growthup_pattern;
		public int	gradeup_pattern;
		public int	experience_type;
	}
	/// <summary>
	///  ウェアデータ
	/// </summary>
	public CMstWearData[] mst_wear;

	/// <summary>
	/// Wear ids are stored as strings, so the int argument is converted with ToString and compared
	/// by string value: 1001 matches an id of "1001" but not "01001". Returns the first match, or
	/// null.
	/// </summary>
	public CMstWearData GetMstWearData( int a_mst_wear_id )
	{
		for( int i = 0 ; i < mst_wear.Length ; i++ )
		{
			if( a_mst_wear_id.ToString() == mst_wear[i].id )
			{
				return mst_wear[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns max_level_initial of the wear, or 0 when the id is unknown.
	/// </summary>
	public int GetMaxLvInitValue( int a_mst_wear_id )
	{
		int iReturnValue = 0;

		CMstWearData data = GetMstWearData( a_mst_wear_id );
		if( data != null )
		{
			iReturnValue = data.max_level_initial;
		}

		return iReturnValue;
	}

	public string GetCostumeName( int a_mst_wear_id )
	{
		// This default covers both an unknown wear id and a wear whose part is the PasterChara
		// type; only wears of other parts return their own name.
		string strReturnValue = CDefine.kCOSTUME_NONE;		//外れてるアクセサリはNoEquip表記を返す

		CMstWearData data = GetMstWearData( a_mst_wear_id );
		if( data != null && data.mst_wear_part_id != (int)eCostumePart_Type.eCostumePart_Type_PasterChara )
		{
			strReturnValue = data.name;
		}

		return strReturnValue;
	}

	/// <summary>
	/// a_iIndex picks one of three skill slots: 0, 1 and 2 map to mst_skill_id_1 through
	/// mst_skill_id_3. Any other index, or an unknown wear id, returns -1.
	/// </summary>
	public int GetSkillID( int a_mst_wear_id, int a_iIndex )
	{
		int iReturnValue = -1;
		CMstWearData data = GetMstWearData(a_mst_wear_id);

		if (data != null)
		{
			if (a_iIndex == 0)
			{
				iReturnValue = data.mst_skill_id_1;
			}
			else if (a_iIndex == 1)
			{
				iReturnValue = data.mst_skill_id_2;
			}
			else if (a_iIndex == 2)
			{
				iReturnValue = data.mst_skill_id_3;
			}
		}
		return iReturnValue;
	}

	/// <summary>
	/// Uses the same slot rule as GetSkillID but reads skill_level_1 through skill_level_3; an
	/// out-of-range index or an unknown wear gives -1.
	/// </summary>
	public int GetSkillLevel( int a_mst_wear_id, int a_iIndex )
	{
		int iReturnValue = -1;
		CMstWearData data = GetMstWearData(a_mst_wear_id);
		
		if (data != null)
		{
			if (a_iIndex == 0)
			{
				iReturnValue = data.skill_level_1;
			}
			else if (a_iIndex == 1)
			{
				iReturnValue = data.skill_level_2;
			}
			else if (a_iIndex == 2)
			{
				iReturnValue = data.skill_level_3;
			}
		}
		return iReturnValue;
	}

}
