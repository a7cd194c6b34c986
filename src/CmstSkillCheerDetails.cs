/// <summary>
/// Stores cheer skill detail rows and offers one getter per field, each keyed by mst_skill_id.
/// Every getter rescans the array from the start and returns the field of the first matching row,
/// so reading several fields of one skill costs one scan each. An unknown id gives string.Empty
/// from the detail getter and 0 from the numeric ones, so a missing row cannot be told apart from a
/// stored zero.
/// </summary>
public class CMstSkillCheerDetails
{
	public class CMstSkillCheerDetailsData
	{
		public int	mst_skill_id;
		public int	target;
		public string	detail;
		public int	base_rate;
		public int	level_rate;
		public int	val_x;
		public int	val_y;
		public int skill_type;
	}
	
	public CMstSkillCheerDetailsData[] mst_skill_cheer_details;
	
	/// <summary>
	/// Returns the detail text itself, not a row object, unlike the similarly named lookup in the
	/// skill detail master.
	/// </summary>
	public string GetMstSkillDetail(int a_mst_skill_id){
		
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].detail;
			}
		}
		return string.Empty;
	}
	
	public int GetMstSkillType (int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].skill_type;
			}
		}
		return 0;
	}

	public int GetMstValX(int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].val_x;
			}
		}
		return 0;
	}
	
	public int GetMstValY(int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].val_y;
			}
		}
		return 0;
	}
	
	public int GetMstTarget(int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].target;
			}
		}
		return 0;
	}
	
	public int GetMstBaseRate(int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].base_rate;
			}
		}
		return 0;
	}
	
	public int GetMstLevelRate(int a_mst_skill_id){
		for(int i=0; i<mst_skill_cheer_details.Length; i++)
		{
			if(a_mst_skill_id == mst_skill_cheer_details[i].mst_skill_id){
				return mst_skill_cheer_details[i].level_rate;
			}
		}
		return 0;
	}
	
}
