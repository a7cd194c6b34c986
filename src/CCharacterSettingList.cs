/*
 * Stores eye movement values per idol, four directional values for each eye, and looks up an
 * idol's entry by ID.
 */
using UnityEngine;


public class CCharacterSettingList {
    public class CEyeValue {
        public float RightVal;
        public float LeftVal;
        public float UpVal;
        public float DownVal;
    }
    public class CEyeData {
        public CEyeValue RightEye;
        public CEyeValue LeftEye;
    }

    public class CCharaSettingData {
        public int IdolID;
        public CEyeData EyeData;
    }

		
		public CCharaSettingData[] CharaSettingList;
    
		/// <summary>
		/// Returns the first entry whose IdolID matches, or null when none does.
		/// </summary>
		public CCharaSettingData GetSettingData( int a_mst_character_id ){
				foreach( var x in CharaSettingList ){
						if( x.IdolID == a_mst_character_id ){
								return x;
						}
				}
				return null;
		}

}
