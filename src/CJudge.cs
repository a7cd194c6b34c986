using UnityEngine;

/// <summary>
/// 判定結果の種別 (CMusicJudge.eJUDGE と同じ値)
/// </summary>
public class CJudge
{
	public enum eResultType
	{
		eR_MISS = 0,
		eR_GOOD = 1,
		eR_GREAT = 2,
		eR_PERFECT = 3,
		eR_MAX = 4,
	}
}
