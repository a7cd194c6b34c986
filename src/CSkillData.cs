#define RELEASE_INL

using System.Collections.Generic;


/// <summary>
/// スキル情報
/// </summary>
public class CSkillData
{
    /// <summary>
    /// 種別
    /// </summary>
    public enum eKind : int
    {
        /// <summary>
        /// Decides in InitSkill which extra count from the calculation table is added.
        /// </summary>
        kMySpecial,     //自分のスーパースキル
        kFriend,        //フレンドのスーパースキル
        kOthers,        //フレンドのパッシブ・ゲストのスーパースキル
        kPassive,       //装備スキル
        kMax
    }

    /// <summary>
    /// スキルの条件種類
    /// </summary>
    public enum eLIST : int
    {
        eSTART = 0,     //開始条件
        eEFFECT,        //効果条件
        eFINISH,        //終了条件
        eMAX
    }

    /// <summary>
    /// 状態
    /// </summary>
    public enum eSTATE : int
    {
        /// <summary>
        /// Cycle: eSTART waits for activation, eAPPEND is active, eEFFECT marks a frame where
        /// effects applied; it drops back to eAPPEND on the next frame.
        /// </summary>
        eSTART,     //開始
        eAPPEND,    //付与
        eEFFECT,    //発効
        eNONE = eSTART, //未発動 (開始待ちと同じ)
    }

    /// <summary>
    /// 演出に使うスキルの種類 (m_type と比べる。値はスキル効果の種別 CSkillEffect.SKILL_EFFECT_TYPE_*)
    /// </summary>
    public static class eSKILL_TYPE
    {
        public const int SkillMarkerFever = 28;                                             //スキルフィーバー
        public const int ComboCountinuation = CSkillEffect.SKILL_EFFECT_TYPE_COMBO_CONTINUE; //コンボ継続
        public const int MissClear = CSkillEffect.SKILL_EFFECT_TYPE_MISS_CLEAR;             //ミスカバー
    }

    /// <summary>
    /// スキルタイプ
    /// </summary>
    public enum eTYPE : int
    {
        eSKILL_NULL,                        //ない
        eJUDGE_RANK_UP,                     //判定ランクアップ
        eCOMBO_COUNTINUATION,               //コンボ数増加無し
        eFUN_UP,                            //曲中盛上り上昇量補い
        eSKILL_MARKER_UP,                   //スキル発動マーカー出現率
        eLUCKY_MARKER_UP,                   //ラッキー発動マーカー出現率
        eJUDGE_AREA_UP,                     //判定許容幅上昇
        eJUDGE_NON_MISS,                    //再度パネル出現でMISS無効
        eSKILL_UP,                          //必要スキルポイント減少
        eLUCKY_UP,                          //ラッキー繋がり減少
        eSCORE_UP,                          //スコア増加
        eGAUGE_UP,                          //ゲージ最大値を上昇
        eJUDGE_PERFECT_GAUGE_UP,            //判定ＰＥＲＦＥＣＴで一定割合ゲージを減らす
        eGAUGE_MAX_SCORE_UP,                //ゲージ最大値を超えたスコアボーナス
    }

    /// <summary>
    /// One OR group; all of its conditions must hold together.
    /// </summary>
    public class CConditionData
    {
        public List<CMstSkillCondition.CMstSkillConditionData> m_Condition = new List<CMstSkillCondition.CMstSkillConditionData>();	//条件単位のリスト
    }

    /// <summary>
    /// All OR groups for one list (start, effect or finish).
    /// </summary>
    public class CSkillConditionData
    {
        public List<CConditionData> m_ConditionList = new List<CConditionData>();	//条件グループ単位のリスト
    }

    public int m_id;                    //Id
    public eKind m_skillKind = eKind.kMax;  //種別（自分、フレンド、ゲスト、常時発動）
    public int m_type;                  //種類
    public eSTATE m_state;              //状態
    public int m_count;                 //残りカウント
    public int m_level = 1;             //レベル
    public bool m_bEffect;
    public bool m_bInvocation;          //フレームでのスキル発動判定か判定での発動判定か 
    /// <summary>
    /// Remaining active frames. m_count is this in units of 30, rounded up.
    /// </summary>
    public int m_count30;               //残りフレームカウント
    public int m_invocationCount30;     //フレームスキル発動時フレームカウント 
    public int m_skillCount;            //必要スキル数
    public int m_initSkillCount;        //初期の必要スキル数
    public int m_startFrame;            //スキル発動を開始したフレーム
    public int m_mst_wear_part_id;      //装備スキル枠の有無
    /// <summary>
    /// Stays -1 when the skill has no slot in a player's list, and then no state changes are
    /// recorded for it.
    /// </summary>
    public int m_index = -1;            //スキルリストの配列情報->各プレイヤーのスキルリスト
    public int m_endIndex;              //ノーツの配列情報
    public bool m_justAppend;           //今発動した
    public bool m_missCoverOnce;           //判定MISSカバー存在判定
    public bool m_judgeChangeEffect;    //判定変化効果の有無
    /// <summary>
    /// Compared with the current frame so each frame is processed only once.
    /// </summary>
    public int m_processFrame;          //最後に処理したフレーム
    public List<CMstSkillEffect.CMstSkillEffectData> m_EffectList;

    /// <summary>
    /// Indexed by eLIST; InitSkill fills every slot.
    /// </summary>
    public CSkillConditionData[] m_SkillConditonList = new CSkillConditionData[(int)eLIST.eMAX];
}
