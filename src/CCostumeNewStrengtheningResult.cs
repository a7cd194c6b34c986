/*
 * Drives the costume strengthening window in two stages: a confirmation stage that previews the
 * outcome and the coin cost, and a result stage that shows the stored synthesis result and
 * animates the experience bar. Setup stores the base costume and materials, then
 * SetWindowMode(eNORMAL) runs CalcParameter, which fills the labels and saves the
 * before-experience. SetWindowMode(eRESULT) runs CalcParameterSynth, which uses that saved value
 * as the bar's start point and arms the animation. Update and onExpBarValue then move the bar
 * level by level, with sound effects, until it reaches the final fraction, and onEndButton stops
 * everything before calling PlayAnimation(false).
 */
using System;
using UnityEngine;

/// <summary>
/// 衣装強化連絡専用ウィンドウ基盤
/// </summary>
public class CCostumeNewStrengtheningResult : CWindowBase
{
    /// <summary>
    /// eNORMAL is the confirmation layout with YES/NO buttons and the coin cost; eRESULT is the
    /// outcome layout with the OK button and the success sprite.
    /// </summary>
    public enum eMODE
    {
        eNORMAL,
        eRESULT,
    }

    /// <summary>
    /// Label set for one skill row; m_Arrow and m_After are shown only in the result stage.
    /// </summary>
    [Serializable]
    public class CSkillObject
    {
        public GameObject m_Base = null;
        public UILabel m_Name = null;
        public UILabel m_Before = null;
        public UILabel m_Arrow = null;
        public UILabel m_After = null;
        public UILabel m_Rate = null;
    }

    // それぞれのボタン
    public GameObject m_ButtonOK = null;
    public GameObject m_ButtonYES = null;
    public GameObject m_ButtonNO = null;

    public CCostumeIcon m_Icon = null;
    public UILabel m_CosName = null;
    public UILabel m_LvBeforeNow = null;
    public UILabel m_LvBeforeMax = null;
    public UILabel m_LvAfterNow = null;
    public UILabel m_LvAfterMax = null;
    public UILabel m_GradeBefore = null;
    public UILabel m_GradeAfter = null;
    public UILabel m_PerformanceBefore = null;
    public UILabel m_PerformanceAfter = null;
    public UILabel m_TensionBefore = null;
    public UILabel m_TensionAfter = null;
    public UILabel m_CharmBefore = null;
    public UILabel m_CharmAfter = null;
    public CSkillObject m_Skill1 = null;
    public CSkillObject m_Skill2 = null;
    public GameObject m_CoinBase = null;
    public UILabel m_CoinUse = null;
    public UILabel m_CoinHave = null;
    public UISprite m_Success = null;
    public GameObject m_DefInfo = null;
    public GameObject m_MaxInfo = null;

    /// <summary>
    /// Callback that onDecideButton runs when the player confirms.
    /// </summary>
    public delegate void onDecide();

    private eMODE m_eMode = eMODE.eNORMAL;
    /// <summary>
    /// Costume being strengthened; its m_Wear supplies the current levels and caps for the preview.
    /// </summary>
    private CCostumeIcon m_Base = null;
    private System.Collections.Generic.List<CCostumeIcon> m_Material = null;
    /// <summary>
    /// True when any before-value (level, grade or a skill level) is already at its cap, which
    /// switches the layout to show m_MaxInfo.
    /// </summary>
    private bool m_bMaxParam = false;

    public UIProgressBar m_ExpBar = null;
    public Animator m_LvUpAnim = null;
    /// <summary>
    /// Set by CalcParameterSynth and cleared when the bar settles or onEndButton runs; Update does
    /// nothing while it is false.
    /// </summary>
    private bool m_bAnimation = false;
    /// <summary>
    /// Stays false on the first playing frame, so the gauge sound starts one frame later.
    /// </summary>
    private bool m_bGaugeSeWait = false;
    /// <summary>
    /// Level-ups the bar still has to cross; each one needs the bar to fill to 1.0 and be reset by
    /// onExpBarValue.
    /// </summary>
    private int m_iOffsetLv = 0;
    /// <summary>
    /// Before-experience within the current level and that level's span, saved by CalcParameter as
    /// the result stage's starting bar position.
    /// </summary>
    private int m_iBefExp = 0;
    private int m_iBefExpMax = 0;
    /// <summary>
    /// Final bar target (numerator and denominator), set by CalcParameterSynth.
    /// </summary>
    private int m_iAftExp = 0;
    private int m_iAftExpMax = 0;
    /// <summary>
    /// Handle of the gauge sound, or -1 when none is held.
    /// </summary>
    private int m_iGaugeSe = -1;

    public onDecide DecideFunc = null;

    /// <summary>
    /// Label effect colors: one default per kind of value, plus kMAX_COLOR for a value at its cap.
    /// </summary>
    readonly Color kLEVEL_COLOR = new Color(255.0f / 255.0f, 116.0f / 255.0f, 182.0f / 255.0f);
    readonly Color kGRADE_COLOR = new Color(82.0f / 255.0f, 143.0f / 255.0f, 255.0f / 255.0f);
    readonly Color kSKILL_COLOR = new Color(51.0f / 255.0f, 51.0f / 255.0f, 51.0f / 255.0f);
    readonly Color kMAX_COLOR = new Color(255.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);

    void Update()
    {
        if (m_bAnimation == false)
            return;

        if (IsPlayingAnimation())
        {
            //タイムラグを抑える為にアニメーション開始時に鳴らせない。
            if (m_bGaugeSeWait == true && m_iGaugeSe == -1 )
                m_iGaugeSe = CSoundManager.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 16, false);

            if (m_bGaugeSeWait == false)
                m_bGaugeSeWait = true;

            // While level-ups remain the bar only rises; onExpBarValue wraps it back to 0. Each
            // frame adds a fixed step plus deltaTime, about 0.05 + 0.017 = 0.067 at 60 fps, so the
            // bar fills in roughly 15 frames.
            if (m_iOffsetLv > 0)
            {
                m_ExpBar.value += 0.05f + Time.deltaTime;
            }
            else
            {
                // On the last level the target is after-experience over its span; at max level
                // CalcParameterSynth sets both to 1, so the bar ends full.
                float end = (float)m_iAftExp / (float)m_iAftExpMax;

                // Slower step, about 0.027 per frame at 60 fps, then clamped so the bar stops
                // exactly at the target.
                m_ExpBar.value += 0.01f + Time.deltaTime;
                if (m_ExpBar.value >= end)
                {
                    m_ExpBar.value = end;
                    m_bAnimation = false;

                    // The gauge sound stops at the moment the bar settles.
                    if (m_iGaugeSe != -1)
                    {
                        CSoundManager.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iGaugeSe);
                        m_iGaugeSe = -1;
                        m_bGaugeSeWait = false;
                    }
                            
                }
            }
        }
    }

    /// <summary>
    /// メインアイコンとマテリアルをセットアップ
    /// </summary>
    /// <param name="a_Base"></param>
    /// <param name="a_Material"></param>
    public void Setup(CCostumeIcon a_Base, System.Collections.Generic.List<CCostumeIcon> a_Material, onDecide a_Func = null)
    {
        // Stored for CalcParameter, which runs through SetWindowMode after this call.
        m_Base = a_Base;
        m_Material = a_Material;
        DecideFunc = a_Func;

        // m_Icon is a display copy; its m_Wear is also what the skill lookups in both calc methods
        // read.
        m_Icon.m_Wear = m_Base.m_Wear;
        m_Icon.m_ViewType = CCostumeIcon.eVIEW_TYPE.eNONE;
        m_Icon.m_iIconResourceID = m_Base.m_iIconResourceID;
        m_Icon.m_IconSpriteName = m_Base.m_IconSpriteName;
        m_Icon.SetNow(true);
    }

    /// <summary>
    /// モード設定
    /// </summary>
    /// <param name="a_eMode"></param>
    public void SetWindowMode(eMODE a_eMode)
    {
        m_eMode = a_eMode;
        // eNORMAL must run before eRESULT, because CalcParameterSynth starts the bar from
        // m_iBefExp and m_iBefExpMax, and only CalcParameter sets those.
        switch (m_eMode)
        {
            case eMODE.eNORMAL:
                {
                    m_Success.gameObject.SetActive(false);
                    m_DefInfo.gameObject.SetActive(true);
                    // Hidden here; CalcParameter shows it again when a before-value is already at
                    // its cap.
                    m_MaxInfo.gameObject.SetActive(false);

                    m_ButtonOK.SetActive(false);
                    m_ButtonYES.SetActive(true);
                    m_ButtonNO.SetActive(true);

                    // intialization
                    m_Skill1.m_Arrow.gameObject.SetActive(false);
                    m_Skill1.m_After.gameObject.SetActive(false);
                    m_Skill2.m_Arrow.gameObject.SetActive(false);
                    m_Skill2.m_After.gameObject.SetActive(false);
                    // The level-up effect stays hidden until onExpBarValue shows it.
                    m_LvUpAnim.gameObject.SetActive(false);

                    m_CoinBase.SetActive(true);

                    CalcParameter();
                }
                break;
            case eMODE.eRESULT:
                {
                    m_Success.gameObject.SetActive(true);
                    m_DefInfo.gameObject.SetActive(false);
                    m_MaxInfo.gameObject.SetActive(false);

                    m_ButtonOK.SetActive(true);
                    m_ButtonYES.SetActive(false);
                    m_ButtonNO.SetActive(false);

                    // intialization
                    m_Skill1.m_Arrow.gameObject.SetActive(true);
                    m_Skill1.m_After.gameObject.SetActive(true);
                    m_Skill2.m_Arrow.gameObject.SetActive(true);
                    m_Skill2.m_After.gameObject.SetActive(true);

                    m_CoinBase.SetActive(false);

                    CalcParameterSynth();
                }
                break;
        }
    }

    /// <summary>
    /// Only 0 and 1 pick a sprite; any other value keeps the current sprite, though
    /// MakePixelPerfect still resizes it.
    /// </summary>
    public void SuccessSpriteChange(int a_synth_flg)
    {
        if (a_synth_flg == 0)
        {
            m_Success.spriteName = "tex_31mana_kyoukatxt_01";
        }
        else if (a_synth_flg == 1)
        {
            m_Success.spriteName = "tex_31mana_kyoukatxt_02";
        }        
        m_Success.MakePixelPerfect();
    }

    /// <summary>
    /// 各種パラメータの計算を行い反映
    /// </summary>
    void CalcParameter()
    {
        // Preview figures worked out from the base costume and the chosen materials, before any
        // synthesis result exists.
        CCostumeParam.CStrengtheningCalcParam Data = CParamManager.Instance.m_CostumeParam.CalcStrengtheningParam(m_Base, m_Material);

        // 最大値か判定
        bool bMaxParehm = false;

        m_bMaxParam = false;

        // Kept for CalcParameterSynth, which animates the bar from this point.
        m_iBefExp = Data.m_iPrevExp;
        m_iBefExpMax = Data.m_iPrevMaxExp;
        // In the preview the bar already shows the predicted next-level fraction.
        m_ExpBar.value = (float)Data.m_iNextExp / (float)Data.m_iNextMaxExp;

        m_LvBeforeNow.text = "Lv " + Data.m_iPrevLv;
        m_LvBeforeMax.text = "Lv " + Data.m_iPrevMaxLv;
        m_LvAfterNow.text = "Lv " + Data.m_iNextLv;
        m_LvAfterMax.text = "Lv " + Data.m_iNextMaxLv;

        // 1度でも最大値が見つかったら、最大値扱い
        bMaxParehm = CheckMaxLv(m_LvBeforeNow, m_Base.m_Wear, Data.m_iPrevLv);
        CheckMaxLv(m_LvAfterNow, m_Base.m_Wear, Data.m_iNextLv);

        if (bMaxParehm)
        {
            m_bMaxParam = true;
        }

        m_GradeBefore.text = "+ " + Data.m_iPrevGrade;
        m_GradeAfter.text = "+ " + Data.m_iNextGrade;

        // 1度でも最大値が見つかったら、最大値扱い
        bMaxParehm = CheckMaxGrade(m_GradeBefore, m_Base.m_Wear, Data.m_iPrevGrade);
        CheckMaxGrade(m_GradeAfter, m_Base.m_Wear, Data.m_iNextGrade);

        if (bMaxParehm)
        {
            m_bMaxParam = true;
        }

        m_CharmBefore.text = Data.m_iPrevCharm.ToString();
        m_CharmAfter.text = Data.m_iNextCharm.ToString();

        // Skill1
        string strName = string.Empty;
        // Slot 0 is the first skill; a result of kSKILL_NONE leaves the row hidden.
        strName = CParamManager.Instance.m_CostumeParam.GetSkillDetail(m_Icon.m_Wear.usr_wear_id, 0);
        m_Skill1.m_Base.SetActive(false);
        if (strName != CDefine.kSKILL_NONE)
        {
            m_Skill1.m_Base.SetActive(true);
            m_Skill1.m_Name.text = strName;
            m_Skill1.m_Before.text = "Lv " + m_Base.m_Wear.skill_level_1;
            // Both skill rows show the same predicted level and success rate from the preview
            // data.
            m_Skill1.m_After.text = "Lv " + Data.m_iSkillLv;
            m_Skill1.m_Rate.enabled = true;
            m_Skill1.m_Rate.text = "(" + Data.m_iSkillRate + "%)";
            Vector3 vPos = m_Skill1.m_Rate.transform.localPosition;
            // The rate text sits at x 242 in the preview and at 320 for the result's level-up
            // text, so each stage sets its own position.
            vPos.x = 242.0f;
            m_Skill1.m_Rate.transform.localPosition = vPos;
            m_Skill1.m_After.color = kSKILL_COLOR;
            m_Skill1.m_Rate.color = kSKILL_COLOR;

            // 1度でも最大値が見つかったら、最大値扱い
            bMaxParehm = CheckMaxSkill(m_Skill1.m_Before, m_Base.m_Wear, 0, m_Base.m_Wear.skill_level_1);
            CheckMaxSkill(m_Skill1.m_After, m_Base.m_Wear, 0, m_Base.m_Wear.skill_level_1);

            if (bMaxParehm)
            {
                m_bMaxParam = true;
            }
        }

        // Skill2
        strName = CParamManager.Instance.m_CostumeParam.GetSkillDetail(m_Icon.m_Wear.usr_wear_id, 1);
        m_Skill2.m_Base.SetActive(false);
        if (strName != CDefine.kSKILL_NONE)
        {
            m_Skill2.m_Base.SetActive(true);
            m_Skill2.m_Name.text = strName;
            m_Skill2.m_Before.text = "Lv " + m_Base.m_Wear.skill_level_2;
            m_Skill2.m_After.text = "Lv " + Data.m_iSkillLv;
            m_Skill2.m_Rate.enabled = true;
            m_Skill2.m_Rate.text = "(" + Data.m_iSkillRate + "%)";
            Vector3 vPos = m_Skill2.m_Rate.transform.localPosition;
            vPos.x = 242.0f;
            m_Skill2.m_Rate.transform.localPosition = vPos;
            m_Skill2.m_After.color = kSKILL_COLOR;
            m_Skill2.m_Rate.color = kSKILL_COLOR;

            // 1度でも最大値が見つかったら、最大値扱い
            bMaxParehm = CheckMaxSkill(m_Skill2.m_Before, m_Base.m_Wear, 1, m_Base.m_Wear.skill_level_2);
            CheckMaxSkill(m_Skill2.m_After, m_Base.m_Wear, 1, m_Base.m_Wear.skill_level_2);

            if (bMaxParehm)
            {
                m_bMaxParam = true;
            }
        }

        m_CoinHave.text = CParamManager.Instance.m_PlayerParam.GetPlayerParam().coin_num.ToString() + "枚";
        m_CoinUse.text = Data.m_iCoin.ToString() + "枚";

        m_CosName.text = CParamManager.Instance.m_CostumeParam.GetCostumeName(m_Icon.m_Wear.mst_wear_id);

        // 能力値EX対応ここから
        // EXが無い場合MAXの部分を詰める
        if (m_bMaxParam)
        {
            Vector3 vPos = m_DefInfo.transform.localPosition;

            vPos.y = 373.0f;
            m_DefInfo.transform.localPosition = vPos;

            m_MaxInfo.gameObject.SetActive(true);
        }
        else
        {
            Vector3 vPos = m_DefInfo.transform.localPosition;

            vPos.y = 16.0f;
            m_DefInfo.transform.localPosition = vPos;

            m_MaxInfo.gameObject.SetActive(false);
        }
        // 能力値EX対応ここまで
    }

    public void CalcParameterSynth()
    {
        // Result of the last synthesis as held by m_CostumeParam; nothing is shown when
        // after_synth_state is null.
        CCostumeParam.stSynthWearResult Data = CParamManager.Instance.m_CostumeParam.GetSynthWearResult();

        if (Data.after_synth_state != null)
        {
            string id = Data.after_synth_state.usr_wear_id;

            // Reads the costume's updated record by its user wear ID.
            CAsWear after_wear = CParamManager.Instance.m_CostumeParam.GetCostumeParameter(id);

            // 各種表示情報取得
            CMstWear.CMstWearData mstwear_data = CTableManager.Instance.m_MstWear.GetMstWearData(after_wear.mst_wear_id);

            // Level cap is the initial cap plus grade count times the per-grade increase; for
            // example 50 + 2 × 5 = 60.
            int levelmax = CTableManager.Instance.m_MstWear.GetMaxLvInitValue(Data.after_synth_state.mst_wear_id);
            levelmax += Data.after_synth_state.after_wear_status.base_up * CTableManager.Instance.m_MstConfig.mst_config.WEAR_GRADEUP_LEVEL_UP_NUM.int_value;

            if (after_wear != null)
            {
                // 経験値の計算
                if (Data.after_synth_state.after_wear_status.level == 1)
                {
                    // レベル1の時は、経験値を固定にする
                    m_iAftExp = after_wear.experience;
                    m_iAftExpMax = Data.next_experience;
                }
                else if (Data.after_synth_state.after_wear_status.level == levelmax)
                {
                    // この時のバーはLvMaxの時の表示方法
                    m_iAftExp = 1;
                    m_iAftExpMax = 1;
                }
                else
                {
                    // Otherwise both values are made relative to the current level's threshold;
                    // with thresholds of 400 for this level and 600 for the next and an experience
                    // of 450, the bar targets 50 / 200 = 0.25.
                    int iLevel = CTableManager.Instance.m_MstWearExperience.GetWearExperienceData(mstwear_data.experience_type, after_wear.wear_status.level).experience;
                    m_iAftExp = after_wear.experience - iLevel;
                    m_iAftExpMax = CTableManager.Instance.m_MstWearExperience.GetWearExperienceData(mstwear_data.experience_type, after_wear.wear_status.level + 1).experience - iLevel;
                }

                // 文章の表示関連はこっち
                m_ExpBar.value = (float)m_iBefExp / (float)m_iBefExpMax;

                m_LvAfterNow.text = "Lv " + after_wear.wear_status.level;
                m_LvAfterMax.text = "Lv " + levelmax;

                // 1度でも最大値が見つかったら、最大値扱い
                CheckMaxLv(m_LvAfterNow, after_wear, after_wear.wear_status.level);

                // グレードアップ 強化or合成成功の場合はEX判定を行うが、失敗の場合は必ずMaxにならないので通常で処理する
                m_GradeAfter.text = "+ " + Data.after_synth_state.after_wear_status.base_up;

                // The grade is checked against the grade maximum.
                CheckMaxGrade(m_GradeAfter, after_wear, Data.after_synth_state.after_wear_status.base_up);

                // スキル1
                string strName = string.Empty;
                strName = CParamManager.Instance.m_CostumeParam.GetSkillDetail(m_Icon.m_Wear.usr_wear_id, 0);
                m_Skill1.m_Base.SetActive(false);
                if (strName != CDefine.kSKILL_NONE)
                {
                    m_Skill1.m_Base.SetActive(true);
                    m_Skill1.m_Name.text = strName;
                    m_Skill1.m_Before.text = "Lv " + Data.after_synth_state.before_wear_status.skill_level_1;
                    m_Skill1.m_After.text = "Lv " + Data.after_synth_state.after_wear_status.skill_level_1;

                    // スキルレベルは合成ならMax以上にならない
                    if (Data.after_synth_state.before_wear_status.skill_level_1 != Data.after_synth_state.after_wear_status.skill_level_1)
                    {
                        m_Skill1.m_Rate.enabled = true;
                        m_Skill1.m_After.color = kLEVEL_COLOR;
                        m_Skill1.m_Rate.color = kLEVEL_COLOR;
                        m_Skill1.m_Rate.text = "レベルUP!";
                        Vector3 vPos = m_Skill1.m_Rate.transform.localPosition;
                        vPos.x = 320.0f;
                        m_Skill1.m_Rate.transform.localPosition = vPos;
                    }
                    else
                    {
                        m_Skill1.m_Rate.enabled = false;
                    }

                    // The before and after labels are each colored by whether their level equals
                    // the configured skill limit.
                    CheckMaxSkill(m_Skill1.m_Before, m_Base.m_Wear, 0, Data.after_synth_state.before_wear_status.skill_level_1);
                    CheckMaxSkill(m_Skill1.m_After, m_Base.m_Wear, 0, Data.after_synth_state.after_wear_status.skill_level_1);
                }

                // Skill2
                strName = CParamManager.Instance.m_CostumeParam.GetSkillDetail(m_Icon.m_Wear.usr_wear_id, 1);
                m_Skill2.m_Base.SetActive(false);
                if (strName != CDefine.kSKILL_NONE)
                {
                    m_Skill2.m_Base.SetActive(true);
                    m_Skill2.m_Name.text = strName;
                    m_Skill2.m_Before.text = "Lv " + Data.after_synth_state.before_wear_status.skill_level_2;
                    m_Skill2.m_After.text = "Lv " + Data.after_synth_state.after_wear_status.skill_level_2;

                    // スキルレベルは合成ならMax以上にならない
                    if (Data.after_synth_state.before_wear_status.skill_level_2 != Data.after_synth_state.after_wear_status.skill_level_2)
                    {
                        m_Skill2.m_Rate.enabled = true;
                        m_Skill2.m_After.color = kLEVEL_COLOR;
                        m_Skill2.m_Rate.color = kLEVEL_COLOR;
                        m_Skill2.m_Rate.text = "レベルUP!";
                        Vector3 vPos = m_Skill2.m_Rate.transform.localPosition;
                        vPos.x = 320.0f;
                        m_Skill2.m_Rate.transform.localPosition = vPos;
                    }
                    else
                    {
                        m_Skill2.m_Rate.enabled = false;
                    }

                    CheckMaxSkill(m_Skill2.m_Before, m_Base.m_Wear, 1, Data.after_synth_state.before_wear_status.skill_level_2);
                    CheckMaxSkill(m_Skill2.m_After, m_Base.m_Wear, 1, Data.after_synth_state.after_wear_status.skill_level_2);
                }

                // すり抜けた時用アニメーション/演出
                m_bAnimation = true;
                // Arms Update; m_iOffsetLv counts the level-ups, so going from 3 to 5 gives two
                // full bar fills before the final segment.
                m_iOffsetLv = Data.after_synth_state.after_wear_status.level - Data.after_synth_state.before_wear_status.level;
                // Resetting the sound state lets Update start the gauge sound afresh.
                m_iGaugeSe = -1;
                m_bGaugeSeWait = false;
            }

            // Runs even when after_wear is null, as long as after_synth_state exists.
            SuccessSpriteChange(Data.synth_flg);
        }
    }

    // 最大値か判定
    bool CheckMaxLv(UILabel a_Label, CAsWear a_Wear, int a_Param)
    {
        // Same cap formula as CalcParameterSynth, using the grade count of the wear passed in.
        int Max = CTableManager.Instance.m_MstWear.GetMaxLvInitValue(a_Wear.mst_wear_id);
        Max += a_Wear.wear_status.base_up * CTableManager.Instance.m_MstConfig.mst_config.WEAR_GRADEUP_LEVEL_UP_NUM.int_value;

        if (a_Label != null)
        {
            // The default color is set first, so a label left red by an earlier call goes back to
            // normal when the value is below the cap.
            a_Label.effectColor = kLEVEL_COLOR;
        }

        // Only an exact match counts as max; a value above the cap returns false.
        if (a_Param == Max)
        {
            if (a_Label != null)
            {
                a_Label.effectColor = kMAX_COLOR;
            }

            return true;
        }

        return false;
    }
    // 最大値か判定
    bool CheckMaxGrade(UILabel a_Label, CAsWear a_Wear, int a_Param)
    {
        if (a_Label != null)
        {
            a_Label.effectColor = kGRADE_COLOR;
        }

        // Compared against the wear's own max_base_up.
        if (a_Param == a_Wear.max_base_up)
        {
            if (a_Label != null)
            {
                a_Label.effectColor = kMAX_COLOR;
            }

            return true;
        }

        return false;
    }
    // 最大値か判定
    bool CheckMaxSkill(UILabel a_Label, CAsWear a_Wear, int a_iIndex ,int a_Param)
    {
        if (a_Label != null)
        {
            a_Label.effectColor = kSKILL_COLOR;
        }

        // The cap is the configured skill level limit, the same for both skill slots.
        if (a_Param == CTableManager.Instance.m_MstConfig.mst_config.SKILL_LEVEL_LIMIT.int_value)
        {
            if (a_Label != null)
            {
                a_Label.effectColor = kMAX_COLOR;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Once the bar reaches 1.0 while level-ups remain, this wraps it to 0, counts off one level,
    /// and plays the level-up sound and the "In" animation. With no level-ups left it does nothing,
    /// and Update clamps the bar at the target.
    /// </summary>
    public void onExpBarValue(UIProgressBar a_Bar)
    {
        if (a_Bar.value >= 1.0f && m_iOffsetLv > 0)
        {
            a_Bar.value = 0.0f;
            m_iOffsetLv--;
            CSoundManager.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 18, false);
            m_LvUpAnim.gameObject.SetActive(true);
            m_LvUpAnim.Play("In");
        }
    }

    /// <summary>
    /// Without a callback the button does nothing; with one, CControlMask is activated before the
    /// callback runs.
    /// </summary>
    public void onDecideButton()
    {
        if (DecideFunc != null)
        {
            CControlMask.Instance.SetActive(true);
            DecideFunc();
        }
    }

    public void onEndButton()
    {
        // Stops the bar where it is, even mid-animation, and stops the gauge sound if a handle is
        // held.
        m_bAnimation = false;

        if (m_iGaugeSe != -1)
        {
            CSoundManager.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_iGaugeSe);
            m_iGaugeSe = -1;
            m_bGaugeSeWait = false;
        }

        // Clears the local back-button block before handing off to PlayAnimation(false).
        CParamManager.Instance.m_LocalParam.BackButtonStop = false;

        PlayAnimation(false);
    }
}
