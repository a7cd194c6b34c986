/*
 * Turns per-frame judgement input into skill activations for one play. Setup builds two active
 * skill entries, the own special skill and the friend or assist skill, plus any passive entries.
 * It registers each entry with the CSkillCheck instance and numbers the entries in sorted id
 * order. CalcSkill is then called frame by frame: it first fills any skipped frames, clears the
 * calculation manager's skill effects, runs each eligible entry through the checker against the
 * shared CSkillEffect, and records the last frame handled. CCheerSkill is a separate value holder
 * for per-checkpoint cheer multipliers and flags, filled by the timeline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CCheerSkill
{
	/// <summary>
	/// Multipliers start at 1.0 so a section without skills leaves values unchanged; the timeline
	/// adds skill_value_x/100 to them, so a value of 20 gives 1.2.
	/// </summary>
	public float PassionSkill1 = 1.0f;
	public float PassionSkill2 = 1.0f;
	public float CharismaSkill1 = 1.0f;
	public float CharismaSkill2 = 1.0f;
	public int StaminaHeal = 0;
	/// <summary>
	/// Bit set of eSKILL_TYPE_BIT values; each eSKILL_TYPE value n maps to bit 1 &lt;&lt; (n - 1),
	/// so CHARISMA_UP_BEFORE (3) becomes 0x4.
	/// </summary>
	public int SkillType = 0;
	public int ActiveSkillNum = 0;
	public enum eSKILL_TYPE
	{
		POINT_UP_BEFORE	= 1,
		POINT_UP_AFTER	= 2,
		CHARISMA_UP_BEFORE	= 3,
		CHARISMA_UP_AFTER	= 4,
		STAMINA_UP	= 5,
	};
	public enum eSKILL_TYPE_BIT
	{
		POINT_UP_BEFORE	= 0x1,
		POINT_UP_AFTER	= 0x2,
		CHARISMA_UP_BEFORE	= 0x4,
		CHARISMA_UP_AFTER	= 0x8,
		STAMINA_UP	= 0x10,
	};
};
///////////////////////////////////////////////////////
///				Skill認識実装クラス
/// 実際の認識、効果決定は下記に委譲
public class CMusicSkill
{
	///--------- structs
	// 初期化用構造体
	public struct stSetupParameter
	{
		// スキルid
		public Int32	m_SpecialSkillId;
		//　スキルレベル
		public Int32	m_SpecialSkillLevel;
		//　スキルタイプ
		public Int32	m_SpecialSkillType;
		// パーツ
		public Int32	m_SpecialSkillMstWearPartId;
		// スキルid
		public Int32	m_FriendSkillId;
		//　スキルレベル
		public Int32	m_FriendSkillLevel;
		//　スキルタイプ
		public Int32	m_FriendSkillType;
		// パッシブスキル
		public Int32[]	m_PassiveSkillIdList;
		public Int32[]	m_PassiveSkillLevelList;
		public Int32[]	m_PassiveSkillTypeList;
		public Int32[]	m_PassiveSkillMstWearPartIdList;
		// true:アシスト false:友情
		public bool	m_bAssistFriendFlag;
	}
	//---------- enum

	// eSKILLTYPE-スキル種別
	public enum eSKILL_TYPE
	{
		/// <summary>
		/// Also the slot index into m_ActiveSkillData: slot 0 holds the own special skill, slot 1
		/// the friend skill, and eMAX (2) sizes the array.
		/// </summary>
		eSPECIAL = 0,
		eFRIEND,
		
		eMAX,
	};
	///--------- datas
	///--------- methods
	public void Setup( stSetupParameter a_param )
	{
		SetupSkillList(a_param);
	}

	public void CalcSkill( bool a_bSpecialPress, bool a_bFriendPress,
	                      int a_frame, int a_judgeResult, int a_note_id, int a_endIndex,
	                      int a_markerType,
			CMusicCalcManager a_calcManager, bool judge_change_only=false )
	{
		// 処理済みフレームは無視
		if( a_judgeResult == 4 && a_frame <= m_LastFrame ) return;
		// Catches up one frame at a time: each recursive call processes m_LastFrame+1 with judge
		// result 4 and advances m_LastFrame. A jump from frame 10 to 13 therefore runs frames 11
		// and 12 first, and from the initial -1 a first call at frame 3 runs frames 0 to 2 first.
		while(a_frame > m_LastFrame+1){
			CalcSkill( a_bSpecialPress, a_bFriendPress,
				m_LastFrame+1, 4, 0, 0,
				0, a_calcManager, false );
		}

		// スキル演算-結果計算前にリセット
		a_calcManager.ClearSkillEffect();

		// アクティブスキル処理
		for( int i = 0; i < m_ActiveSkillData.Length; ++i )
		{
			bool isFriend = false;
			// Slot 0 follows the special-skill press and slot 1 the friend press; the variable
			// carries that press flag to the checker.
			if( i == (int)eSKILL_TYPE.eSPECIAL )
			{
				isFriend = a_bSpecialPress;
			}
			else
			{
				isFriend = a_bFriendPress;
			}

			// With judge_change_only set, only entries flagged m_judgeChangeEffect are run again.
			if(judge_change_only && !m_ActiveSkillData[i].m_judgeChangeEffect)
				continue;
			
			// An entry whose m_processFrame already equals this frame is not run a second time for
			// it.
			if(m_ActiveSkillData[i].m_processFrame != a_frame)
			{
				m_SkillChecker.InvocationCheck( ref m_ActiveSkillData[i], isFriend, a_frame,
					 a_judgeResult, a_note_id, a_endIndex, a_markerType,
					a_calcManager, m_SkillEffect );
			}
		}

		// パッシブスキル処理
		if( m_PassiveSkillData != null )
		{
			for( int i = 0; i < m_PassiveSkillData.Length; ++i )
			{
				if(judge_change_only && !m_PassiveSkillData[i].m_judgeChangeEffect)
					continue;
				
				if(m_PassiveSkillData[i].m_processFrame != a_frame)
				{
					// Passive entries are always passed a pressed flag of true.
					m_SkillChecker.InvocationCheck( ref m_PassiveSkillData[ i ], true, a_frame, 
					                               a_judgeResult, a_note_id, a_endIndex, a_markerType,
					                               a_calcManager, 
					                               m_SkillEffect			);
				}
			}
		}

		// LastFrame更新
		if( a_frame > m_LastFrame ) m_LastFrame = a_frame;

		// エフェクト付与フラグをtrueにする
		a_calcManager.AddEffectFlag();
	}

	public CSkillData GetActiveSkillData( CMusicSkill.eSKILL_TYPE a_type )
	{
		// No range check: only eSPECIAL and eFRIEND index a valid slot, and eMAX is out of range.
		return m_ActiveSkillData[ (int)a_type ];
	}

	public int GetPassiveSkillDataNum()
	{
		if( m_PassiveSkillData != null )
		{
			return m_PassiveSkillData.Length;
		}
		return 0;
	}

	public CSkillData GetPassiveSkillData( int a_Index )
	{
		// Returns null when there are no passives or the index is at or past their count.
		if( m_PassiveSkillData != null && m_PassiveSkillData.Length > a_Index )
		{
			return m_PassiveSkillData[a_Index];
		}
		return null;
	}
	// スキルマーカー無視できるかどうか
	// 条件：アクティブスキルの全てが
	// 1.未発動かつスキルカウント0　２．スキル状態がAPPENDかEFFECT
	// のどちらかを満たしている時
	public bool IsSkillMarkerIgnored()
	{
		int count = 0;
		for( int i=0;i<m_ActiveSkillData.Length;++i )
		{
			// スキル総数のうち、どちらも、未発動かつスキルカウントなしになったら
			if(m_ActiveSkillData[i].m_state == CSkillData.eSTATE.eNONE)
			{
				if(m_ActiveSkillData[i].m_skillCount == 0)
				{
					count++;
				}
			}
			else if( m_ActiveSkillData[i].m_state == CSkillData.eSTATE.eAPPEND ||
			        m_ActiveSkillData[i].m_state == CSkillData.eSTATE.eEFFECT )
			{
				count++;
			}
		}
		// The active array has exactly eMAX (2) slots, so this holds only when both slots qualify.
		return count >= 2;
	}

	//---------- privates
	private void SetupSkillList( stSetupParameter a_param )
	{
		CMstCalculationParameter mstCalcPrm = CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter;
		// Active and passive entries are collected together so that one sorted order numbers them
		// all.
		List<CSkillData> l = new List<CSkillData>();	// ソート用

		// アクティブスキルセットアップ
		for( int i = 0; i < m_ActiveSkillData.Length; ++i )
		{
			m_ActiveSkillData[ i ] = new CSkillData();

			if( i == (int)eSKILL_TYPE.eSPECIAL )
			{
				// 自分のスキル
				m_ActiveSkillData[ i ].m_id				= a_param.m_SpecialSkillId;
				m_ActiveSkillData[ i ].m_level			= a_param.m_SpecialSkillLevel;
				m_ActiveSkillData[ i ].m_type			= a_param.m_SpecialSkillType;
				m_ActiveSkillData[ i ].m_skillKind		= CSkillData.eKind.kMySpecial;
				// Only the own special skill copies a wear part id; the friend entry keeps the
				// CSkillData default.
				m_ActiveSkillData[ i ].m_mst_wear_part_id = a_param.m_SpecialSkillMstWearPartId;
			}
			else
			{
				// フレンドスキル
				m_ActiveSkillData[ i ].m_id				= a_param.m_FriendSkillId;
				m_ActiveSkillData[ i ].m_level			= a_param.m_FriendSkillLevel;
				m_ActiveSkillData[ i ].m_type			= a_param.m_FriendSkillType;
				m_ActiveSkillData[ i ].m_skillKind		= a_param.m_bAssistFriendFlag ? 
					CSkillData.eKind.kOthers :	// アシスト
					CSkillData.eKind.kFriend;			// 友情
			}
			l.Add( m_ActiveSkillData[ i ] );	// ソート用

			// スキルチェックの初期化関数を呼び出す
			m_SkillChecker.InitSkill( ref m_ActiveSkillData[ i ] );
		}

		// パッシブスキルセットアップ
		if( a_param.m_PassiveSkillIdList != null )
		{
			// The level, type and wear-part lists are indexed alongside the id list, so each must
			// be at least as long as it.
			m_PassiveSkillData = new CSkillData[ a_param.m_PassiveSkillIdList.Length ];
			for( int i = 0; i < a_param.m_PassiveSkillIdList.Length; ++i )
			{
				m_PassiveSkillData[ i ] = new CSkillData();

				m_PassiveSkillData[ i ].m_id			= a_param.m_PassiveSkillIdList[ i ];
				m_PassiveSkillData[ i ].m_level			= a_param.m_PassiveSkillLevelList[ i ];
				m_PassiveSkillData[ i ].m_type			= a_param.m_PassiveSkillTypeList[ i ];
				m_PassiveSkillData[ i ].m_skillKind		= CSkillData.eKind.kPassive;
				m_PassiveSkillData[ i ].m_mst_wear_part_id = a_param.m_PassiveSkillMstWearPartIdList[ i ];
				l.Add( m_PassiveSkillData[ i ] );	// ソート用
			
				// スキルチェックの初期化関数を呼び出す
				m_SkillChecker.InitSkill( ref m_PassiveSkillData[ i ] );
			}
		}

		// スキルをIDでソート
		l.Sort(delegate(CSkillData a, CSkillData b){
			// The same object compares equal; otherwise entries order by id, then level, then wear
			// part id, each ascending. Two distinct entries equal on all three are logged as an
			// error and treated as equal, which leaves their relative order to List.Sort.
			if( a == b )
			{
				return 0;
			}
			if( a.m_id != b.m_id )
			{
				// idで昇順
				return a.m_id - b.m_id;
			}
			if( a.m_level != b.m_level )
			{
				// levelで昇順
				return a.m_level - b.m_level;
			}
			if( a.m_mst_wear_part_id != b.m_mst_wear_part_id )
			{
				// パーツで昇順
				return a.m_mst_wear_part_id - b.m_mst_wear_part_id;
			}
			Debug.LogError("cannot sort uniquely");
			return 0;
		});

		// ソートしたスキルにindexを付与
		int idx = 0;
		// Indices run 0, 1, 2 over the sorted entries, skipping entries with id 0, which keep
		// their previous m_index. For ids 7, 0 and 3 the order is 0, 3, 7, so id 3 gets 0 and id 7
		// gets 1.
		foreach( CSkillData d in l )
		{
			if( d.m_id == 0 )				
			{
				//　スキルIDが０の場合は処理しない!!
			}
			else
			{
				d.m_index = idx;
				++idx;			
			}

		}

	}
	public Int32 GetLastFrame(){ return m_LastFrame; }

	// クラスメンバ
	private CSkillCheck			m_SkillChecker = new CSkillCheck();
	private CSkillEffect		m_SkillEffect = new CSkillEffect();

	// 主演スキル
	private CSkillData[]	m_ActiveSkillData = new CSkillData[ (int)CMusicSkill.eSKILL_TYPE.eMAX ];
	// 助演スキル
	private CSkillData[]	m_PassiveSkillData;

	/// <summary>
	/// -1 means no frame processed yet; CalcSkill raises it to the highest frame handled.
	/// </summary>
	private Int32			m_LastFrame = -1;	// ここまで計算した




}
