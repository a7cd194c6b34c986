/*
 * Takes the experience gained as after minus before from the cheer end result, gives each gauge
 * its table lookups and its before, after and level values, and shows the gains. StartExpAnim runs
 * the drop window and both gauges together but waits only on the player gauge. EndExpAnim stops
 * everything and snaps both gauges. Setup must run before either.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// リザルト2ページ目: プレイヤーとアイドルの経験値ゲージ、ドロップしたアイテム
/// </summary>
public class CResult2 : CWindowBase
{
	[SerializeField] private CResultExpGauge m_PlayerExpGauge;
	[SerializeField] private CResultExpGauge m_CharaExpGauge;
	[SerializeField] private CResultDownWindow m_DownWindow;

	/// <summary>
	/// 獲得経験値の表示
	/// </summary>
	[SerializeField] private UILabel m_PlayerGetExpLabel;
	[SerializeField] private UILabel m_CharaGetExpLabel;

	/// <summary>
	/// リザルトのアイドル (CResultMain が設定する)
	/// </summary>
	[HideInInspector] public CCharacter m_ActorChara;

	/// <summary>
	/// 経験値のアニメーション中
	/// </summary>
	[HideInInspector] public bool isPlaying = false;

	private int m_PlayerGetExp = 0;
	private int m_CharaGetExp = 0;

	/// <summary>
	/// このライブで増えたプレイヤー経験値
	/// </summary>
	public int PlayerGetExp { get { return m_PlayerGetExp; } }

	/// <summary>
	/// このライブで増えたアイドル経験値
	/// </summary>
	public int CharaGetExp { get { return m_CharaGetExp; } }

	/// <summary>
	/// 応援終了の結果から経験値ゲージとドロップを作る
	/// </summary>
	public void Setup( CMstPlayerExperience a_PlayerExp, CMstCharacterExperience a_CharaExp )
	{
		CAsEndCheer endCheer = CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer;

		// Example: a before value of 1200 and an after value of 1500 give a gain of 300.
		m_PlayerGetExp = endCheer.pl_after_experience - endCheer.pl_before_experience;
		m_CharaGetExp = endCheer.ch_after_experience - endCheer.ch_before_experience;

		if( m_PlayerExpGauge != null )
		{
			m_PlayerExpGauge.GetInitExpValue = a_PlayerExp.GetInitExpValue;
			m_PlayerExpGauge.GetNextExpValue = a_PlayerExp.GetNextExpValue;
			m_PlayerExpGauge.SetValue( endCheer.pl_before_experience, endCheer.pl_after_experience, endCheer.pl_level );
		}
		if( m_CharaExpGauge != null )
		{
			m_CharaExpGauge.GetInitExpValue = a_CharaExp.GetInitExpValue;
			m_CharaExpGauge.GetNextExpValue = a_CharaExp.GetNextExpValue;
			m_CharaExpGauge.SetValue( endCheer.ch_before_experience, endCheer.ch_after_experience, endCheer.ch_level );
		}
		if( m_PlayerGetExpLabel != null )
		{
			m_PlayerGetExpLabel.text = m_PlayerGetExp.ToString();
		}
		if( m_CharaGetExpLabel != null )
		{
			m_CharaGetExpLabel.text = m_CharaGetExp.ToString();
		}
		// The drop window is set up only when the result carries drop data.
		if( m_DownWindow != null && endCheer.drop_item_data != null )
		{
			m_DownWindow.Setup();
		}
	}

	/// <summary>
	/// 経験値ゲージとドロップのアニメーション開始
	/// </summary>
	public void StartExpAnim()
	{
		isPlaying = true;
		StartCoroutine( ExpAnim() );
	}

	private IEnumerator ExpAnim()
	{
		if( m_DownWindow != null )
		{
			// The drop and character animations run alongside and are not waited on.
			StartCoroutine( m_DownWindow.Anim() );
		}
		if( m_CharaExpGauge != null )
		{
			StartCoroutine( m_CharaExpGauge.ExpAnim() );
		}
		if( m_PlayerExpGauge != null )
		{
			// Only the player gauge is awaited. The character gauge is then forced to its end
			// state whether or not its own animation has finished. With no player gauge, it is
			// snapped at once.
			yield return StartCoroutine( m_PlayerExpGauge.ExpAnim() );
		}
		if( m_CharaExpGauge != null )
		{
			m_CharaExpGauge.AnimEnd();
		}
		isPlaying = false;
	}

	/// <summary>
	/// アニメーションを飛ばして最後の状態にする
	/// </summary>
	public void EndExpAnim()
	{
		// Every coroutine here was started on this component, so this also stops the drop and
		// gauge animations that ExpAnim began.
		StopAllCoroutines();
		if( m_PlayerExpGauge != null )
		{
			m_PlayerExpGauge.AnimEnd();
		}
		if( m_CharaExpGauge != null )
		{
			m_CharaExpGauge.AnimEnd();
		}
		isPlaying = false;
	}
}
