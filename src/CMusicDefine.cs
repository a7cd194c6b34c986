using UnityEngine;

/// <summary>
/// ライブ関連の定数
/// </summary>
public class CMusicDefine
{
	/// <summary>
	/// スキルID＝0はスキルなし
	/// </summary>
	public const int INVALID_SKILL_ID = 0;

	/// <summary>
	/// ノートの種別 (譜面の type と同じ値)
	/// </summary>
	public static class eNOTES
	{
		public const int eNOTES_TAP = 0;
		public const int eNOTES_FLICK = 1;
		public const int eNOTES_HOLD = 2;
		public const int eNOTES_SLIDE = 3;
		public const int eNOTES_MAX = 4;
	}

	/// <summary>
	/// マーカー色の数 (CMusicJudge の判定カウントの1段目)
	/// </summary>
	public const int MARKER_MAX = 3;
}
