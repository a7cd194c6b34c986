/*
 * Maps a combo count to a correction value through ranges. It returns the value of the first range
 * containing the count, and 0 when none does.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CMstComboCorrection
{
	public CMstComboCorrectionData[]		mst_combo_correction;

	public int GetComboCorrection( int a_ComboNum )
	{
		for( int i = 0; i < mst_combo_correction.Length; i++ )
		{
			CMstComboCorrectionData data = mst_combo_correction[i];
			// Both bounds are inclusive: with rows 0–9 and 10–49, a count of 10 falls in the
			// second.
			if( data.combo_lower_limit <= a_ComboNum && a_ComboNum <= data.combo_upper_limit ){
				return data.correction;
			}
		}
		
		return 0;
	}
	//-----------------------------------------------------------------------
	public class CMstComboCorrectionData
	{
		public int		id;				// サーバ上のデータのID
		public int		combo_lower_limit;	// コンボ数の下限
		public int		combo_upper_limit;	// コンボ数の上限
		public int		correction;			// 補正値
	}
}
