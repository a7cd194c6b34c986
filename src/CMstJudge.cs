/*
 * Holds judge master rows, each an id and a name, with no lookup method.
 */
using UnityEngine;

public class CMstJudge
{
	public CMstJudgeData[] mst_judge;
	public class CMstJudgeData
	{
		public int		id;
		public string	name;
	}
}
