/*
 * Owns one instance of each live UI part and drives them as a group. LoadFunc stores the load
 * parameters and starts loading the skill effect, LoadWaitFunc waits on it, and Setup hands each
 * part its root object plus values from the stored load parameters and CCheerParam. Update, Pause,
 * RecoverySave, RecoveryLoad and Release fan out to the parts; the skill effect is not in
 * AllParts, so each bulk method calls it separately. Setup reads what LoadFunc stored and
 * SetActive reads what Setup stored, so LoadFunc then Setup must come before them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ライブ画面のUIパーツ(コンボ・ゲージ・スコア・タイムライン・スキルボタン・ポーズ・クリア/失敗演出など)をまとめて管理する
/// </summary>
public class CMusicPartsManager
{
	/// <summary>
	/// 応援スキルの効果ビット
	/// </summary>
	public enum eSKILL_FLAG
	{
		/// <summary>
		/// Shares its value with the CCheerSkill bit, so one mask can be tested with the same bit
		/// in both places.
		/// </summary>
		SKILLFLAG_HEAL			= CCheerSkill.eSKILL_TYPE_BIT.STAMINA_UP,	// CCheerSkill.SkillType のスタミナ回復
		/// <summary>
		/// Each limit is a single bit, so several can be combined with OR and tested with AND;
		/// limiting tap and hold gives 0xA0.
		/// </summary>
		SKILLFLAG_LIMIT_TAP		= 0x20,		// 以下はノート種別の制限 (CCheerSkill のビットの後)
		SKILLFLAG_LIMIT_FLICK	= 0x40,
		SKILLFLAG_LIMIT_HOLD	= 0x80,
		SKILLFLAG_LIMIT_SLIDE	= 0x100,
	}

	/// <summary>
	/// リプレイ記録の対象
	/// </summary>
	public enum eSKILL_TARGET
	{
		PLAYER = 0,
		NOTE,
	}

	/// <summary>
	/// ロードパラメータ
	/// </summary>
	public struct stLoadParameter
	{
		public CMusicSkillButtonEffect.stLoadParameter m_EffectLoadParam;
	}

	/// <summary>
	/// セットアップパラメータ
	/// </summary>
	public struct stSetupParam
	{
		public int m_MusicId;
		public int m_DiffId;
		public int m_StyleId;
		public int m_GaugePoint;
		public int m_mst_character_id;
		public int m_mst_class_id;
		public GameObject m_ComboRoot;
		public GameObject m_FriendRoot;
		public GameObject m_GaugeRoot;
		public GameObject m_PauseRoot;
		public GameObject m_ScoreRoot;
		public GameObject m_SpecialRoot;
		public GameObject m_LiveFailRoot;
		public GameObject m_LiveClearRoot;
		public GameObject m_ScoreCalcRoot;
		public GameObject m_TimeLineRoot;
		public GameObject m_TermInfoRoot;
		public GameObject m_PlayerGaugeRoot;
		public GameObject m_IdolSkillRoot;
		public GameObject m_VoltageGaugeRoot;
		public GameObject m_SkipButtonRoot;
		public MonoBehaviour m_MonoObj;
		public CMusicSkillButtonEffect.stSetupParameter m_EffectSetupParam;
	}

	private CMusicCombo m_Combo = new CMusicCombo();
	private CMusicGauge m_Gauge = new CMusicGauge();
	private CMusicScore m_Score = new CMusicScore();
	private CMusicPause m_Pause = new CMusicPause();
	private CMusicSkillButton m_SpecialSkill = new CMusicSkillButton();
	private CMusicSkillButton m_FriendSkill = new CMusicSkillButton();
	private CMusicSkillButtonEffect m_SkillEffect = new CMusicSkillButtonEffect();
	private CMusicLiveFail m_LiveFail = new CMusicLiveFail();
	private CMusicLiveClear m_LiveClear = new CMusicLiveClear();
	private CMusicScoreCalc m_ScoreCalc = new CMusicScoreCalc();
	private CMusicTimeLine m_TimeLine = new CMusicTimeLine();
	private CMusicTermInfo m_TermInfo = new CMusicTermInfo();
	private CMusicPlayerGauge m_PlayerGauge = new CMusicPlayerGauge();
	private CMusicVoltageGauge m_VoltageGauge = new CMusicVoltageGauge();
	private CMusicIdolSkill m_IdolSkill = new CMusicIdolSkill();
	private CMusicSkipButton m_SkipButton = new CMusicSkipButton();

	/// <summary>
	/// Kept because Setup reads the special and friend skill types chosen at load time.
	/// </summary>
	private stLoadParameter m_LoadParam;
	/// <summary>
	/// Copy of the Setup roots that SetActive switches later.
	/// </summary>
	private stSetupParam m_SetupParam;

	public CMusicCombo GetCombo { get { return m_Combo; } }
	public CMusicGauge GetGauge { get { return m_Gauge; } }
	public CMusicScore GetScore { get { return m_Score; } }
	public CMusicPause GetPause { get { return m_Pause; } }
	public CMusicSkillButton GetSpecialSkill { get { return m_SpecialSkill; } }
	public CMusicSkillButton GetFriendSkill { get { return m_FriendSkill; } }
	public CMusicSkillButtonEffect GetSkillEffect { get { return m_SkillEffect; } }
	public CMusicLiveFail GetLiveFail { get { return m_LiveFail; } }
	public CMusicLiveClear GetLiveClear { get { return m_LiveClear; } }
	public CMusicScoreCalc GetScoreCalc { get { return m_ScoreCalc; } }
	public CMusicTimeLine GetTimeLine { get { return m_TimeLine; } }
	public CMusicTermInfo GetTermInfo { get { return m_TermInfo; } }
	public CMusicPlayerGauge GetPlayerGauge { get { return m_PlayerGauge; } }
	public CMusicVoltageGauge GetVoltageGauge { get { return m_VoltageGauge; } }
	public CMusicIdolSkill GetIdolSkill { get { return m_IdolSkill; } }
	public CMusicSkipButton GetSkipButton { get { return m_SkipButton; } }

	/// <summary>
	/// 全パーツ (一括処理用)
	/// </summary>
	private CMusicPartsBase[] AllParts
	{
		get
		{
			// Builds a new array on each access; its order is the order in which Pause,
			// RecoverySave, RecoveryLoad and Release reach the parts.
			return new CMusicPartsBase[]
			{
				m_Combo, m_Gauge, m_Score, m_Pause, m_SpecialSkill, m_FriendSkill, m_LiveFail, m_LiveClear,
				m_ScoreCalc, m_TimeLine, m_TermInfo, m_PlayerGauge, m_VoltageGauge, m_IdolSkill, m_SkipButton,
			};
		}
	}

	public void LoadFunc( stLoadParameter a_param )
	{
		m_LoadParam = a_param;
		m_SkillEffect.LoadFunc( a_param.m_EffectLoadParam );
	}

	public bool LoadWaitFunc()
	{
		return m_SkillEffect.LoadWaitFunc();
	}

	/// <summary>
	/// セットアップ。ボルテージ上限・スタミナ・タイムラインは開始応援の結果(CCheerParam)から取る
	/// </summary>
	public void Setup( stSetupParam a_param )
	{
		m_SetupParam = a_param;
		CCheerParam cheerParam = CMonoSingleton<CParamManager>.Instance.m_CheerParam;

		m_Combo.Setup( a_param.m_ComboRoot );

		CMusicGauge.stGaugeSetupParameter gaugeParam = new CMusicGauge.stGaugeSetupParameter();
		gaugeParam.m_GaugePoint = a_param.m_GaugePoint;
		gaugeParam.m_RootObj = a_param.m_GaugeRoot;
		gaugeParam.m_MusicId = a_param.m_MusicId;
		gaugeParam.m_DiffId = a_param.m_DiffId;
		gaugeParam.m_StyleId = a_param.m_StyleId;
		m_Gauge.Setup( gaugeParam );

		m_Score.Setup( a_param.m_ScoreRoot );
		m_Pause.Setup( a_param.m_PauseRoot );

		CMusicSkillButton.stSkillButtonSetupParameter specialParam = new CMusicSkillButton.stSkillButtonSetupParameter();
		specialParam.m_RootObj = a_param.m_SpecialRoot;
		specialParam.m_MonoObj = a_param.m_MonoObj;
		specialParam.m_MethodName = "OnSpecialSkillButtonDown";
		// The skill type comes from the parameters stored by LoadFunc, which is why LoadFunc has
		// to run before Setup.
		specialParam.m_SkillType = m_LoadParam.m_EffectLoadParam.m_SpecialSkillType;
		specialParam.m_bPlayer = true;
		specialParam.m_mst_character_id = a_param.m_mst_character_id;
		specialParam.m_mst_class_id = a_param.m_mst_class_id;
		m_SpecialSkill.Setup( specialParam );

		CMusicSkillButton.stSkillButtonSetupParameter friendParam = new CMusicSkillButton.stSkillButtonSetupParameter();
		friendParam.m_RootObj = a_param.m_FriendRoot;
		friendParam.m_MonoObj = a_param.m_MonoObj;
		friendParam.m_MethodName = "OnFriendSkillButtonDown";
		friendParam.m_SkillType = m_LoadParam.m_EffectLoadParam.m_FriendSkillType;
		friendParam.m_bPlayer = false;
		// The friend button takes character and class from the friend's voice settings, not from
		// the player's idol used for the special button.
		friendParam.m_mst_character_id = a_param.m_EffectSetupParam.m_FriendVoice.m_mst_character_id;
		friendParam.m_mst_class_id = a_param.m_EffectSetupParam.m_FriendVoice.m_mst_class_id;
		m_FriendSkill.Setup( friendParam );

		m_SkillEffect.Setup( a_param.m_EffectSetupParam );

		m_LiveFail.Setup( a_param.m_LiveFailRoot );
		m_LiveClear.Setup( a_param.m_LiveClearRoot );
		// Uses as, so the score calculation receives null when m_MonoObj is not a
		// CMusicMainReboot.
		m_ScoreCalc.Setup( a_param.m_ScoreCalcRoot, a_param.m_MonoObj as CMusicMainReboot );

		CMusicTimeLine.stSetupParams timeLineParam = new CMusicTimeLine.stSetupParams();
		timeLineParam.m_MonoObj = a_param.m_MonoObj;
		// Missing stage data gives an end time of 0.
		timeLineParam.m_endTime = cheerParam.stage_data != null ? cheerParam.stage_data.play_msec : 0;
		// One check point per cheer entry, numbered in list order; with 3 entries they get indices
		// 0, 1 and 2, each with its star colour, drop colour and position.
		timeLineParam.m_CheckPoint = new CMusicCheckPoint.stSetupParams[cheerParam.check_point.Count];
		for( int i = 0; i < cheerParam.check_point.Count; i++ )
		{
			timeLineParam.m_CheckPoint[i].m_Index = i;
			timeLineParam.m_CheckPoint[i].m_CheckPpoinID = cheerParam.check_point[i].star_color_id;
			timeLineParam.m_CheckPoint[i].m_TresureID = cheerParam.check_point[i].drop_color_id;
			timeLineParam.m_CheckPoint[i].m_Time = cheerParam.check_point[i].position;
		}
		m_TimeLine.Setup( a_param.m_TimeLineRoot, timeLineParam );

		m_TermInfo.Setup( a_param.m_TermInfoRoot );
		// Missing player data gives a starting energy of 0, and missing stage data gives a voltage
		// of 0 below.
		m_PlayerGauge.Setup( a_param.m_PlayerGaugeRoot, cheerParam.player_data != null ? cheerParam.player_data.energy : 0 );
		m_VoltageGauge.Setup( a_param.m_VoltageGaugeRoot, cheerParam.stage_data != null ? cheerParam.stage_data.stage_voltage : 0 );
		m_IdolSkill.Setup( a_param.m_IdolSkillRoot );
		m_SkipButton.Setup( a_param.m_SkipButtonRoot, a_param.m_MonoObj );
	}

	/// <summary>
	/// 毎フレームの更新。タイムラインはサウンドのフレームで進む
	/// </summary>
	public void Update( int a_NowFrame )
	{
		// The timeline runs first and is the only part given the sound frame; the rest advance
		// without an argument.
		m_TimeLine.Update( a_NowFrame );
		m_Combo.Update();
		m_Gauge.Update();
		m_Score.Update();
		m_Pause.Update();
		m_SpecialSkill.Update();
		m_FriendSkill.Update();
		m_SkillEffect.Update();
		m_ScoreCalc.Update();
		m_TermInfo.Update();
		m_PlayerGauge.Update();
		m_VoltageGauge.Update();
		m_IdolSkill.Update();
		m_SkipButton.Update();
	}

	public void LateUpdate()
	{
		// Only the gauge has a late step.
		m_Gauge.LateUpdate();
	}

	public void Pause( bool a_bPause )
	{
		CMusicPartsBase[] parts = AllParts;
		for( int i = 0; i < parts.Length; i++ )
		{
			parts[i].Pause( a_bPause );
		}
		// The skill effect runs after all the parts in each bulk method.
		m_SkillEffect.Pause( a_bPause );
	}

	public void RecoverySave()
	{
		CMusicPartsBase[] parts = AllParts;
		for( int i = 0; i < parts.Length; i++ )
		{
			parts[i].RecoverySave();
		}
		m_SkillEffect.RecoverySave();
	}

	public void RecoveryLoad()
	{
		CMusicPartsBase[] parts = AllParts;
		for( int i = 0; i < parts.Length; i++ )
		{
			parts[i].RecoveryLoad();
		}
		m_SkillEffect.RecoveryLoad();
	}

	public void Release()
	{
		CMusicPartsBase[] parts = AllParts;
		for( int i = 0; i < parts.Length; i++ )
		{
			parts[i].Release();
		}
		m_SkillEffect.Release();
	}

	/// <summary>
	/// 全パーツの表示切替 (設定確認のライブでは消す)。タイムライン・ゲージ類は ng を持たないので Setup で受けたルートを切り替える
	/// </summary>
	public void SetActive( bool a_bActive )
	{
		// Uses the roots stored by Setup, so Setup must have run before this.
		stSetupParam p = m_SetupParam;
		GameObject[] roots = { p.m_ComboRoot, p.m_FriendRoot, p.m_GaugeRoot, p.m_PauseRoot, p.m_ScoreRoot, p.m_SpecialRoot, p.m_LiveFailRoot, p.m_LiveClearRoot,
			p.m_ScoreCalcRoot, p.m_TimeLineRoot, p.m_TermInfoRoot, p.m_PlayerGaugeRoot, p.m_IdolSkillRoot, p.m_VoltageGaugeRoot, p.m_SkipButtonRoot, };
		for( int i = 0; i < roots.Length; i++ )
		{
			roots[i].SetActive( a_bActive );
		}
	}

	/// <summary>
	/// スキルボタンが押せるか: ポーズ中でなく、発動待ち(Go)の状態
	/// </summary>
	public bool IsSkillExec( CMusicSkillButton a_SkillButton )
	{
		// While paused this returns false whatever state the button is in.
		if( m_Pause.IsPause )
		{
			return false;
		}
		return a_SkillButton.IsGoWait();
	}

	/// <summary>
	/// スキル発動: ボタンとスキル演出
	/// </summary>
	public void SkillExec( bool a_bSpecialSkill, bool a_bInvocation )
	{
		// true picks the special button and false the friend button, and the effect below plays
		// for the same kind.
		CMusicSkillButton button = a_bSpecialSkill ? m_SpecialSkill : m_FriendSkill;
		button.SkillExec( a_bInvocation );
		m_SkillEffect.PlaySkill( a_bSpecialSkill );
	}
}
