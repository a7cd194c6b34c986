/*
 * Applies a skill's effect rows to the music calculation manager; CSkillCheck.InvocationCheck
 * calls AppliedCheck on each processed frame in which the skill's effect conditions hold. Each
 * row's value is chosen by skill level, then routed by effect type and, for most types, by
 * operator type to one CMusicCalcManager call. Unsupported operator combinations are logged and
 * apply nothing, and rows whose type is not listed are skipped. The three public codes are also
 * read by CSkillCheck and CSkillData.
 */
using UnityEngine;

/// <summary>
/// スキルの効果
/// </summary>
public class CSkillEffect
{
	/// <summary>
	/// スキルの効果IDの演出種別
	/// </summary>
	private const int SKILL_EFFECT_TYPE_PERFORMANCE_UP = 21;
	private const int SKILL_EFFECT_TYPE_TENSION_UP = 22;
	private const int SKILL_EFFECT_TYPE_FAN_UP = 23;
	private const int SKILL_EFFECT_TYPE_EXP_UP = 24;
	private const int SKILL_EFFECT_TYPE_DROP_UP = 25;
	private const int SKILL_EFFECT_TYPE_SKILL_MARKER_UP = 26;
	private const int SKILL_EFFECT_TYPE_LUCKY_MARKER_UP = 27;
	private const int SKILL_EFFECT_TYPE_SKILL_FEVER = 28;
	private const int SKILL_EFFECT_TYPE_LUCKY_FEVER = 29;
	private const int SKILL_EFFECT_TYPE_LOCKY_MARKER_POWER = 30;
	private const int SKILL_EFFECT_TYPE_NOTE_JUDGE_REINFORCE = 31;
	public const int SKILL_EFFECT_TYPE_NOTE_RANK_UP = 32;
	public const int SKILL_EFFECT_TYPE_COMBO_CONTINUE = 33;
	private const int SKILL_EFFECT_TYPE_EXTRA_COMBO = 34;
	private const int SKILL_EFFECT_TYPE_COMBO_ADD = 35;
	private const int SKILL_EFFECT_TYPE_FAN_GAUGE_UP = 36;
	private const int SKILL_EFFECT_TYPE_FAN_GAUGE_GROWTH_UP = 37;
	private const int SKILL_EFFECT_TYPE_SCORE_PLUS = 38;
	private const int SKILL_EFFECT_TYPE_SCORE_BONUS = 39;
	private const int SKILL_EFFECT_TYPE_FEVER_TIME = 40;
	private const int SKILL_EFFECT_TYPE_COUNT_DOWN = 41;
	public const int SKILL_EFFECT_TYPE_MISS_CLEAR = 42;

	/// <summary>
	/// スキルの効果IDの適用対象
	/// </summary>
	private const int SKILL_EFFECT_NUM_THE_WEAR = 1;
	/// <summary>
	/// Target codes: COUNT_DOWN compares a row's num with them, while NOTE_JUDGE_REINFORCE compares
	/// operator_type with them.
	/// </summary>
	private const int SKILL_EFFECT_NUM_MYSELF = 1;
	private const int SKILL_EFFECT_NUM_FRIEND = 2;
	private const int SKILL_EFFECT_NUM_MYSELF_AND_FRIEND = 3;

	/// <summary>
	/// スキルの効果IDの計算方法
	/// </summary>
	private const int SKILL_EFFECT_OPERATOR_ADD = 1;
	/// <summary>
	/// For types that switch on operator_type, a value outside 1 to 3 matches no case and the row
	/// applies nothing.
	/// </summary>
	private const int SKILL_EFFECT_OPERATOR_SUB = 2;
	private const int SKILL_EFFECT_OPERATOR_MUL = 3;

	public void AppliedCheck(ref CSkillData a_data, CMusicCalcManager a_calcManager)
	{
		if (a_data.m_EffectList == null)
		{
			return;
		}

		foreach (CMstSkillEffect.CMstSkillEffectData data in a_data.m_EffectList)
		{
			//効果値をレベルごとに取得
			int work = 0;
			// Levels 1 to 10 pick param1 to param10; any other level logs an error and the row
			// continues with a value of 0.
			switch (a_data.m_level)
			{
				case 1: work = data.param1; break;
				case 2: work = data.param2; break;
				case 3: work = data.param3; break;
				case 4: work = data.param4; break;
				case 5: work = data.param5; break;
				case 6: work = data.param6; break;
				case 7: work = data.param7; break;
				case 8: work = data.param8; break;
				case 9: work = data.param9; break;
				case 10: work = data.param10; break;
				default:
					Debug.LogError("Invalid skill level: " + a_data.m_level);
					break;
			}

			//対象者を取得
			//処理不要0,自分1,フレンド2,自分&フレンド3
			int num = data.num;
			int operator_type = data.operator_type;
			switch (data.effect_type)
			{
				// These types are accepted but change nothing here.
				case SKILL_EFFECT_TYPE_PERFORMANCE_UP:
				case SKILL_EFFECT_TYPE_TENSION_UP:
				case SKILL_EFFECT_TYPE_FAN_UP:
				case SKILL_EFFECT_TYPE_EXP_UP:
				case SKILL_EFFECT_TYPE_DROP_UP:
					break;
				// ADD and MUL forward the level value unchanged; SUB is rejected with a log.
				case SKILL_EFFECT_TYPE_SKILL_MARKER_UP:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddSkillMarkerAppearUp(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							a_calcManager.MulSkillMarkerAppearUp(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_LUCKY_MARKER_UP:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddLuckyMarkerAppearUp(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							a_calcManager.MulLuckyMarkerAppearUp(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_SKILL_FEVER:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							a_calcManager.MulSkillFever(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_LUCKY_FEVER:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							a_calcManager.MulLuckyFever(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_LOCKY_MARKER_POWER:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddLuckyMarkerPower(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_NOTE_JUDGE_REINFORCE:
					switch (operator_type)
					{
						// Here operator_type is compared with the target codes: 0 or 1 applies the
						// reinforcement, 2 and 3 are logged.
						case 0:
						case SKILL_EFFECT_NUM_MYSELF:
							a_calcManager.AddNoteJudgeReinforce(work);
							break;
						case SKILL_EFFECT_NUM_FRIEND:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_NUM_MYSELF_AND_FRIEND:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_NOTE_RANK_UP:
					// Integer division by 1000: 2500 gives 2 and anything under 1000 gives 0.
					a_calcManager.AddRankUp(work / 1000);
					break;
				case SKILL_EFFECT_TYPE_COMBO_CONTINUE:
					// Ignores the level value; the flag is set again each time the effect is
					// applied.
					a_calcManager.SetComboContinue();
					break;
				case SKILL_EFFECT_TYPE_EXTRA_COMBO:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddExtraCombo(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				// Takes the same path as EXTRA_COMBO, ending in AddExtraCombo.
				case SKILL_EFFECT_TYPE_COMBO_ADD:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddExtraCombo(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_FAN_GAUGE_UP:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							work = -work;
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							work = 0;
							break;
					}
					// SUB negates before the division and C# division truncates toward zero, so
					// SUB 1500 adds -1; MUL logs and adds 0; an operator outside 1 to 3 keeps the
					// value as an addition.
					a_calcManager.AddFanGaugeUp(work / 1000);
					break;
				case SKILL_EFFECT_TYPE_FAN_GAUGE_GROWTH_UP:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							a_calcManager.MulFanGaugeGrowthUp(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_SCORE_PLUS:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddScorePlus(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_SCORE_BONUS:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							a_calcManager.AddScoreBonus(work);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_FEVER_TIME:
					switch (operator_type)
					{
						case SKILL_EFFECT_OPERATOR_ADD:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_SUB:
							Debug.LogError("Invalid operator_type: " + operator_type);
							break;
						case SKILL_EFFECT_OPERATOR_MUL:
							// Fever time is applied through MulScoreBonus and only with MUL.
							a_calcManager.MulScoreBonus(work);
							break;
					}
					break;
				case SKILL_EFFECT_TYPE_COUNT_DOWN:
					// num 3 passes both tests and counts down for self and friend; the value is
					// divided by 1000, so 3000 gives 3 and 999 gives 0.
					if (num == SKILL_EFFECT_NUM_MYSELF || num == SKILL_EFFECT_NUM_MYSELF_AND_FRIEND)
					{
						a_calcManager.AddMyselfSkillCountdown(work / 1000);
					}
					if (num == SKILL_EFFECT_NUM_FRIEND || num == SKILL_EFFECT_NUM_MYSELF_AND_FRIEND)
					{
						a_calcManager.AddFriendSkillCountdown(work / 1000);
					}
					break;
				case SKILL_EFFECT_TYPE_MISS_CLEAR:
					// Like COMBO_CONTINUE, ignores the level value.
					a_calcManager.SetMissClear();
					break;
			}
		}
	}
}
