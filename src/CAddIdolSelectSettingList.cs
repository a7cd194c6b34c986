/*
 * Holds per-idol, per-class display settings for the idol selection screen and answers lookups by
 * idol ID and class ID. Each getter scans add_select_idol_setting_list for the first entry whose
 * IdolID matches, reads ClassData at the class ID minus one, and returns a fixed default when no
 * idol matches.
 */
using UnityEngine;

public class CAddIdolSelectSettingList{
	/// <summary>
	/// Three morph slots come before eMAX, which matches the length of the three-element default
	/// array that GetMorphID returns.
	/// </summary>
	public enum eMORPH_TYPE
	{
		eFACE = 0,
		eLEFT_HAND,
		eRIGHT_HAND,
		eMAX
	}
	public class CClassData {
		public float 	Scale;
		public int		MotCtrlID;
		public int		MorphPackID;
		public float	YRotValue;
		public int[]	MorphID;
	}
	public class CAddIdolSelectSettingListData {
		public int IdolID;
		public CClassData[] ClassData;
	}

	
	public	CAddIdolSelectSettingListData[]	add_select_idol_setting_list;
	
	public float GetYRotValue( int a_mst_character_id , int a_mst_class_id ){
		float val = 0.0f;
		foreach( var x in add_select_idol_setting_list ){
			if( x.IdolID == a_mst_character_id ){
				// Class IDs are one-based, so class 2 reads ClassData[1]; a class ID of 0, or one
				// past the array's length, throws IndexOutOfRangeException.
				val = x.ClassData[a_mst_class_id - 1].YRotValue;
				break;
			}
		}
		return val;
	}

	public float GetScale( int a_mst_character_id , int a_mst_class_id ){
		float val = 1.0f;
		foreach( var x in add_select_idol_setting_list ){
			if( x.IdolID == a_mst_character_id ){
				val = x.ClassData[a_mst_class_id - 1].Scale;
				break;
			}
		}
		return val;
	}

	public int GetMorphPackID( int a_mst_character_id , int a_mst_class_id ){
		int val = -1;
		foreach( var x in add_select_idol_setting_list ){
			if( x.IdolID == a_mst_character_id ){
				val = x.ClassData[a_mst_class_id - 1].MorphPackID;
				break;
			}
		}
		return val;
	}

	public int GetMotCtrlID( int a_mst_character_id , int a_mst_class_id ){
		int val = 1;
		foreach( var x in add_select_idol_setting_list ){
			if( x.IdolID == a_mst_character_id ){
				val = x.ClassData[a_mst_class_id - 1].MotCtrlID;
				break;
			}
		}
		return val;
	}

	public int[] GetMorphID( int a_mst_character_id , int a_mst_class_id ){
		int[] val = new int[3];
		foreach( var x in add_select_idol_setting_list ){
			if( x.IdolID == a_mst_character_id ){
				val = x.ClassData[a_mst_class_id - 1].MorphID;
				break;
			}
		}
		return val;
	}
}
