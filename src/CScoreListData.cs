/*
 * Pairs a checkpoint number with the score reached at it; both default to 0.
 */
using UnityEngine;

//ライブ終了時に送るスコアの内容
public class CScoreListData
{
	public int m_CheckPoint = 0;
	public int m_Score = 0;

	public CScoreListData()
	{
		m_CheckPoint = 0;
		m_Score = 0;
	}

	public CScoreListData(int a_checkpoint,int a_score)
	{
		m_CheckPoint = a_checkpoint;
		m_Score = a_score;
	}
}
