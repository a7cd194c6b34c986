/*
 * Holds per-judge correction rows and returns the correction value for a judge id.
 */
using UnityEngine;

public class CMstJudgeCorrection
{
	public CMstJudgeCorrectionData[] mst_judge_correction;
		
	public int GetJudgeCorrection( int a_mst_judge_id )
	{
		for( int i = 0; i <this.mst_judge_correction.Length; i++ )
		{
			CMstJudgeCorrectionData	judgeCorrectionData = this.mst_judge_correction[i];

			// The first matching row wins; an id with no row gives a correction of 0.
			if( judgeCorrectionData.mst_judge_id == a_mst_judge_id ){ return judgeCorrectionData.correction; }
		}
		return 0;
	}

	public class CMstJudgeCorrectionData
	{
		public int id;
		public int mst_judge_id;
		public int correction;
	}
}
