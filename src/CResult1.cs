/*
 * Builds the ranking page from the cheer end result. It sums every entry's score, finds the
 * player's row by player id, and fills one panel per row, hiding the rest. The properties hold
 * meaningful values only after Setup has run.
 */
using UnityEngine;

/// <summary>
/// リザルト1ページ目: ステージのランキング (順位・名前・得点) と得点の合計
/// </summary>
public class CResult1 : CWindowBase
{
	/// <summary>
	/// ランキングの行 (上から1位,2位,...)
	/// </summary>
	[SerializeField] private CResultRankPanel[] m_RankPanels;

	/// <summary>
	/// 全員の得点の合計
	/// </summary>
	[SerializeField] private UILabel m_TotalScoreLabel;

	private int m_TotalScore = 0;
	private int m_PlayerRank = 0;
	private int m_PlayerScore = 0;
	private bool m_bPlayerMVP = false;

	/// <summary>
	/// ランキングに載った全員の得点の合計
	/// </summary>
	public int TotalScore { get { return m_TotalScore; } }

	/// <summary>
	/// プレイヤーの順位 (1始まり。載っていなければ 0)
	/// </summary>
	public int PlayerRank { get { return m_PlayerRank; } }

	public int PlayerScore { get { return m_PlayerScore; } }

	public bool IsPlayerMVP { get { return m_bPlayerMVP; } }

	/// <summary>
	/// 応援終了の結果からランキングを作る
	/// </summary>
	public void Setup()
	{
		CAsEndCheer endCheer = CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer;
		string playerID = CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;

		// Reset so that a second Setup call starts fresh instead of adding to the previous totals.
		m_TotalScore = 0;
		m_PlayerRank = 0;
		m_PlayerScore = 0;
		m_bPlayerMVP = false;

		CAsEndCheerRankingData[] ranking = endCheer.stage_ranking_data;
		if( ranking == null )
		{
			// A null ranking is treated as empty: the totals stay 0, PlayerRank stays 0, and every
			// panel is hidden.
			ranking = new CAsEndCheerRankingData[0];
		}
		for( int i = 0; i < ranking.Length; i++ )
		{
			bool isPlayer = ranking[i].usr_player_id == playerID;
			m_TotalScore += ranking[i].total_score;
			if( isPlayer )
			{
				// Rank comes from the array position, so the server's order sets the ranking; the
				// third entry is rank 3. If the player id appears twice, the later row wins.
				m_PlayerRank = i + 1;
				m_PlayerScore = ranking[i].total_score;
				m_bPlayerMVP = ranking[i].is_mvp == 1;
			}

			// Rows beyond the panel count still add to the total but are not shown.
			if( m_RankPanels != null && i < m_RankPanels.Length )
			{
				m_RankPanels[i].userName = ranking[i].name;
				m_RankPanels[i].point = ranking[i].total_score;
				m_RankPanels[i].rank = i + 1;
				m_RankPanels[i].isPlayer = isPlayer;
				m_RankPanels[i].gameObject.SetActive( true );
			}
		}
		// 人数より多い行は隠す
		if( m_RankPanels != null )
		{
			for( int i = ranking.Length; i < m_RankPanels.Length; i++ )
			{
				m_RankPanels[i].gameObject.SetActive( false );
			}
		}

		if( m_TotalScoreLabel != null )
		{
			m_TotalScoreLabel.text = m_TotalScore.ToString();
		}
	}
}
