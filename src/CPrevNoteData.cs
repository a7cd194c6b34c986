/*
 * Holds the previous note's marker type, judgement, input type and ID; each is -1 until set.
 */
using UnityEngine;

//前のOBJのデータ情報

public class CPrevNoteData 
{
	public int m_PrevMarkerType = -1;
	public int m_PrevJudge = -1;
	public int m_PrevInputType = -1;
	public int m_PrevNoteId = -1;
}
