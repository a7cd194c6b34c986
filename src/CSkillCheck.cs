/*
 * Runs the per-frame state machine of one skill and builds the condition tables it checks.
 * InitSkill must run first: it sets the required marker count, sorts master condition rows into
 * start, effect and finish lists of OR groups, and caches the effect list and the finish-time
 * frame count. InvocationCheck then moves the skill between eSTART, eAPPEND and eEFFECT, testing
 * the effect and finish lists with IsSkillConditionOk and calling CSkillEffect.AppliedCheck while
 * effects hold. State changes are appended through SaveSkillParam to the shared send parameters,
 * together with the frame, note id and random index.
 */
#define RELEASE_INL

using UnityEngine;

/// <summary>
/// スキル判定
/// </summary>
public class CSkillCheck
{
	/// <summary>
	/// Condition type codes matched against a master row's condition_type; a row with a type not
	/// handled in IsSkillConditionOk leaves its group's result unchanged.
	/// </summary>
	private const int SKILL_CONDITION_TYPE_JUDGE = 7;
	private const int SKILL_CONDITION_TYPE_START_PROBABILITY = 13;
	private const int SKILL_CONDITION_TYPE_TIME_PAST = 21;
	private const int SKILL_CONDITION_TYPE_COMBO_COUNT = 27;
	private const int SKILL_CONDITION_TYPE_PERFECT_COUNT = 28;
	private const int SKILL_CONDITION_TYPE_ACTIVE_BUTTON_TAP = 29;
	private const int SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED = 30;
	private const int SKILL_CONDITION_TYPE_FAN_GAUGE_PERCENT = 31;
	private const int SKILL_CONDITION_TYPE_JUDGE_FRAME_EXPAND_PROBABILITY = 32;

	/// <summary>
	/// Comparison modes read from a condition's num; EVERY is handled only by the combo and perfect
	/// counts, and the other switches treat it as an invalid range.
	/// </summary>
	private const int SKILL_CONDITION_NUM_NONE = 0;
	private const int SKILL_CONDITION_NUM_GEQUAL = 1;
	private const int SKILL_CONDITION_NUM_LEQUAL = 2;
	private const int SKILL_CONDITION_NUM_EVERY = 3;

	/// <summary>
	/// スキル起動判定
	/// </summary>
	/// <param name="a_SkillData">スキルステータス</param>
	/// <param name="a_bButtonPress">ボタン入力状態</param>
	/// <param name="a_judgeResult">判定結果</param>
	/// <param name="a_note_id">ノーツID</param>
	/// <param name="a_markerType">ノーツのマーカー</param>
	public void InvocationCheck(ref CSkillData a_SkillData, bool a_bButtonPress, int a_frame, int a_judgeResult, int a_note_id, int a_endIndex, int a_markerType, CMusicCalcManager a_calcManager, CSkillEffect a_SkillEffect)
	{
		//未登録
		if (a_SkillData == null)
		{
			return;
		}

		/* フレーム単位で状態遷移しないように */
		if (a_SkillData.m_processFrame == a_frame)
		{
			return;
		}
		a_SkillData.m_processFrame = a_frame;

		// Snapshot of the entry state; each save below updates it so one change is not written
		// twice, and the check at the end records any change not yet saved.
		CSkillData.eSTATE eStateSave = a_SkillData.m_state;

		CMusicRand rand = a_calcManager.GetRand;

		// Passive skills skip the countdown and marker counting; only an eEFFECT state left from
		// the previous frame drops back to eAPPEND so the effect list is tested again.
		if (a_SkillData.m_skillKind == CSkillData.eKind.kPassive)	//パッシブはずっと効く
		{
			//使用後から効果状態にし終わるタイミング
			if (a_SkillData.m_state == CSkillData.eSTATE.eEFFECT)
			{
                a_SkillData.m_state = CSkillData.eSTATE.eAPPEND;
			}
		}
		else
		{
			//使用後から効果状態にし終わるタイミング
			if (a_SkillData.m_state == CSkillData.eSTATE.eEFFECT)
			{
				a_SkillData.m_state = CSkillData.eSTATE.eAPPEND;
			}

			//使用後から効果状態にし終わるタイミング
			if (a_SkillData.m_state == CSkillData.eSTATE.eAPPEND)
			{
				// m_count30 goes down by one per processed frame while appended and stops at 0;
				// this runs after eEFFECT is lowered above, so a skill that was in effect is
				// counted too.
				if (a_SkillData.m_count30 > 0)
				{
					a_SkillData.m_count30--;
				}
				//ゲージ表記用
				a_SkillData.m_count = (a_SkillData.m_count30 + SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED - 1) / SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED;
			}

			//発動できる状態でコンボ数が１つ以上増えた
			if (a_SkillData.m_state == CSkillData.eSTATE.eSTART)
			{
				// Only a real hit, neither no judgement nor MISS, on a skill marker note lowers
				// the required count, which stops at 0.
				if ((a_judgeResult != CJudgeDefine.JUDGE.kNONE) && (a_judgeResult != CJudgeDefine.JUDGE.kMISS))
				{
					if ((a_markerType == CMstMusicNote.eMarkerType.eSKILL) && (a_SkillData.m_skillCount > 0))
					{
						a_SkillData.m_skillCount--;
					}
				}
			}
		}

		//発動できる状態でボタン入力あり
		if ((a_SkillData.m_skillCount <= 0)
		&& (a_SkillData.m_state == CSkillData.eSTATE.eSTART)
		&& (a_bButtonPress))
		{
			// Activation needs the marker count used up, the skill waiting in eSTART and the
			// button pressed this frame. The state is saved at once and eStateSave updated so the
			// final check does not log it again; m_count30 is reloaded from the finish list's
			// TIME_PAST frames.
			a_SkillData.m_bEffect = true;
			a_SkillData.m_state = CSkillData.eSTATE.eAPPEND;
			SaveSkillParam(a_frame, a_note_id, rand.GetIndex(), a_SkillData.m_index, (int)a_SkillData.m_state);
			eStateSave = a_SkillData.m_state;

			a_SkillData.m_startFrame = a_frame;
			a_SkillData.m_count30 = a_SkillData.m_invocationCount30;
			//ゲージ表記用
			a_SkillData.m_count = (a_SkillData.m_count30 + SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED - 1) / SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED;
			a_SkillData.m_justAppend = true;
		}

		// Effect and finish checks run in the same pass: after the effect list passes and the
		// state becomes eEFFECT, the finish list is still tested, so a skill can apply effects and
		// return to eSTART within one frame.
		if (a_SkillData.m_state == CSkillData.eSTATE.eAPPEND)
		{
			//判定があったノーツの位置を記録
			if (a_judgeResult != CJudgeDefine.JUDGE.kNONE)
			{
				// Any judgement, MISS included, updates the recorded note position.
				a_SkillData.m_endIndex = a_endIndex;
			}
			/* スキル発動条件をクリアしていたら、 */
			if (IsSkillConditionOk(ref a_SkillData, CSkillData.eLIST.eEFFECT, a_frame, a_judgeResult, a_calcManager))
			{
				// An empty effect list counts as met, so such a skill enters eEFFECT and applies
				// its effects through AppliedCheck on every processed frame it spends appended.
				a_SkillData.m_state = CSkillData.eSTATE.eEFFECT;
				// Saved only when the entry state differed: a skill that entered in eEFFECT, was
				// lowered to eAPPEND above and is raised again here logs nothing.
				if (a_SkillData.m_state != eStateSave)
				{
					SaveSkillParam(a_frame, a_note_id, rand.GetIndex(), a_SkillData.m_index, (int)a_SkillData.m_state);
					eStateSave = a_SkillData.m_state;
				}

				a_SkillEffect.AppliedCheck(ref a_SkillData, a_calcManager);
			}

			/* 終了条件をクリアしていたら、 */
			if (a_SkillData.m_id == CMusicDefine.INVALID_SKILL_ID
			|| IsSkillConditionOk(ref a_SkillData, CSkillData.eLIST.eFINISH, a_frame, a_judgeResult, a_calcManager))
			{
				// An invalid skill id ends the effect at once; otherwise the finish list must
				// pass, and an empty finish list never does. Ending reloads the required marker
				// count for the next activation.
				a_SkillData.m_state = CSkillData.eSTATE.eSTART;
				SaveSkillParam(a_frame, a_note_id, rand.GetIndex(), a_SkillData.m_index, (int)a_SkillData.m_state);
				eStateSave = a_SkillData.m_state;

				a_SkillData.m_skillCount = a_SkillData.m_initSkillCount;
				a_SkillData.m_justAppend = false;
			}
		}

		// Catches changes not logged above, such as eEFFECT lowered to eAPPEND at the top of this
		// method without a later return to eEFFECT.
		if (a_SkillData.m_state != eStateSave)
		{
			SaveSkillParam(a_frame, a_note_id, rand.GetIndex(), a_SkillData.m_index, (int)a_SkillData.m_state);
			eStateSave = a_SkillData.m_state;
		}
	}

	/// <summary>
	/// 判定変化のあるスキル検査
	/// </summary>
	public bool IsJudgeChangeEffectSkill(CSkillData a_SkillData)
	{
		// A skill with no effect list has no judgement-changing effect; otherwise any MISS clear
		// or rank-up row is enough.
		if (a_SkillData.m_EffectList == null)
		{
			return false;
		}

		foreach (CMstSkillEffect.CMstSkillEffectData data in a_SkillData.m_EffectList)
		{
			if ((data.effect_type == CSkillEffect.SKILL_EFFECT_TYPE_MISS_CLEAR)
			|| (data.effect_type == CSkillEffect.SKILL_EFFECT_TYPE_NOTE_RANK_UP))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// スキル終了条件からフレーム検索
	/// </summary>
	public int GetFinishConditionFrameCount(CSkillData a_SkillData)
	{
		int count30 = 0;

		CSkillData.CSkillConditionData data = a_SkillData.m_SkillConditonList[(int)CSkillData.eLIST.eFINISH];

		if (data == null)
		{
			return 0;
		}

		// If several TIME_PAST rows exist across the groups, the last one visited wins; with none
		// the result is 0.
		foreach (CSkillData.CConditionData condition in data.m_ConditionList)
		{
			foreach (CMstSkillCondition.CMstSkillConditionData skill in condition.m_Condition)
			{
				if (skill.condition_type == SKILL_CONDITION_TYPE_TIME_PAST)
				{
					count30 = skill.param;
				}
			}
		}

		return count30;
	}

	/// <summary>
	/// スキル初期設定
	/// </summary>
	/// <param name="a_SkillData">スキルステータス</param>
	public void InitSkill(ref CSkillData a_SkillData)
	{
		CMstCalculationParameter MstCalculationParameter = CMonoSingleton<CTableManager>.Instance.m_MstCalculationParameter;

		//スキル詳細取得
		CMstSkillDetail.CMstSkillDetailData SkillDetailData = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(a_SkillData.m_id);

		a_SkillData.m_bEffect = false;
		a_SkillData.m_count = 0;

		// A missing detail row leaves the required count at 0 before the kind-based addition
		// below.
		if (SkillDetailData != null)
		{
			a_SkillData.m_initSkillCount = SkillDetailData.skill_count;
		}
		else
		{
			a_SkillData.m_initSkillCount = 0;
		}

		a_SkillData.m_state = CSkillData.eSTATE.eSTART;
		// Passive skills start appended and keep the detail count, as does the player's own
		// special skill; kFriend adds FRIEND_SPECIAL_SKILL_ADD and any other kind, kOthers
		// included, adds OTHERS_SPECIAL_SKILL_ADD.
		if (a_SkillData.m_skillKind == CSkillData.eKind.kPassive)
		{
			a_SkillData.m_state = CSkillData.eSTATE.eAPPEND;
		}
		else if (a_SkillData.m_skillKind != CSkillData.eKind.kMySpecial)
		{
			a_SkillData.m_initSkillCount += (int)MstCalculationParameter.GetCalculationParameter((a_SkillData.m_skillKind == CSkillData.eKind.kFriend) ? "FRIEND_SPECIAL_SKILL_ADD" : "OTHERS_SPECIAL_SKILL_ADD");
		}
		a_SkillData.m_skillCount = a_SkillData.m_initSkillCount;

		/* テーブル中身から各条件を分類していく */
		for (int eListIndex = 0; eListIndex < (int)CSkillData.eLIST.eMAX; eListIndex++)
		{
			// Every list slot gets a fresh, empty container even for an invalid id, so the
			// condition checks can index all three slots.
			CSkillData.CSkillConditionData conditionData = a_SkillData.m_SkillConditonList[eListIndex] = new CSkillData.CSkillConditionData();

			/* スキルID＝0が来たら、条件は作らない */
			if (a_SkillData.m_id == CMusicDefine.INVALID_SKILL_ID)
			{
				continue;
			}

			/* この後の条件作成でまわすループ中身でスキルに対応する条件のIDを取っておく */
			int ConditionID = -1;
			if (eListIndex == (int)CSkillData.eLIST.eSTART)
			{
				ConditionID = SkillDetailData.start_skill_condition_id;
			}
			if (eListIndex == (int)CSkillData.eLIST.eEFFECT)
			{
				ConditionID = SkillDetailData.effect_skill_condition_id;
			}
			if (eListIndex == (int)CSkillData.eLIST.eFINISH)
			{
				ConditionID = SkillDetailData.finish_skill_condition_id;
			}

			/* スキルの条件テーブル */
			CMstSkillCondition MstSkillCondition = CMonoSingleton<CTableManager>.Instance.m_MstSkillCondition;
			// Scans the whole condition table once per list and keeps rows whose id matches;
			// or_group_num is 1-based and at most one group is appended per row, so groups must
			// appear without gaps: with one group built, a row for group 3 would index past the
			// list.
			for (int i = 0; i < MstSkillCondition.mst_skill_condition.Length; i++)
			{
				/* 目的のもの抜き出し */
				CMstSkillCondition.CMstSkillConditionData mst_skill_condition = MstSkillCondition.mst_skill_condition[i];

				/* 対応IDじゃなければスルー */
				if (mst_skill_condition.skill_condition_id != ConditionID)
				{
					continue;
				}

				/* 抜き出したOR配置と各条件格納 */
				int orGroupNum = mst_skill_condition.or_group_num;
				if (orGroupNum - 1 >= conditionData.m_ConditionList.Count)
				{
					conditionData.m_ConditionList.Add(new CSkillData.CConditionData());
				}
				conditionData.m_ConditionList[orGroupNum - 1].m_Condition.Add(mst_skill_condition);
			}
		}

		//スキル詳細に値している場合は登録
		if (a_SkillData.m_id != CMusicDefine.INVALID_SKILL_ID)
		{
			a_SkillData.m_EffectList = CMonoSingleton<CTableManager>.Instance.m_MstSkillEffect.GetSkillEffectData(SkillDetailData.skill_effect_id);
		}

		// Both values come from the finish list built above, so these lines must follow the loop;
		// m_bInvocation is true only for a TIME_PAST limit above 1 frame.
		a_SkillData.m_missCoverOnce = SkillConditionContainsJudgeMiss(a_SkillData, CSkillData.eLIST.eFINISH);

		a_SkillData.m_invocationCount30 = GetFinishConditionFrameCount(a_SkillData);
		a_SkillData.m_bInvocation = a_SkillData.m_invocationCount30 > 1;

		//判定変化効果の有無
		a_SkillData.m_judgeChangeEffect = IsJudgeChangeEffectSkill(a_SkillData);
	}

	/// <summary>
	/// 指定スキル条件にJUDGE_MISSが存在するか
	/// </summary>
	/// <param name="a_SkillData">スキルステータス</param>
	private bool SkillConditionContainsJudgeMiss(CSkillData a_SkillData, CSkillData.eLIST a_kind)
	{
		// Returns true if a MISS result could satisfy some JUDGE row in the list, using the same
		// mapping and comparisons as IsSkillConditionOk; the scan ends with false at the first
		// group holding no conditions.
		CSkillData.CSkillConditionData data = a_SkillData.m_SkillConditonList[(int)a_kind];

		if (data.m_ConditionList.Count == 0)
		{
			return false;
		}

		foreach (CSkillData.CConditionData conditon in data.m_ConditionList)
		{
			if (conditon.m_Condition.Count == 0)
			{
				return false;
			}

			foreach (CMstSkillCondition.CMstSkillConditionData condition in conditon.m_Condition)
			{
				int param = condition.param;
				int num = condition.num;

				switch (condition.condition_type)
				{
					case SKILL_CONDITION_TYPE_JUDGE:
						// Example: param 1 becomes 3; GEQUAL admits MISS when the mapped value is
						// at most kMISS, LEQUAL when it is at least kMISS.
						param = 4 - param;
						switch (num)
						{
							case SKILL_CONDITION_NUM_NONE:
								if (param == CJudgeDefine.JUDGE.kMISS)
								{
									return true;
								}
								break;
							case SKILL_CONDITION_NUM_GEQUAL:
								if (param <= CJudgeDefine.JUDGE.kMISS)
								{
									return true;
								}
								break;
							case SKILL_CONDITION_NUM_LEQUAL:
								if (param >= CJudgeDefine.JUDGE.kMISS)
								{
									return true;
								}
								break;
						}
					break;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// スキル条件が成立しているか確認
	/// </summary>
	/// <param name="a_SkillData">スキルステータス</param>
	/// <param name="a_kind">スキル条件の種類</param>
	/// <param name="a_frame">フレーム</param>
	/// <param name="a_judgeResult">判定結果</param>
	/// <returns></returns>
	public bool IsSkillConditionOk(ref CSkillData a_SkillData, CSkillData.eLIST a_kind, int a_frame, int a_judgeResult, CMusicCalcManager a_calcManager)
	{
		CSkillData.CSkillConditionData data = a_SkillData.m_SkillConditonList[(int)a_kind];

		if (data.m_ConditionList.Count == 0)
		{
			// 条件が1つも設定されていない場合
			//・判定開始や効果条件が1つもなければtrue
			//・判定終了条件が1つもなければfalse
			if (a_kind == CSkillData.eLIST.eFINISH)
			{
				return false;
			}
			return true;
		}

		CMusicRand rand = a_calcManager.GetRand;

		CMusicParameter MusicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		CMusicSendParameter send = MusicParam.m_SendParameter;

		// Groups are ORed and the first passing group returns true; inside a group every row is
		// evaluated even after one fails, so probability rows later in the group are still read.
		foreach (CSkillData.CConditionData data2 in data.m_ConditionList)
		{
			if (data2.m_Condition.Count == 0)
			{
				// A group with no conditions passes at once and ends the search with true.
				return true;
			}

			bool bCondition = true;

			int probability_start = -1;
			int probability_effect = -1;

			foreach (CMstSkillCondition.CMstSkillConditionData condition in data2.m_Condition)
			{
				bool bConditionSave = bCondition;
				int param = condition.param;
				int num = condition.num;
				int perfect = 0;

				switch (condition.condition_type)
				{
					case SKILL_CONDITION_TYPE_JUDGE:
						if (a_judgeResult == CJudgeDefine.JUDGE.kNONE)
						{
							bCondition = false;
							break;
						}

						// With param 2 the mapped value is 2, so GEQUAL passes for judge values 2
						// and above.
						param = 4 - param;
						switch (num)
						{
							case SKILL_CONDITION_NUM_NONE:
								if (a_judgeResult != param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_GEQUAL:
								if (a_judgeResult < param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_LEQUAL:
								if (a_judgeResult > param)
								{
									bCondition = false;
								}
								break;
							default:
								Debug.LogError("不正な範囲指定(" + num + ")");
								bCondition = false;
								break;
						}
						break;
					case SKILL_CONDITION_TYPE_START_PROBABILITY:
						probability_start = param;
						break;
					case SKILL_CONDITION_TYPE_TIME_PAST:
						// Frames since activation: m_startFrame 100 and frame 400 give 300, which
						// meets GEQUAL 300 but fails NONE 299.
						int work = (a_frame - a_SkillData.m_startFrame);
						switch (num)
						{
							case SKILL_CONDITION_NUM_NONE:
								if (work != param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_GEQUAL:
								if (work < param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_LEQUAL:
								if (work > param)
								{
									bCondition = false;
								}
								break;
							default:
								Debug.LogError("不正な範囲指定(" + num + ")");
								bCondition = false;
								break;
						}
						break;
					case SKILL_CONDITION_TYPE_COMBO_COUNT:
						if ((a_judgeResult == CJudgeDefine.JUDGE.kNONE) ||
							(a_judgeResult == CJudgeDefine.JUDGE.kMISS))
						{
							bCondition = false;
							break;
						}

						int combo = System.Math.Max(a_calcManager.Combo + 1, a_calcManager.MaxCombo);	//コンボ数増加直前で判定

						// With EVERY it fires when the new combo reaches a nonzero multiple of
						// param that LastCombo did not: param 50, combo 100, LastCombo 99 passes.
						// Otherwise it fires only when combo is at least param while LastCombo is
						// still below it.
						if (num == SKILL_CONDITION_NUM_EVERY)
						{
							if ((combo == 0) ||
								((combo % param) != 0) ||
								((a_calcManager.LastCombo % param) == 0))
							{
								bCondition = false;
							}
						}
						else if (
							(combo < param) ||
							(a_calcManager.LastCombo >= param))
						{
							bCondition = false;
							break;
						}
						break;
					case SKILL_CONDITION_TYPE_PERFECT_COUNT:
						if (a_judgeResult != CJudgeDefine.JUDGE.kGREAT)
						{
							bCondition = false;
							break;
						}

						// Totals GREAT counts over all entries; EVERY passes on multiples (param
						// 10: a total of 30 passes), and any other mode needs the total to equal
						// param.
						for (var s = 0; s < send.judge_count.Length; s++)
						{
							for (var j = 0; j < send.judge_count[s].Length; j++)
							{
								perfect += send.judge_count[s][j][CJudgeDefine.JUDGE.kGREAT];
							}
						}

						if (num == SKILL_CONDITION_NUM_EVERY)
						{
							if (perfect == 20)
							{
								Debug.Log("perfect_count: " + perfect + ", param: " + param + ", mod: " + perfect % param);
							}
							if ((perfect % param) != 0)
							{
								bCondition = false;
							}
						}
						else if (perfect != param)
						{
							bCondition = false;
							break;
						}
						break;
					case SKILL_CONDITION_TYPE_ACTIVE_BUTTON_TAP:
						bool pressed = a_calcManager.SpecialSkillPress;
						if (!pressed)
						{
							bCondition = false;
						}
						break;
					case SKILL_CONDITION_TYPE_LAST_NOTE_JUST_JUDGED:
						int judge_count = 0;
						// Sums every judgement recorded so far; the condition holds only when the
						// total equals a_calcManager.m_noteCount.
						for (int start = 0; start < send.judge_count.Length; start++)
						{
							for (int effect = 0; effect < send.judge_count[start].Length; effect++)
							{
								for (int judge = 0; judge < send.judge_count[start][effect].Length; judge++)
								{
									judge_count += send.judge_count[start][effect][judge];
								}
							}
						}

						if (judge_count != a_calcManager.m_noteCount)
						{
							bCondition = false;
						}
						break;
					case SKILL_CONDITION_TYPE_FAN_GAUGE_PERCENT:
						// The gauge percent is truncated: 79.9 becomes 79 and fails GEQUAL 80.
						int percentage = (int)a_calcManager.FanGaugePercent;
						switch (num)
						{
							case SKILL_CONDITION_NUM_NONE:
								if (percentage != param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_GEQUAL:
								if (percentage < param)
								{
									bCondition = false;
								}
								break;
							case SKILL_CONDITION_NUM_LEQUAL:
								if (percentage > param)
								{
									bCondition = false;
								}
								break;
							default:
								Debug.LogError("不正な範囲指定(" + num + ")");
								bCondition = false;
								break;
						}
						break;
					case SKILL_CONDITION_TYPE_JUDGE_FRAME_EXPAND_PROBABILITY:
						// Shares the start probability slot, so if both probability types appear
						// in one group the later row's param is used.
						probability_start = param;
						break;
				}
			}

			if (bCondition) //ここまで引っかかってなかったらスキル条件確認
			{
				// A random value is drawn only after every other row in the group passed, so
				// failing groups use no random number; the group passes when the value is below
				// the limit, e.g. param 30 needs a value under 30.
				if ((probability_start >= 0) || (probability_effect >= 0))
				{
					//確率による発動判定
					int probability_limit = System.Math.Max(0, probability_start) + System.Math.Max(0, probability_effect);
					var randNum = rand.GetRandValue();
					if (randNum >= probability_limit)
					{
						bCondition = false;
					}
				}
			}

			if (bCondition)
			{
				return true;
			}
		}

		return false;
	}

    void SaveSkillParam(int a_Frame, int a_note_id, int a_rand_index, int a_skill_index, int a_SetState)
    {

        // m_index defaults to -1, and skills with a negative index are not logged.
        if (a_skill_index < 0)
        {
            return;
        }

        CMusicParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // Values are narrowed to the record's fields: frame and indices to uint, note id to
        // ushort, state to byte; the record is appended to the shared skill_data list.
        CSkillParameter data = new CSkillParameter();
        data.frame = (uint)a_Frame;
        CMusicSendParameter send = param.m_SendParameter;
        data.note_id = (ushort)a_note_id;
        data.rand_index = (uint)a_rand_index;
        data.skill_index = (uint)a_skill_index;
        data.state = (byte)a_SetState;
        send.skill_data.Add(data);
    }
}
