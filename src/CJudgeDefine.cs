using UnityEngine;

/// <summary>
/// 判定の定数 (CMusicJudge.eJUDGE と同じ並び)
/// </summary>
public class CJudgeDefine
{
	/// <summary>
	/// 判定結果。kNONE はまだ判定していないノート
	/// </summary>
	public static class JUDGE
	{
		public const int kMISS = 0;
		public const int kGOOD = 1;
		public const int kNICE = 2;
		public const int kGREAT = 3;
		public const int kNONE = 4;
		public const int kMAX = 4;
	}
}
