using UnityEngine;
using System.Collections.Generic;

public class CMusicCalcManager
{
	private CMusicJudge m_Judge = new CMusicJudge();
	private CMusicPartsManager m_PartsMgr;

	private CMusicRand m_MusicRand = new CMusicRand();

	// グレードUpアドオン
	private CMusicSkill m_Skill = new CMusicSkill();

	// ノートごとの判定結果
	private List<CNoteButtonBase> m_JudgeList = new List<CNoteButtonBase>();

	// グレードゲージ増加量補正（千分率）
	private float m_iFanGaugeGrowthUpMul = 1000.0f;

	// スキルマーカー出現量増加（加算）
	private int m_iSkillMarkerAppearUpAdd = 0;

	// スキルマーカー出現量増加（千分率）
	private int m_iSkillMarkerAppearUpMul = 1000;

	// ラッキーマーカー出現量増加（加算）
	private int m_iLuckyMarkerAppearUpAdd = 0;

	// ラッキーマーカー出現量増加（千分率）
	private int m_iLuckyMarkerAppearUpMul = 1000;

	// スキルフィーバー増加（千分率）
	private int m_iSkillFeverMul = 1000;

	// ラッキーフィーバー増加（千分率）
	private int m_iLuckyFeverMul = 1000;

	// ラッキーマーカー出現パワー増加（加算）
	private int m_iLuckyMarkerPowerAdd = 0;

	// 判定ランクUP（加算）
	private int m_iJudgeRankUpAdd = 0;

	// コンボを途切れさせない
	private bool m_bComboContinue = false;

	// 得点増加、この分子が0超えてたらプラスする（加算）
	private int m_iScoreBonusAdd = 0;

	// 得点増加（千分率）
	private int m_iScoreBonusMul = 1000;

	// ミスしてもノートクリアできる
	private bool m_bMissClear = false;

	// スキルマーカーのタイミングでスキルが起動しない（最後のノートを除く）
	private bool m_bLastSkillMarker = false;

	// このノートの総数
	public int m_noteCount = 0;

	// ムービー再生時は一時停止するかフラグ（リカバリーで使用）
	private bool m_bPause;

	// コンボアニメーション用変数
	private int			m_lastCombo;

	// 演出を担当するマネージャ
	public CMusicSoundManager m_SoundMgr;
	public CMusicSkillEffectManager m_SkillEffectMgr;

	public CMusicJudge GetJudge{
		get{ return m_Judge; }
	}
	public CMusicRand GetRand{
		get{ return m_MusicRand; }
	}

	
	public struct stSetupParameter{
		public CMusicPartsManager m_PartsMgr;
		public CMusicSkill.stSetupParameter m_SkillParam;

		// 乱数のシード値
		public int m_Seed;
		
		// CMusicSoundManager を入れる
		public	CMusicSoundManager 	m_SoundMgr;
		
		// CMusicSkillEffectManager を入れる
		public	CMusicSkillEffectManager m_SkillEffectMgr;
		
		//演出を持っているnote数の総数（スキルスキルゲージを計算するために使う）
		public	int	m_noteCount;
	};

	public CMusicCalcManager()
	{
	}

	
	public	void	Setup( stSetupParameter a_param )
	{
		m_PartsMgr = a_param.m_PartsMgr;
		m_Judge.Setup();
		m_Skill.Setup( a_param.m_SkillParam );
		m_MusicRand.SetSeed( a_param.m_Seed );

		// ２回乱数を回して規則性をさける
		m_MusicRand.GetRandValue();
		m_MusicRand.GetRandValue();

		// スキルエフェクトマネージャを保持
		m_SkillEffectMgr = a_param.m_SkillEffectMgr;
		m_SoundMgr = a_param.m_SoundMgr;
		m_noteCount = a_param.m_noteCount;
	}
	
	public void Release()
	{
		m_Judge.Release();
	}
	
	public void Update()
	{
		if( m_bPause == true ){
			return;
		}
		int frame = m_SoundMgr.GetFrame() - m_Judge.m_OffsetFrame;

		for( int i=0; i<m_JudgeList.Count; ++i )
		{
			m_SkillEffectMgr.m_bJudge = true;
			int judgeResult = CalcJudge( m_JudgeList[i] );
			// ゲージの計算
			// Calc ScoreBonus before Combo
			CalcGauge(judgeResult);
			if( judgeResult == CMusicJudge.eMusicJudge.Miss ) CalcCombo(judgeResult);
			CalcScore(judgeResult);
			if( judgeResult != CMusicJudge.eMusicJudge.Miss ) CalcCombo(judgeResult);
			m_JudgeList[i].SetJudgeParameter( judgeResult );
		}

		frame--;
		CalcSkill( frame );

		// 判定があったノートのみスキル発動回数を更新
		SkillCountUpdate();

		m_JudgeList.Clear();
	}

	// スキル発動回数を更新
	public void SkillCountUpdate()
	{
		//スキルメーターカウント更新
		CSkillData skillData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eSPECIAL);
		if(skillData != null) {
			if (skillData.m_state == CSkillData.eSTATE.eAPPEND || skillData.m_state == CSkillData.eSTATE.eEFFECT)
			{
				m_PartsMgr.GetSpecialSkill.SetCount( skillData.m_count );
			}
			else
			{
				m_PartsMgr.GetSpecialSkill.InvocationEnd();
				m_PartsMgr.GetSpecialSkill.SetCount( skillData.m_skillCount );
			}
		}
		//友達スキルメーターカウント更新
		skillData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eFRIEND);
		if(skillData != null) {
			if (skillData.m_state == CSkillData.eSTATE.eAPPEND || skillData.m_state == CSkillData.eSTATE.eEFFECT)
			{
				m_PartsMgr.GetFriendSkill.SetCount( skillData.m_count );
			}
			else
			{
				m_PartsMgr.GetFriendSkill.InvocationEnd();
				m_PartsMgr.GetFriendSkill.SetCount( skillData.m_skillCount );
			}
		}
	}

	public void AddJudgeList( CNoteButtonBase a_button )
	{
		m_JudgeList.Add( a_button );
	}


	public void					Pause( bool a_bPause )
	{
		m_bPause = a_bPause;
	}
	//! Save
	public void RecoverySave()
	{
	}

	//! Load
	public void RecoveryLoad()
	{
	}

	// 判定を行う
	// @param	button	判定対象のインスタンス
	// @return	判定結果 eMusicJudge
	private int CalcJudge( CNoteButtonBase button )
	{
		bool bSpecialSkillPress = m_PartsMgr.GetSpecialSkill.m_bPress;
		bool bFriendSkillPress = m_PartsMgr.GetFriendSkill.m_bPress;
		m_Skill.CalcSkill( bSpecialSkillPress, bFriendSkillPress, button.UnoffsetFrame, button.m_JudgeResult, button.m_NoteData.m_Id, button.m_EndIndex, button.m_MarkerType, this, true );
		m_Judge.Judge( button, m_iJudgeRankUpAdd, m_bMissClear );
		m_Skill.CalcSkill( bSpecialSkillPress, bFriendSkillPress, button.UnoffsetFrame, button.m_JudgeResult, button.m_NoteData.m_Id, button.m_EndIndex, button.m_MarkerType, this );
		
		return button.m_JudgeResult;
	}
	
	// コンボを計算
	// @param	Judge	判定結果 eMusicJudge
	private void CalcCombo( int Judge )
	{
		CMusicCombo combo = m_PartsMgr.GetCombo;
		if( Judge == CMusicJudge.eMusicJudge.Miss ){
				if( m_bComboContinue == true ){
					// ミスだけど、ストックがあったら付ける
				}
				else{
					combo.SetCombo(0);
				}
		}
		else{
			combo.AddCombo(1);
		}

		m_lastCombo = combo.NowCombo;
	}
	
	// 得点を計算
	// @param	Judge	判定結果 eMusicJudge
	private void CalcScore( int Judge )
	{
		if( Judge == CMusicJudge.eMusicJudge.Miss ){
			return;
		}
		
		// ScoreBonusの計算をしてからComboの計算をする
		CMusicParameter musicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		CMusicScore score = m_PartsMgr.GetScore;
		CMusicCombo combo = m_PartsMgr.GetCombo;

		float noteScore = (float)musicParam.score_base;
		float judgeCoeff = m_Judge.GetJudgeCoeff(Judge);
		float comboConeff = combo.GetComboCoeff();
		int		luckyBonusMul = m_iScoreBonusMul;
		int		luckyBonusAdd = m_iScoreBonusAdd;
		float addScore = noteScore*judgeCoeff*comboConeff + noteScore*(luckyBonusMul-1000)/1000.0f	+ luckyBonusAdd/1000;
#if UNITY_EDITOR
		Debug.Log( "++++++++++++++++++++++++++++++++++++" );
		Debug.Log( "Score = " + score.NowScore );
		Debug.Log( "noteScore = " + noteScore );
		Debug.Log( "judgecoeff = " + judgeCoeff );
		Debug.Log( "+" + ((int)addScore).ToString() );
		Debug.Log( "++++++++++++++++++++++++++++++++++++" );
#endif
		score.AddScore((int)addScore);
	}
	
	// 応援ゲージを計算
	// @param	Judge	判定結果 eMusicJudge
	private void CalcGauge( int Judge )
	{
		CMusicGauge gauge = m_PartsMgr.GetGauge;
		CMusicParameter musicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		float add;
		if( Judge == CMusicJudge.eMusicJudge.Miss ){
			add = CMonoSingleton<CTableManager>.Instance.m_MstComboFanGaugeAdd.GetCommboAdd( 
							musicParam.mst_music_id, musicParam.mst_style_id, musicParam.mst_rhythm_difficulty_id, -1 );
		}
		else{
			// マイナスになっていなければ応援ゲージが増える
			add = CMonoSingleton<CTableManager>.Instance.m_MstComboFanGaugeAdd.GetCommboAdd( 
							musicParam.mst_music_id, musicParam.mst_style_id, musicParam.mst_rhythm_difficulty_id, m_PartsMgr.GetCombo.NowCombo + 1 );
			add = add * m_iFanGaugeGrowthUpMul / 1000.0f;
		}
		gauge.AddGauge( add );
	}
	
	// スキル発動処理
	// @param	frame	現在のフレーム
	private void CalcSkill( int frame )
	{
		if( frame <= 0 ) return;
		bool bSpecialSkillPress = m_PartsMgr.GetSpecialSkill.m_bPress;
		bool bFriendSkillPress = m_PartsMgr.GetFriendSkill.m_bPress;
		m_Skill.CalcSkill( bSpecialSkillPress, bFriendSkillPress, frame, 4, 0, 0, 0, this );
		CSkillData myselfData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eSPECIAL);
		if( myselfData != null ){
        	if( myselfData.m_bEffect == true ){
				myselfData.m_bEffect = false;
				m_PartsMgr.SkillExec( true, myselfData.m_bInvocation );
			}
		}
		CSkillData friendData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eFRIEND);
		if( friendData != null ){
        	if( friendData.m_bEffect == true ){
				friendData.m_bEffect = false;
				m_PartsMgr.SkillExec( false, friendData.m_bInvocation );
			}
		}
	}
	
	// 楽曲開始時に初期発動スキルを計算
	public void CalcInitialSkill()
	{
		m_Skill.CalcSkill( false, false, 0, 4, 0, 0, 0, this );
	}
	
	// スキルの発動を処理
	// @param	data スキルデータ
	private void AppliedSkill(CSkillData data)
	{
		if( data.m_state == CSkillData.eSTATE.eNONE ){
			return;
		}

		if( data.m_state == CSkillData.eSTATE.eEFFECT ){
			m_SkillEffectMgr.StateEffectSet(data);
		}
		else if( data.m_state == CSkillData.eSTATE.eAPPEND ){
			m_SkillEffectMgr.StateAppendSet(data);
		}
		switch( data.m_type)
		{
		case CSkillData.eSKILL_TYPE.MissClear:
			if( data.m_state == CSkillData.eSTATE.eEFFECT ){
				// MissClear エフェクト対象インデックス
				int Index = 0;
				if( (m_SkillEffectMgr.m_MissCoverEndIndex[Index] != 0) 
					 && (m_SkillEffectMgr.m_MissCoverEndIndex[Index] != data.m_endIndex)){
				    Index = 1;
				}
				m_SkillEffectMgr.m_MissCoverEndIndex[Index] = data.m_endIndex;
			}
			break;
		case CSkillData.eSKILL_TYPE.ComboCountinuation:
			m_SkillEffectMgr.m_ComboCountinuationLimitTime = data.m_count;
			break;
		case CSkillData.eSKILL_TYPE.SkillMarkerFever:
			m_SkillEffectMgr.m_SkillMarkerFeverLimitTime = data.m_count;
			break;
		}
		data.m_justAppend = false;
	}

	// スキル効果をクリア
	public void ClearSkillEffect()
	{
		m_iFanGaugeGrowthUpMul = 1000.0f;
		m_iSkillMarkerAppearUpAdd = 0;
		m_iSkillMarkerAppearUpMul = 1000;
		m_iLuckyMarkerAppearUpAdd = 0;
		m_iLuckyMarkerAppearUpMul = 1000;
		m_iSkillFeverMul = 1000;
		m_iLuckyFeverMul = 1000;
		m_iLuckyMarkerPowerAdd = 0;
		m_Judge.m_OffsetJudgeFrame = 0;
		m_iJudgeRankUpAdd = 0;
		m_bComboContinue = false;
		m_iScoreBonusAdd = 0;
		m_iScoreBonusMul = 1000;
		m_bMissClear = false;
	}
	
	//! 演出用のフラグを追加する（全てのノートが作られて必要な情報が確定した後にすること）
	public void AddEffectFlag()
	{
		for( int i=0; i<2; ++i )
		{
			CSkillData skillData = m_Skill.GetActiveSkillData((CMusicSkill.eSKILL_TYPE)i);
			if( skillData != null )
			{
				AppliedSkill(skillData);
			}
		}
	}

	public int LastCombo
	{
		get{ return m_lastCombo; }
	}

	public int Combo
	{
		get
		{
			CMusicCombo combo = m_PartsMgr.GetCombo;
			return combo.NowCombo;
		}
	}

	public int MaxCombo
	{
		get
		{
			CMusicCombo combo = m_PartsMgr.GetCombo;
			return combo.MaxCombo;
		}
	}

	public float Score
	{
		get
		{
			CMusicScore score = m_PartsMgr.GetScore;
			return score.NowScore;
		}
	}

	// 自分スキルボタン 押下フラグ
	public bool SpecialSkillPress
	{
		get{ return m_PartsMgr.GetSpecialSkill.m_bPress; }
	}

	// 応援ゲージの値を取得する
	public float FanGauge
	{
		get
		{
			CMusicGauge gauge = m_PartsMgr.GetGauge;
			return gauge.GaugePoint;
		}
	}

	// 応援ゲージの%を取得する
	public float FanGaugePercent
	{
		get
		{ 
			CMusicGauge gauge = m_PartsMgr.GetGauge;
			float percent = gauge.GaugePoint * 100.0f / gauge.GaugeMax;
			return percent;
		}
	}

	// 応援ゲージのレベルを取得する
	public int FanGaugeLevel
	{
		get
		{
			CMusicGauge gauge = m_PartsMgr.GetGauge;
			return gauge.GaugeLevel;
		}
	}

	//スキルマーカーが出現しない理由が DressUpUsed であるか
	public bool IsSkillMarkerIgnored
	{
		get
		{
			return m_Skill.IsSkillMarkerIgnored();
		}
	}

	//スキルマーカー出現の最終フレームの取得
	public int SkillFrame
	{
		get
		{
			return m_Skill.GetLastFrame();
		}
	}

	//グレードゲージ増加00%up
	public void MulFanGaugeGrowthUp( int value )
	{
		m_iFanGaugeGrowthUpMul += ((int)value - 1000);
	}
	//スキルマーカー出現量増加（加算）
	public void AddSkillMarkerAppearUp( int value )
	{
		m_iSkillMarkerAppearUpAdd += value;
	}
	//スキルマーカー出現量増加（%）
	public void MulSkillMarkerAppearUp( int value )
	{
		m_iSkillMarkerAppearUpMul += ((int)value - 1000);
	}
	//ラッキーマーカー出現量増加（加算）
	public void AddLuckyMarkerAppearUp( int value )
	{
		m_iLuckyMarkerAppearUpAdd += value;
	}
	//ラッキーマーカー出現量増加（%）
	public void MulLuckyMarkerAppearUp( int value )
	{
		m_iLuckyMarkerAppearUpMul += ((int)value - 1000);
	}
	//スキルフィーバー増加（%）
	public void MulSkillFever( int value )
	{
		m_iSkillFeverMul += ((int)value - 1000);
	}
	//ラッキーフィーバー増加（%）
	public void MulLuckyFever( int value )
	{
		m_iLuckyFeverMul += ((int)value - 1000);
	}
	//ラッキーマーカー出現パワー増加（加算）
	public void AddLuckyMarkerPower( int value )
	{
		m_iLuckyMarkerPowerAdd += value;
	}
	//判定の出るタイミング増加（加算）
	public void AddNoteJudgeReinforce( int value )
	{
		m_Judge.m_OffsetJudgeFrame += value;
	}
	//判定ランクUP（加算）
	public void AddRankUp( int value )
	{
		m_iJudgeRankUpAdd += value;
	}
	// コンボを途切れさせない
	public void SetComboContinue()
	{
		m_bComboContinue = true;
	}
	// 付加点
	public void AddExtraCombo( int value )
	{
		CMusicCombo combo = m_PartsMgr.GetCombo;
		combo.AddCombo(((int)value / 1000));
	}
	// 得点増加（加算）
	public void AddScorePlus( int value )
	{
		CMusicScore score = m_PartsMgr.GetScore;
		score.AddScore((int)value / 1000);
	}
	// スコアボーナス（倍率）
	public void MulScoreBonus( int value )
	{
		m_iScoreBonusMul += ((int)value - 1000);
	}
	// スコアボーナス（加算）
	public void AddScoreBonus( int value )
	{
		m_iScoreBonusAdd += value;
	}
	// 味方スキル残カウント減少
	public void AddMyselfSkillCountdown( int value )
	{
		CSkillData skillData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eSPECIAL);
		skillData.m_skillCount -= value;
	}
	// 友達スキル残カウント減少
	public void AddFriendSkillCountdown( int value )
	{
		CSkillData skillData = m_Skill.GetActiveSkillData(CMusicSkill.eSKILL_TYPE.eFRIEND);
		skillData.m_skillCount -= value;
	}
	// ミスしてもノートクリアできる
	public void SetMissClear()
	{
		m_bMissClear = true;
	}
	// グレードゲージ増加
	public void AddFanGaugeUp( int value )
	{
		CMusicGauge gauge = m_PartsMgr.GetGauge;
		gauge.AddGauge(value);
	}
	// 最終マーカーは点数スキルマーカー以外非表示となる（楽曲中にMax値が変化しない）
	public void SetLastSkillMarker( bool bLastSkillMarker = true )
	{
		m_bLastSkillMarker = bLastSkillMarker;
	}


	//スキルマーカー出現量増加（加算）
	public int GetSkillMarkerUpAdd()
	{
		return m_iSkillMarkerAppearUpAdd;
	}

	//スキルマーカー出現量増加（%）
	public int GetSkillMarkerUpMul()
	{
		return m_iSkillMarkerAppearUpMul;
	}

	//ラッキーマーカー出現量増加（加算）
	public int GetLuckyMarkerUpAdd()
	{
		return m_iLuckyMarkerAppearUpAdd;
	}

	//ラッキーマーカー出現量増加（%）
	public int GetLuckyMarkerUpMul()
	{
		return m_iLuckyMarkerAppearUpMul;
	}

	//スキルフィーバー増加（%）
	public int GetSkillFeverMul()
	{
		return m_iSkillFeverMul;
	}

	//ラッキーフィーバー増加（%）
	public int GetLuckyFeverMul()
	{
		return m_iLuckyFeverMul;
	}

	//ラッキーマーカー出現パワー増加（加算）
	public int GetLuckyMarkerPowerAdd()
	{
		return m_iLuckyMarkerPowerAdd;
	}

	// コンボを途切れさせない
	public bool GetComboContinue()
	{
		return m_bComboContinue;
	}
	// 最終スキルマーカーか(演出的に使用)
	public bool IsLastSkillMarker()
	{
		return m_bLastSkillMarker;
	}
}
