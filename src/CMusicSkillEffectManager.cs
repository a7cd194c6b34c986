using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// スキル演出の状態を持つ (CMusicCalcManager がスキルの付与・発効を知らせる)
/// </summary>
public class CMusicSkillEffectManager
{
	/// <summary>
	/// このフレームに判定があったか
	/// </summary>
	public bool m_bJudge = false;

	/// <summary>
	/// ミスカバーの対象ノートの終端インデックス (2つまで)
	/// </summary>
	public int[] m_MissCoverEndIndex = new int[2];

	/// <summary>
	/// コンボ継続の残りカウント
	/// </summary>
	public int m_ComboCountinuationLimitTime = 0;

	/// <summary>
	/// スキルマーカーフィーバーの残りカウント
	/// </summary>
	public int m_SkillMarkerFeverLimitTime = 0;

	/// <summary>
	/// 発効したスキル
	/// </summary>
	private List<CSkillData> m_EffectList = new List<CSkillData>();

	/// <summary>
	/// 付与中のスキル
	/// </summary>
	private List<CSkillData> m_AppendList = new List<CSkillData>();

	public List<CSkillData> EffectList { get { return m_EffectList; } }
	public List<CSkillData> AppendList { get { return m_AppendList; } }

	/// <summary>
	/// スキルが発効した
	/// </summary>
	public void StateEffectSet( CSkillData a_Data )
	{
		m_AppendList.Remove( a_Data );
		if( !m_EffectList.Contains( a_Data ) )
		{
			m_EffectList.Add( a_Data );
		}
	}

	/// <summary>
	/// スキルが付与された
	/// </summary>
	public void StateAppendSet( CSkillData a_Data )
	{
		m_EffectList.Remove( a_Data );
		if( !m_AppendList.Contains( a_Data ) )
		{
			m_AppendList.Add( a_Data );
		}
	}

	public void Release()
	{
		m_EffectList.Clear();
		m_AppendList.Clear();
		m_MissCoverEndIndex[0] = 0;
		m_MissCoverEndIndex[1] = 0;
		m_ComboCountinuationLimitTime = 0;
		m_SkillMarkerFeverLimitTime = 0;
		m_bJudge = false;
	}
}
