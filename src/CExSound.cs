using UnityEngine;

//==============================================================
/**
 * 画面演出の効果音
 * 種類ごとに決まった SE(ファイルID とキューID)を鳴らします
*/
public static class CExSound
{
	/// <summary>
	/// 効果音の種類
	/// </summary>
	public enum KIND
	{
		STAGE_LIST_SLIDE,		// ステージ一覧のスライド
		STAGE_LIST_SCROLL,		// ステージ一覧のスクロール
		RESULT_LVUP,			// リザルトのレベルアップ
		RESULT_GETITEM,			// リザルトのアイテム獲得
		RESULT_GETITEM_MVP,		// リザルトのMVPアイテム獲得
		COINBOX_OPEN_FEW,		// コインボックスを開ける(少し)
		COINBOX_OPEN_MAX,		// コインボックスを開ける(満杯)
		COINBOX_GET,			// コインボックスの受け取り
		MAX,
	}

	private const int kSE_FILE_ID = 7;		// 演出SEのファイルID

	// 種類ごとのキューID(KIND の順)
	private static readonly int[] s_CueID = { 10, 11, 20, 21, 22, 30, 31, 32 };

	/// <summary>
	/// 再生
	/// </summary>
	public static int Play( KIND a_eKind )
	{
		return CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, kSE_FILE_ID, s_CueID[(int)a_eKind] );
	}
}
