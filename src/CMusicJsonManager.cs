/*
 * Requests the live-only master tables from CTableManager in one pass, polls until the table
 * manager stops reporting loading, and releases the same tables afterwards. Call LoadFunc, then
 * LoadWaitFunc each frame until it returns true, then Release when the live ends.
 */
using UnityEngine;

/// <summary>
/// ライブで使うマスタ(JSON)をまとめて読み込み、終わったら解放する
/// </summary>
public class CMusicJsonManager
{
	/// <summary>
	/// ライブで読むマスタ
	/// </summary>
	private CTableManager.eTABLE_TYPE[] m_JsonList =
	{
		CTableManager.eTABLE_TYPE.eMST_MUSIC_CHR_RESOURCE,
		CTableManager.eTABLE_TYPE.eMST_MUSIC_NOTE,
		CTableManager.eTABLE_TYPE.eMST_INPUT_KIND,
		CTableManager.eTABLE_TYPE.eMST_SKILL,
		CTableManager.eTABLE_TYPE.eMST_SKILL_CATEGORY,
		CTableManager.eTABLE_TYPE.eMST_SKILL_CONDITION,
		CTableManager.eTABLE_TYPE.eMST_SKILL_DETAIL,
		CTableManager.eTABLE_TYPE.eMST_SKILL_EFFECT,
		CTableManager.eTABLE_TYPE.eMST_SKILL_MARKER_CHANGE_RATE,
		CTableManager.eTABLE_TYPE.eMST_FAN_GAUGE_LEVEL,
		CTableManager.eTABLE_TYPE.eMST_COMBO_FAN_GAUGE_ADD,
		CTableManager.eTABLE_TYPE.eMST_COMBO_CORRECTION,
		CTableManager.eTABLE_TYPE.eMST_JUDGE_CORRECTION,
		CTableManager.eTABLE_TYPE.eMST_CALCULATION_PARAMETER,
		CTableManager.eTABLE_TYPE.eSETTING_JUDGE_SE,		// CMusicJudge (判定SE)
		CTableManager.eTABLE_TYPE.eVOICE_RESOURCE,			// CMusicSkillButtonEffect (スキルボイス)
		CTableManager.eTABLE_TYPE.eGO_VOICE_RESOURCE,		// CMusicSkillButton / CMusicScoreCalc (カットインボイス)
	};

	/// <summary>
	/// Latches to true once loading has been seen to finish, and is cleared again only by LoadFunc
	/// or Release.
	/// </summary>
	private bool m_bLoadEnd = false;

	/// <summary>
	/// 読み込みリクエスト (同じフレームで全部出す)
	/// </summary>
	public void LoadFunc()
	{
		m_bLoadEnd = false;
		for( int i = 0; i < m_JsonList.Length; i++ )
		{
			CMonoSingleton<CTableManager>.Instance.LoadRequest( m_JsonList[i] );
		}
	}

	/// <summary>
	/// 全部読み終わったら true
	/// </summary>
	public bool LoadWaitFunc()
	{
		// Once the flag is set, isLoad is not asked again, so a later load started elsewhere does
		// not turn this back to false.
		if( !m_bLoadEnd && !CMonoSingleton<CTableManager>.Instance.isLoad() )
		{
			m_bLoadEnd = true;
		}
		return m_bLoadEnd;
	}

	public void Release()
	{
		for( int i = 0; i < m_JsonList.Length; i++ )
		{
			CMonoSingleton<CTableManager>.Instance.ReleaseTable( m_JsonList[i] );
		}
		m_bLoadEnd = false;
	}
}
