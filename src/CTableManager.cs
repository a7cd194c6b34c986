/*
 * Keeps the game's master and settings tables in memory as deserialized objects, one public field
 * per table, and drives their asynchronous loading. LoadRequest turns an eTABLE_TYPE into a
 * category and table ID pair, starts a load through CResourceManager and marks the type pending.
 * Update polls each pending load, fetches the finished JSON text and hands it to the setup method
 * registered for that type in Start, which fills the matching field. The per-type arrays
 * m_iLoadIdx and m_bLoad, indexed by the enum value, are the state shared by these steps, and
 * Start must run before any request. ReleaseTable and ReleaseAll undo a load, keeping the resident
 * tables unless forced.
 */
using UnityEngine;

using System.Collections.Generic;

/****************************************************
クラス名 : CTableManager
概　　要 : テーブルマネージャー
*****************************************************/
public class CTableManager : CMonoSingleton<CTableManager>
{
    /// <summary>
    /// Each member's integer value is the index into m_iTableID, m_iCategoryID, m_iLoadIdx and
    /// m_bLoad, so the member order must match the order of the two ID arrays. Adding a type means
    /// inserting its IDs at the same position in both arrays, registering a setup method in Start
    /// and adding a case in ReleaseMstData.
    /// </summary>
    public enum eTABLE_TYPE : int
    {
        /// <summary>
        /// Set to 0 explicitly so the first member lines up with the first entry of each ID array
        /// and with slot 0 of the load-state arrays.
        /// </summary>
        eMST_WEAR_COLOR = 0,        // CMstWearColor : 衣装色マスタ
        eMST_GENRE,                 // CMstGenre     : ジャンルマスタ
        eMST_CONFIG,                // CMstConfig    : コンフィグマスタ
        eMST_MUSIC,                 // CMstMusic     : 楽曲マスタ
        eMST_PLAY_RANK,             // CMstPlayRank  : プレイランクマスタ
        eMST_STYLE,                 // CMstStyle     : スタイルマスタ
        eMST_MUSIC_STAMINA,         // CMstMusicStamina: 楽曲スタミナマスタ
        eMST_SKILL,                 // CMstSkill      : スキルマスタ
        eMst_SKILL_CHEER_DETAILS,   // CMstSkillCheerDetails : スキルおうえんマスタ
        eMST_SKILL_CONDITION,       // CMstSkillCondition : スキル発動条件マスタ
        eMST_SKILL_DETAIL,          // CMstSkillDetail : スキル詳細データ
        eMST_SKILL_EFFECT,          // CMstSkillEffect : スキルエフェクトマスタ
        eMST_MUSIC_NOTE,            // CMstMusicNote  : 楽曲譜面マスタ
        eMST_INPUT_KIND,            // CMstInputKind  : 入力種別マスタ
        eMST_RHYTHM_MARKER_TYPE,    // CMstRhythmMarkerType : リズムマーカー種別マスタ
        eMST_JUDGE,                 // CMstJudge      : 判定マスタ
        eMST_CHARACTER,             // CMstCharacter  : キャラクターマスタ
        eMST_GENRE_CONFLICT,        // CMstGenreConflict  : ジャンル相性マスタ
        eMST_STORY,                 // CMstStory      : ストーリーマスタ
        eMST_CONSTELLATION,         // CMstConstellation  : 星座マスタ
        eMST_MUSIC_SCORE_LEVEL,     // CMstMusicScoreLevel : 楽曲ハイスコアマスタ
        eMST_WEAR,                  // CMstWear: 衣装マスタ
        eMST_EVENT_REWARD,          // CMstEventReward : イベント報酬マスタ
        eMST_WEAR_RESOURCE,         // CMstWearResource  リソースマスタ
        eMST_WEAR_EXPERIENCE,       // CMstWearExperience : 衣装経験区間マスタ
        eMST_WEAR_REACTION,         // CMstWearReaction : 衣装リアクション反映マスタ
        eMST_WEAR_THUMBNAIL,        // CMstWearThumbnail : 衣装サムネイル反映マスタ
        eMST_NICKNAME,              // CMstNickName : ニックネームマスタ
        eMST_RHYTHM_DIFFICULTY,     // CMstRhythmDifficulty : リズム難易度マスタ
        /// <summary>
        /// Deserialized as a bare JSON array into m_ModelScale rather than into a wrapper object.
        /// </summary>
        eMODEL_SCALE,               //< モデル倍率
        eMUSIC_MOTIONLIST,          // 楽曲に対するモーションリスト
        eMST_MUSIC_CHR_RESOURCE,    // CMstMusicCharacterResource : 楽曲キャラリソースマスタ
        eMUSIC_WAIT_RESOURCE,       //< 楽曲リザルト待機モーションリソース
        eCHARACTER_SETTING_LIST,    //< キャラクター台座設定
        /// <summary>
        /// Shares the CVoiceResource[] element type with eGO_VOICE_RESOURCE; the two are separate
        /// tables that fill separate fields.
        /// </summary>
        eVOICE_RESOURCE,            //< ボイス設定
        eMST_SKILL_MARKER_CHANGE_RATE,  //< スキルマーカー変化割合
        eMST_FAN_GAUGE_LEVEL,       // CMstFanGaugeLevel : ファンゲージ判定マスタ
        eMST_COMBO_FAN_GAUGE_ADD,   // CMstComboFanGaugeAdd : コンボ数ファンゲージ増加量マスタ
        eMST_COMBO_CORRECTION,      // CMstComboCorrection : コンボ補正マスタ
        eMST_JUDGE_CORRECTION,      // CMstJudgeCorrection  : 判定補正マスタ
        eMST_CALCULATION_PARAMETER, // CMstCalculationParameter : 各種計算用パラメータ
        eMST_SKILL_CATEGORY,        // CMstSkillCategory : スキルカテゴリ
        eMST_PLAYER_EXPERIENCE,     //< プレイヤー経験マスタ
        eMST_CHARACTER_EXPERIENCE,  //< キャラクター経験区間マスタ
        eMST_WEAR_GROWTH,           //< 衣装マスタ
        eMST_WEAR_GROWTH_TYPE,      //< 衣装スロットタイプ区間マスタ
        eMST_SKILL_LEVELUP_POINT,   //< スキルレベルアップ価格一覧
        eMST_SKILL_SYNTHESIS_POINT,     //< スキル合成消費ポイント
        /// <summary>
        /// The client and server TIPS lists both deserialize into CTipsList but are distinct types
        /// here, with their own IDs, fields and load state.
        /// </summary>
        eTIPS_LIST_CLIENT,          //< クライアントサイドTIPSリスト
        eTIPS_LIST_SERVER,          //< サーバーサイドTIPSリスト
        eTUTORIAL_RESOURCE,         //< チュートリアルリソース
        eSETTING_JUDGE_SE,          // CSettingJudgeSe : 判定SE設定
        eSETTING_EFFECT_AMOUNT,     // CSettingEffectAmount : エフェクト設置量設定
        eSETTING_VOICE_SAMPLE,      // CSettingVoiceSample : ボイスサンプル
        eGO_VOICE_RESOURCE,         // GOボイス場所、キャラ、側
        /// <summary>
        /// Not a table. Its value, 55, is the number of table types: it sizes m_iTableID,
        /// m_iLoadIdx and m_bLoad and bounds the loops in Update and ReleaseAll, so it must stay
        /// last.
        /// </summary>
        eMAX,
    }

    /// <summary>
    /// Values stored in the second column of m_iResidentID. eALL serves only as a filter argument
    /// meaning every resident row, and no row is tagged with it.
    /// </summary>
    public enum eRESIDENT_LOAD_TYPE
    {
        eALL = 0,           // 無条件読み込み
        /// <summary>
        /// Only the client TIPS list row carries this tag, so LoadRequestResident(eTITLE) requests
        /// that single table.
        /// </summary>
        eTITLE = 1,         // タイトルに必要なもの
        /// <summary>
        /// Tag of 17 of the 18 resident rows, i.e. every resident table except the client TIPS
        /// list.
        /// </summary>
        eDEFAULT = 2,       // デフォルトで必要なもの
    }

    // テーブル上定義
    [HideInInspector] public CMstWearColor		m_MstColor;		    // 衣装色マスタ
    /// <summary>
    /// Like every table field here, this stays null until its load finishes and Update runs the
    /// setup that assigns it, and goes back to null when ReleaseTable releases the type. A
    /// LoadRequest call alone does not mean the field is filled yet.
    /// </summary>
    [HideInInspector] public CMstGenre			m_MstGenre;		    // ジャンルマスタ
    [HideInInspector] public CMstConfig			m_MstConfig;	    // コンフィグマスタ
    [HideInInspector] public CMstMusic			m_MstMusic;		    // 楽曲マスタ
    [HideInInspector] public CMstPlayRank		    m_MstPlayRank;	    // プレイランクマスタ
    [HideInInspector] public CMstStyle			m_MstStyle;		    // スタイルマスタ
    [HideInInspector] public CMstMusicStamina	    m_MstMusicStamina;  // 楽曲スタミナマスタ
    [HideInInspector] public CMstSkill			m_MstSkill;		    // スキルマスタ
    [HideInInspector] public CMstSkillCheerDetails			m_MstSkillCheerDetails;		    // スキルおうえんマスタ
    [HideInInspector] public CMstSkillCondition	m_MstSkillCondition;// スキル発動条件マスタ
    [HideInInspector] public CMstSkillDetail	    m_MstSkillDetail;   // スキル詳細マスタ
    [HideInInspector] public CMstSkillEffect		m_MstSkillEffect;   // スキルエフェクトマスタ
    [HideInInspector] public CMstMusicNote		m_MstMusicNote;     // 楽曲譜面マスタ
    [HideInInspector] public CMstInputKind		m_MstInputKind;     // 入力種別マスタ
    [HideInInspector] public CMstRhythmMarkerType m_MstRhythmMarkerType;  // リズムマーカー種別マスタ
    [HideInInspector] public CMstJudge			m_MstJudge;			// 判定マスタ
    [HideInInspector] public CMstCharacter		m_MstCharacter;		// キャラクターマスタ
    [HideInInspector] public CMstGenreConflict	m_MstGenreConflict;	// ジャンル相性マスタ
    [HideInInspector] public CMstStory			m_MstStory;			// ストーリーマスタ
    [HideInInspector] public CMstConstellation	m_MstConstellation;	// 星座マスタ
    [HideInInspector] public CMstMusicScoreLevel	m_MstMusicScoreLevel;	// 楽曲ハイスコアマスタ
    [HideInInspector] public CMstWear				m_MstWear;				// 衣装マスタ
    [HideInInspector] public CMstEventReward m_MstEventReward;          // イベント報酬マスタ
    [HideInInspector] public CMstWearResource m_MstWearResource;  //リソースマスタ
    [HideInInspector] public CMstWearExperience   m_MstWearExperience;    // 衣装経験区間マスタ
    [HideInInspector] public CMstWearReaction     m_MstWearReaction;      // 衣装リアクション反映マスタ
    [HideInInspector] public CMstWearThumbnail    m_MstWearThumbnail;     // 衣装サムネイル反映マスタ
    [HideInInspector] public CMstNickName m_MstNickName;          // ニックネームマスタ
    [HideInInspector] public CMstRhythmDifficulty m_MstRhythmDifficulty;  // リズム難易度マスタ

    /// <summary>
    /// An array because ModelScaleSetup deserializes the JSON as a bare array; release sets the
    /// whole array reference to null.
    /// </summary>
    [HideInInspector] public CModelScale[] m_ModelScale;          //< モデル倍率
    [HideInInspector] public CMusicMotionList m_MusicMotionList;  // 楽曲に対するモーションリスト
    [HideInInspector] public CMstMusicCharacterResource m_MstMusicChrRes;  // 楽曲リソースマスタ
    
    [HideInInspector] public CMusicWaitList m_MusicWaitList;      //< 楽曲リザルト待機モーションリソース
    [HideInInspector] public CCharacterSettingList m_CharaSettingList; //< キャラクター台座設定
    /// <summary>
    /// Filled by VoiceResourceSetup; m_GoVoiceResource below has the same element type but comes
    /// from a different table.
    /// </summary>
    [HideInInspector] public CVoiceResource[] m_VoiceResource;    //< ボイス設定
    [HideInInspector] public CMstSkillMarkerChangeRate    m_MstSkillMarkerChangeRate; //< スキルマーカー変化割合
    [HideInInspector] public CMstFanGaugeLevel m_MstFanGaugeLevel;    // ファンゲージ判定マスタ
    [HideInInspector] public CMstComboFanGaugeAdd m_MstComboFanGaugeAdd;  // コンボ数ファンゲージ増加量マスタ
    [HideInInspector] public CMstComboCorrection m_MstComboCorrection;    // コンボ補正マスタ
    [HideInInspector] public CMstJudgeCorrection m_MstJudgeCorrection;    // 判定補正マスタ
    [HideInInspector] public CMstCalculationParameter m_MstCalculationParameter;  // 各種計算用パラメータマスタ
    [HideInInspector] public CMstSkillCategory m_MstSkillCategory;            // スキルカテゴリ
    [HideInInspector] public CMstPlayerExperience m_MstPlayerExperience;      //< プレイヤー経験マスタ
    [HideInInspector] public CMstCharacterExperience m_MstCharacterExperience;//< キャラクター経験区間マスタ
    [HideInInspector] public CMstWearGrowth m_MstWearGrowth;                  //< 衣装マスタ
    [HideInInspector] public CMstWearGrowthType m_MstWearGrowthType;          //< 衣装スロットタイプ区間マスタ
    [HideInInspector] public CMstSkillLevelupPoint m_MstSkillLevelupPoint;    //< スキルレベルアップポイント
    [HideInInspector] public CMstSkillSynthesisPoint m_MstSkillSynthesisPoint;//< スキル合成消費ポイント

    /// <summary>
    /// Both TIPS fields use CTipsList, one filled from the client table and one from the server
    /// table, and each is released separately.
    /// </summary>
    [HideInInspector] public CTipsList m_TipsListClient; //< クライアントサイドTIPSリスト
    [HideInInspector] public CTipsList m_TipsListServer; //< サーバーサイドサイドTIPSリスト

    [HideInInspector] public CTutorialResource m_TutorialResource; //< チュートリアル用リソースリスト
    [HideInInspector] public CSettingJudgeSe m_SettingJudgeSe; //< 判定SE設定
    [HideInInspector] public CSettingEffectAmount m_SettingEffectAmount; //< エフェクト設置量設定
    [HideInInspector] public CSettingVoiceSample m_SettingVoiceSample; //< 試聴用ボイスリスト
    [HideInInspector] public CVoiceResource[] m_GoVoiceResource;    //< GO専用ボイス設定

    // <Type,category>
    private int[,] m_iResidentID = new int[,] 
    {
        {   (int)eTABLE_TYPE.eMST_CONFIG, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_GENRE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_SKILL, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMst_SKILL_CHEER_DETAILS, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_SKILL_DETAIL, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR_COLOR, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR_RESOURCE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR_EXPERIENCE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR_REACTION, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_WEAR_THUMBNAIL, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMODEL_SCALE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMUSIC_MOTIONLIST, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eCHARACTER_SETTING_LIST, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eMST_PLAYER_EXPERIENCE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eTIPS_LIST_CLIENT, (int)eRESIDENT_LOAD_TYPE.eTITLE, },
        {   (int)eTABLE_TYPE.eTIPS_LIST_SERVER, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
        {   (int)eTABLE_TYPE.eTUTORIAL_RESOURCE, (int)eRESIDENT_LOAD_TYPE.eDEFAULT, },
    };

    /// <summary>
    /// Requests every table listed in m_iResidentID whose load category equals a_Type, or every
    /// listed table for eALL. For example eTITLE requests only eTIPS_LIST_CLIENT, while eDEFAULT
    /// requests the other 17 rows. LoadRequest skips types that already have a handle, so calling
    /// this for eTITLE and later for eALL requests the client TIPS list only once.
    /// </summary>
    public void LoadRequestResident( eRESIDENT_LOAD_TYPE a_Type = eRESIDENT_LOAD_TYPE.eALL )
    {
        // GetLength(0) is the row count of the two-column table, 18 here; each row is {table type,
        // load category}.
        int l_iCnt = m_iResidentID.GetLength(0);
        for ( int i = 0; i < l_iCnt; i++ )
        {
            // The stored category is cast back to the enum for the comparison; eALL short-circuits
            // the test so every row matches.
            if ( a_Type == eRESIDENT_LOAD_TYPE.eALL || a_Type == (eRESIDENT_LOAD_TYPE)m_iResidentID[i, 1] )
            {
                this.LoadRequest( (eTABLE_TYPE)m_iResidentID[i, 0] );
            }
        }
    }

    // テーブルID
    static int[] m_iTableID = new int[ (int)eTABLE_TYPE.eMAX ] 
    {
        37,     // 衣装色マスタ
        6,      // ジャンルマスタ
        4,      // コンフィグマスタ
        9,      // 楽曲マスタ
        12,     // プレイランクマスタ
        21,     // スタイルマスタ
        28,     // 楽曲スタミナマスタ
        17,     // スキルマスタ
        66,     // スキルおうえんマスタ
        39,     // スキル発動条件マスタ
        18,     // CMstSkillDetail
        40,     // スキルエフェクトマスタ
        43,     // 楽曲譜面マスタ
        42,     // 入力種別マスタ
        41,     // リズムマーカー種別マスタ
        44,     // 判定マスタ
        25,     // キャラクターマスタ
        45,     // ジャンル相性マスタ
        19,     // ストーリーマスタ
        46,     // 星座マスタ
        47,     // 楽曲ハイスコアマスタ
        22,     // 衣装マスタ
        48,     // CMstEventReward
        49,     // リソースマスタ
        30,     // CMstWearExperience : 衣装経験区間マスタ
        50,     // CMstWearReaction : 衣装リアクション反映マスタ
        51,     // CMstWearThumbnail : 衣装サムネイル反映マスタ
        11,     // ニックネームマスタ
        15,     // リズム難易度マスタ
        54,     //モデルスケール
        55,     // 楽曲に対するモーションリスト
        35,     // 楽曲上のキャラクターのリソースリスト
        50,     // 楽曲リザルト待機モーションリソース
        57,     // キャラクター台座設定
        52,     // ボイス
        52,     // スキルマーカー変化割合
        53,     // ファンゲージ判定マスタ
        54,     // コンボ数ファンゲージ増加量マスタ
        55,     // コンボ補正マスタ
        56,     // 判定補正マスタ
        57,     // 各種計算用パラメータマスタ
        59,     // スキルカテゴリマスタ
        61,     // プレイヤー経験マスタ
        29,     // キャラクター経験マスタ
        62,     // 衣装経験区間マスタ
        63,     // 衣装スロットタイプ経験区間マスタ
        64,     // スキルレベルアップポイントマスタ
        65,     // スキル合成消費ポイント
        273,    // クライアントサイドTIPSリスト
        60,     // サーバーサイドTIPSリスト
        7,      // チュートリアルリソース
        10,     // 判定SE設定
        9,      // エフェクト設置設定
        48,     // ボイスサンプル
        61,     // GO用ボイスリソース
    };

    /// <summary>
    /// Signature shared by every per-table setup method: it takes the raw JSON text of a finished
    /// load and assigns the deserialized result to a field.
    /// </summary>
    private delegate void JsonSetup( string a_Json );

    /// <summary>
    /// Maps each table type to its setup method. Start fills it and Update reads it when a load
    /// finishes, so every member below eMAX needs an entry, or the lookup in Update throws
    /// KeyNotFoundException for that type.
    /// </summary>
    private Dictionary<eTABLE_TYPE, JsonSetup> m_JsonSetupTable = new Dictionary<eTABLE_TYPE,JsonSetup>();

    // BQ化対応のためテーブルカテゴリーID
    static int[] m_iCategoryID = new int[] 
    {
       12, // 衣装色マスタ 0
       12, // ジャンルマスタ 1
       12, // コンフィグマスタ 2
       12, // 楽曲マスタ 3
       12, // プレイランクマスタ 4
       12, // スタイルマスタ 5
       12, // 楽曲スタミナマスタ 6
       12, // スキルマスタ 7
       12, // スキルおうえんマスタ 8
       12, // スキル発動条件マスタ 9
       12, // スキル詳細 10
       12, // スキルエフェクトマスタ 11
       12, // 楽曲譜面マスタ 12
       12, // 入力種別マスタ 13
       12, // リズムマーカー種別マスタ 14
       12, // 判定マスタ 15
       12, // キャラクターマスタ 16
       12, // ジャンル相性マスタ 17
       12, // ストーリーマスタ 18
       12, // 星座マスタ 19
       12, // 楽曲ハイスコアマスタ 20
       12, // 衣装マスタ 21
       12, // イベント報酬マスタ 22
       12, // リソースマスタ
       12, // CMstWearExperience : 衣装経験区間マスタ
       12, // CMstWearReaction : 衣装リアクション反映マスタ
       12, // CMstWearThumbnail : 衣装サムネイル反映マスタ
       12, // ニックネームマスタ
       12, // リズム難易度マスタ
       11, // モデル倍率
       11, // 楽曲に対するモーションリスト
       12, // 楽曲リソースマスタ
       11, // 楽曲リザルト待機モーションリソース
       11, // キャラクター台座設定
       11, // ボイス設定
       12, // スキルマーカー変化割合
       12, // ファンゲージ判定マスタ
       12, // コンボ数ファンゲージ増加量マスタ
       12, // コンボ補正マスタ
       12, // 判定補正マスタ
       12, // 各種計算用パラメータマスタ
       12, // スキルカテゴリマスタ
       12, // プレイヤー経験値マスタ
       12, // キャラクター経験マスタ
       12, // 衣装区間マスタ
       12, // 衣装スロットタイプマスタ
       12, // スキルレベルアップポイント
       12, // スキル合成価格
       15, // クライアントTIPSマスタ
       11, // サーバーサイドTIPSマスタ
       11, // チュートリアルマスタ
       11, // 判定SE設定
       11, // エフェクト設置設定
       11, // ボイスサンプル
       11, // GOボイス
    };

    /// <summary>
    /// Unity calls this once before the first Update. It resets the load handles and registers one
    /// setup method per table type. Until it has run, every slot of m_iLoadIdx holds the default 0,
    /// which LoadRequest reads as already requested, so load requests must come after Start.
    /// </summary>
    void Start()
    {
        // m_iLoadIdx has eMAX slots, so this loop puts every type into the no-handle state.
        for ( var i = 0; i < m_iLoadIdx.Length; i++ )
        {
            // -1 marks a type with no load handle; LoadRequest and ReleaseTable both test for a
            // negative value.
            m_iLoadIdx[ i ] = -1;
        }
        // 各種テーブル初期化
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_COLOR ] = MstWearColorSetup; // 衣装色マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_GENRE ] = MstGenreSetup;           // ジャンルマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_CONFIG ] = MstConfigSetup;         // コンフィグマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_MUSIC ] = MstMusicSetup;           // 楽曲マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_PLAY_RANK ] = MstPlayRankSetup;    // プレイランクマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_STYLE ] = MstStyleSetup;           // スタイルマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_MUSIC_STAMINA ] = MstMusicStaminaSetup;    // 楽曲スタミナマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL ] = MstSkillSetup;           // スキルマスタ
        // Entries are keyed by type, so the order of the assignments in this block has no effect
        // on which setup runs.
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMst_SKILL_CHEER_DETAILS ] = MstSkillCheerDetailSetup; 
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_CONDITION ] = MstSkillConditionSetup;    // スキル発動条件マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_DETAIL ] = MstSkillDetailSetup;         // スキル詳細マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_EFFECT ] = MstSkillEffectSetup;         // スキルエフェクトマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_MUSIC_NOTE ] = MstMusicNoteSetup;             // 楽曲譜面マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_INPUT_KIND ] = MstInputKindSetup;             // 入力種別マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_RHYTHM_MARKER_TYPE ] = MstRhythmMarkerTypeSetup;  // リズムマーカー種別マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_JUDGE ] = MstJudgeSetup;                       // 判定マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_CHARACTER ] = MstCharacterSetup;               // キャラクターマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_GENRE_CONFLICT ] = MstGenreConflictSetup;      // ジャンル相性マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_STORY ] = MstStorySetup;                       // ストーリーマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_CONSTELLATION ] = MstConstellationSetup;       // 星座マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_MUSIC_SCORE_LEVEL ] = MstMusicScoreLevelSetup; // 楽曲ハイスコアマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR ] = MstWearSetup;                         // 衣装マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_EVENT_REWARD ] = MstEventRewardSetup;          // イベント報酬マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_RESOURCE] = MstWearResourceSetup;         // リソースマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_EXPERIENCE] = MstWearExperienceSetup;     // CMstWearExperience : 衣装経験区間マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_REACTION] = MstWearReactionSetup;     // CMstWearReaction : 衣装リアクション反映マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_THUMBNAIL] = MstWearThumbnailSetup;        // CMstWearThumbnail : 衣装サムネイル反映マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_NICKNAME] = MstNickNameSetup;      // ニックネームマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_RHYTHM_DIFFICULTY] = MstRhythmDifficultySetup; // リズム難易度マスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMODEL_SCALE] = ModelScaleSetup;         //< モデルスケール
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMUSIC_MOTIONLIST] = MusicMotionListSetup;  // 楽曲に対するモーションリスト
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMST_MUSIC_CHR_RESOURCE] = MusicChrResourceSetup;   // 楽曲リソースマスタ
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eMUSIC_WAIT_RESOURCE ] = MusicWaitListSetup;   //< 楽曲リザルト待機モーションリソース
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eCHARACTER_SETTING_LIST ] = CharaSettingListSetup;   //< キャラクター台座設定
        this.m_JsonSetupTable[ (eTABLE_TYPE)eTABLE_TYPE.eVOICE_RESOURCE ] = VoiceResourceSetup;     //< ボイス設定
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_MARKER_CHANGE_RATE] = MstSkillMarkerChangeRateSetup;     //< スキルマーカー変化割合

        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_FAN_GAUGE_LEVEL] = MstFanGaugeLevelSetup;  //  ファンゲージ判定マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_COMBO_FAN_GAUGE_ADD] = MstComboFanGaugeAddSetup;   // コンボ数ファンゲージ増加量マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_COMBO_CORRECTION] = MstComboCorrectionSetup;    // コンボ補正マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_JUDGE_CORRECTION] = MstJudgeCorrectionSetup;    // 判定補正マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_CALCULATION_PARAMETER] = MstCalculationParameterSetup;  // 各種計算用パラメータ

        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_CATEGORY] = MstSkillCategorySetup;        //< スキルカテゴリマスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_PLAYER_EXPERIENCE] = MstPlayerExperienceSetup;  //< プレイヤー経験マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_CHARACTER_EXPERIENCE] = MstCharacterExperienceSetup;    //< キャラクター経験区間マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_GROWTH] = MstWearGrowthSetup;  //< 衣装マスタ
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_WEAR_GROWTH_TYPE] = MstWearGrowthTypeSetup;  //< 衣装タイプ区間マスタ
        // Registered the same way as the others even though this method name and the next lack the
        // Setup suffix.
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_LEVELUP_POINT] = MstSkillLevelupPoint; //< スキルレベルアップポイント
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eMST_SKILL_SYNTHESIS_POINT] = MstSkillSynthesisPoint; //< スキル合成消費ポイント

        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eTIPS_LIST_CLIENT] = TipsListClientSetup; //< クライアントTIPSリスト
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eTIPS_LIST_SERVER] = TipsListServerSetup; //< サーバーサイドTIPSリスト

        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eTUTORIAL_RESOURCE] = TutorialResourceSetup;   //< チュートリアルリソース
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eSETTING_JUDGE_SE] = SettingJudgeSeSetup;   // 判定SE設定
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eSETTING_EFFECT_AMOUNT] = SettingEffectAmountSetup;   // エフェクト設置量設定
        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eSETTING_VOICE_SAMPLE] = SettingVoiceSampleSetup;   // ボイスサンプル設定

        this.m_JsonSetupTable[(eTABLE_TYPE)eTABLE_TYPE.eGO_VOICE_RESOURCE] = GoVoiceResourceSetup;     //< GO用ボイス設定

    }

    // ロード/読み込みチェック
    private int[]       m_iLoadIdx = new int[(int)eTABLE_TYPE.eMAX];
    /// <summary>
    /// m_iLoadIdx holds the CResourceManager handle for each type, -1 when there is none. m_bLoad
    /// is true from LoadRequest until Update has run that type's setup. A handle of 0 or more with
    /// a false flag means the table is loaded and set up.
    /// </summary>
    private bool[]      m_bLoad    = new bool[(int)eTABLE_TYPE.eMAX];

    //-------------------------------------------------------------------------------
    // メソッド
    //-------------------------------------------------------------------------------
    void Update()
    {
        // With nothing pending there is no need to scan the 55 slots; isLoad() returns as soon as
        // it finds any set flag.
        if( !this.isLoad() )
        {
            return;
        }

        // Several tables can finish in the same frame; this loop sets up each finished one, in
        // enum order.
        for( int i = 0; i < (int)eTABLE_TYPE.eMAX; i++ )
        {
            // 読込要求が出ていない場合は何もしない
            if( !m_bLoad[i] )
            {
                // Not requested, already set up, or released.
                continue;
            }

            // Loadが終わっていないときは何もしない。
            if( !CResourceManager.Instance.IsLoadEnd( m_iLoadIdx[i] ) )
            {
                // Still loading, so it is checked again next frame. A load that never reports
                // completion keeps the type pending and isLoad() true.
                continue;
            }

            // ロード終了
            string l_Json = CResourceManager.Instance.GetTableData( m_iLoadIdx[i] );
            // Dispatches to the setup registered in Start, which deserializes the text into the
            // matching field. m_bLoad is cleared only after this returns, so if the setup throws,
            // the type stays pending and is handed over again next frame.
            m_JsonSetupTable[ (eTABLE_TYPE)i ]( l_Json );

            // ロード終了
            m_bLoad[i] = false;

            // Logs a completion entry through WWWTimer with a local timestamp to the millisecond
            // and the full JSON text of the table.
            WWWTimer.PushStatic(new WWWTimer.APIArgument("Time : " + System.DateTime.Now.ToString("yy-MM-dd HH:mm:ss.fff") + " read complete.  [" + l_Json + "]"));
        }
    }

    /// <summary>
    /// テーブルロードリクエスト
    /// </summary>
    public void LoadRequest( eTABLE_TYPE a_Type )
    {
        // A handle of 0 or more means the type was already requested, whether still pending or
        // finished, so duplicate requests do nothing. ReleaseTable resets it to -1 so the table
        // can be loaded again.
        if( m_iLoadIdx[(int)a_Type] >= 0 )
        {
            return; // 既に読み込み済み
        }

        // The enum value indexes both ID arrays at the same position. Both values are passed
        // because a table ID alone recurs across categories; for example, index 29 and index 37
        // both use table ID 54, with categories 11 and 12.
        m_iLoadIdx[(int)a_Type] = CResourceManager.Instance.Load( m_iCategoryID[(int)a_Type], m_iTableID[(int)a_Type] );
        // Marks the type pending so Update polls its handle; the handle and the flag are always
        // set together here.
        m_bLoad[(int)a_Type] = true;
    }

    /// <summary>
    /// ファイルが存在するかどうか
    /// </summary>
    public bool isFileExists( eTABLE_TYPE a_Type )
    {
        // Uses the same category and table ID pair as LoadRequest, so it checks the table a
        // request for a_Type would load. It starts no load and changes no state.
        return CResourceManager.Instance.isFileExists( m_iCategoryID[(int)a_Type], m_iTableID[(int)a_Type] );
    }

    /// <summary>
    /// 読み込み中かどうかをチェック
    /// </summary>
    public bool isLoad()
    {
        // True while any type is pending, that is, between its LoadRequest and the end of its
        // setup in Update. Despite the name, it reports loading in progress, not whether tables
        // are loaded.
        foreach( bool b in m_bLoad )
        {
            if( b )
            {
                // Stops at the first pending flag found.
                return true;
            }
        }
        // Also the result before any request and once every pending load has been set up or
        // released.
        return false;
    }

    /// <summary>
    /// Pending state for one type. It is false both before the type is requested and after its
    /// setup has run, so a false result alone does not mean the field is filled.
    /// </summary>
    public bool isLoad( eTABLE_TYPE a_Type )
    {
        return m_bLoad[(int)a_Type];
    }

    //-------------------------------------------------------------------------------
    // 個々のテーブルデータ取得関数
    //-------------------------------------------------------------------------------
    #region テーブルデータ取得関数
    private void MstWearColorSetup( string a_Json )
    {
        // Each setup below deserializes the JSON into its table's type through
        // CHTLoadResourceManager, passes its own name as a label, and replaces whatever the field
        // held before.
        m_MstColor = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearColor>( a_Json, "CTableManager::MstWearColorSetup()" );
    }
    private void MstGenreSetup( string a_Json )
    {
        m_MstGenre = CHTLoadResourceManager.GetInstance().Deserialize<CMstGenre>( a_Json, "CTableManager::MstGenreSetup()" );
    }
    private void MstConfigSetup( string a_Json )
    {
        m_MstConfig = CHTLoadResourceManager.GetInstance().Deserialize<CMstConfig>( a_Json, "CTableManager::MstConfigSetup()" );
        // Unlike most tables, the config object gets a Setup() call right after deserializing,
        // before Update clears its pending flag. MstWearResourceSetup does the same.
        m_MstConfig.Setup();
    }
    private void MstMusicSetup( string a_Json )
    {
        m_MstMusic = CHTLoadResourceManager.GetInstance().Deserialize<CMstMusic>( a_Json, "CTableManager::MstMusicSetup()" );
    }
    private void MstPlayRankSetup( string a_Json )
    {
        m_MstPlayRank = CHTLoadResourceManager.GetInstance().Deserialize<CMstPlayRank>( a_Json, "CTableManager::MstPlayRankSetup()" );
    }
    private void MstStyleSetup( string a_Json )
    {
        m_MstStyle = CHTLoadResourceManager.GetInstance().Deserialize<CMstStyle>( a_Json, "CTableManager::MstStyleSetup()" );
    }
    private void MstMusicStaminaSetup( string a_Json )
    {
        m_MstMusicStamina = CHTLoadResourceManager.GetInstance().Deserialize<CMstMusicStamina>( a_Json, "CTableManager::MstMusicStaminaSetup()" );
    }
    private void MstSkillSetup( string a_Json )
    {
        m_MstSkill = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkill>( a_Json, "CTableManager::MstSkillSetup()" );
    }
    private void MstSkillCheerDetailSetup( string a_Json )
    {
        m_MstSkillCheerDetails = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillCheerDetails>( a_Json, "CTableManager::MstSkillCheerDetailSetup()" );
    }
    private void MstSkillConditionSetup( string a_Json )
    {
        m_MstSkillCondition = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillCondition>( a_Json, "CTableManager::MstSkillConditionSetup()" );
    }
    private void MstSkillDetailSetup( string a_Json )
    {
        m_MstSkillDetail = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillDetail>( a_Json, "CTableManager::MstSkillDetailSetup()" );
    }
    private void MstSkillEffectSetup( string a_Json )
    {
        m_MstSkillEffect = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillEffect>( a_Json, "CTableManager::MstSkillEffectSetup()" );
    }
    private void MstMusicNoteSetup( string a_Json )
    {
        m_MstMusicNote = CHTLoadResourceManager.GetInstance().Deserialize<CMstMusicNote>( a_Json, "CTableManager::MstMusicNoteSetup()" );
    }
    private void MstInputKindSetup( string a_Json )
    {
        m_MstInputKind = CHTLoadResourceManager.GetInstance().Deserialize<CMstInputKind>( a_Json, "CTableManager::MstInputKindSetup()" );
    }
    private void MstRhythmMarkerTypeSetup( string a_Json )
    {
        m_MstRhythmMarkerType = CHTLoadResourceManager.GetInstance().Deserialize<CMstRhythmMarkerType>( a_Json, "CTableManager::MstRhythmMarkerTypeSetup()" );
    }
    private void MstJudgeSetup( string a_Json )
    {
        m_MstJudge = CHTLoadResourceManager.GetInstance().Deserialize<CMstJudge>( a_Json, "CTableManager::MstJudgeSetup()" );
    }
    private void MstCharacterSetup( string a_Json )
    {
        m_MstCharacter = CHTLoadResourceManager.GetInstance().Deserialize<CMstCharacter>( a_Json, "CTableManager::MstCharacterSetup()" );
    }
    private void MstGenreConflictSetup( string a_Json )
    {
        m_MstGenreConflict = CHTLoadResourceManager.GetInstance().Deserialize<CMstGenreConflict>( a_Json, "CTableManager::MstGenreConflictSetup()" );
    }
    private void MstStorySetup( string a_Json )
    {
        m_MstStory = CHTLoadResourceManager.GetInstance().Deserialize<CMstStory>( a_Json, "CTableManager::MstStorySetup()" );
    }
    private void MstConstellationSetup( string a_Json )
    {
        m_MstConstellation = CHTLoadResourceManager.GetInstance().Deserialize<CMstConstellation>( a_Json, "CTableManager::MstConstellationSetup()" );
    }
    private void MstMusicScoreLevelSetup( string a_Json )
    {
        m_MstMusicScoreLevel = CHTLoadResourceManager.GetInstance().Deserialize<CMstMusicScoreLevel>( a_Json, "CTableManager::MstMusicScoreLevelSetup()" );
    }
    private void MstWearSetup( string a_Json )
    {
        m_MstWear = CHTLoadResourceManager.GetInstance().Deserialize<CMstWear>( a_Json, "CTableManager::MstWearSetup()" );
    }
    private void MstEventRewardSetup(string a_Json)
    {
        m_MstEventReward = CHTLoadResourceManager.GetInstance().Deserialize<CMstEventReward>(a_Json, "CTableManager::MstEventRewardSetup()");
    }
    private void MstWearResourceSetup( string a_Json )
    {
        m_MstWearResource = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearResource>( a_Json ,"CTableManager::MstWearResourceSetup()" );
        // Second of the two tables that call Setup() on the deserialized object; the others are
        // stored as deserialized.
        m_MstWearResource.Setup();
    }
    private void MstWearExperienceSetup( string a_Json )
    {
        m_MstWearExperience = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearExperience>( a_Json ,"CTableManager::MstWearExperienceSetup()" );
    }
    private void MstWearReactionSetup( string a_Json )
    {
        m_MstWearReaction = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearReaction>( a_Json ,"CTableManager::MstWearReactionSetup()" );
    }
    private void MstWearThumbnailSetup( string a_Json )
    {
        m_MstWearThumbnail = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearThumbnail>( a_Json ,"CTableManager::MstWearThumbnailSetup()" );
    }
    private void MstNickNameSetup( string a_Json )
    {
        m_MstNickName = CHTLoadResourceManager.GetInstance().Deserialize<CMstNickName>( a_Json ,"CTableManager::MstNickNameSetup()" );
    }
    private void MstRhythmDifficultySetup( string a_Json )
    {
        m_MstRhythmDifficulty = CHTLoadResourceManager.GetInstance().Deserialize<CMstRhythmDifficulty>( a_Json ,"CTableManager::MstRhythmDifficultySetup()" );
    }
    private void ModelScaleSetup(string a_Json)
    {
        // Deserialized as a bare array of CModelScale to match the array field.
        m_ModelScale = CHTLoadResourceManager.GetInstance().Deserialize<CModelScale[]>(a_Json, "CTableManager::ModelScaleSetup()");
    }
    private void MusicMotionListSetup(string a_Json)
    {
        m_MusicMotionList = CHTLoadResourceManager.GetInstance().Deserialize<CMusicMotionList>(a_Json,"CTableManager::MusicMotionListSetup()");
    }
    private void MusicChrResourceSetup(string a_Json)
    {
        m_MstMusicChrRes = CHTLoadResourceManager.GetInstance().Deserialize<CMstMusicCharacterResource>(a_Json, "CTableManager::MusicChrResourceSetup()");
    }
    private void MusicWaitListSetup(string a_Json)
    {
        m_MusicWaitList = CHTLoadResourceManager.GetInstance().Deserialize<CMusicWaitList>(a_Json, "CTableManager::MusicWaitListSetup()");
    }
    private void CharaSettingListSetup(string a_Json)
    {
        m_CharaSettingList = CHTLoadResourceManager.GetInstance().Deserialize<CCharacterSettingList>(a_Json, "CTableManager::CharaSettingListSetup()");
    }
    private void VoiceResourceSetup(string a_Json)
    {
        // Deserialized as an array; GoVoiceResourceSetup below uses the same element type for a
        // different table.
        m_VoiceResource = CHTLoadResourceManager.GetInstance().Deserialize<CVoiceResource[]>(a_Json, "CTableManager::VoiceResourceSetup()");
    }
    private void GoVoiceResourceSetup(string a_Json)
    {
        // Same element type as VoiceResourceSetup, but it fills m_GoVoiceResource from the GO
        // voice table.
        m_GoVoiceResource = CHTLoadResourceManager.GetInstance().Deserialize<CVoiceResource[]>(a_Json, "CTableManager::GoVoiceResourceSetup()");
    }
    private void MstSkillMarkerChangeRateSetup(string a_Json)
    {
        m_MstSkillMarkerChangeRate = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillMarkerChangeRate>(a_Json, "CTableManager::MstSkillMarkerChangeRateSetup()");
    }
    private void MstFanGaugeLevelSetup(string a_Json)
    {
        m_MstFanGaugeLevel = CHTLoadResourceManager.GetInstance().Deserialize<CMstFanGaugeLevel>(a_Json, "CTableManager::MstFanGaugeLevelSetup()");
    }
    private void MstComboFanGaugeAddSetup(string a_Json)
    {
        m_MstComboFanGaugeAdd = CHTLoadResourceManager.GetInstance().Deserialize<CMstComboFanGaugeAdd>(a_Json, "CTableManager::MstComboFanGaugeAddSetup()");
    }
    private void MstComboCorrectionSetup(string a_Json)
    {
        m_MstComboCorrection = CHTLoadResourceManager.GetInstance().Deserialize<CMstComboCorrection>(a_Json, "CTableManager::MstComboCorrectionSetup()");
    }
    private void MstJudgeCorrectionSetup(string a_Json)
    {
        m_MstJudgeCorrection = CHTLoadResourceManager.GetInstance().Deserialize<CMstJudgeCorrection>(a_Json, "CTableManager::MstJudgeCorrectionSetup()");
    }
    private void MstCalculationParameterSetup(string a_Json)
    {
        m_MstCalculationParameter = CHTLoadResourceManager.GetInstance().Deserialize<CMstCalculationParameter>(a_Json, "CTableManager::MstCalculationParameterSetup()");
    }
    private void MstSkillCategorySetup(string a_Json)
    {
        m_MstSkillCategory = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillCategory>(a_Json, "CTableManager::MstSkillCategorySetup()");
    }
    private void MstPlayerExperienceSetup(string a_Json)
    {
        m_MstPlayerExperience = CHTLoadResourceManager.GetInstance().Deserialize<CMstPlayerExperience>(a_Json, "CTableManager::MstPlayerExperienceSetup()");
    }
    private void MstCharacterExperienceSetup(string a_Json)
    {
        m_MstCharacterExperience = CHTLoadResourceManager.GetInstance().Deserialize<CMstCharacterExperience>(a_Json, "CTableManager::MstCharacterExperienceSetup()");
    }
    private void MstWearGrowthSetup( string a_Json )
    {
        m_MstWearGrowth = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearGrowth>( a_Json, "CTableManager::MstWearGrowthSetup()" );
    }
    private void MstWearGrowthTypeSetup(string a_Json)
    {
        m_MstWearGrowthType = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearGrowthType>(a_Json, "CTableManager::MstWearGrowthTypeSetup()");
    }
    private void MstSkillLevelupPoint(string a_Json)
    {
        m_MstSkillLevelupPoint = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillLevelupPoint>(a_Json, "CTableManager::MstSkillLevelupPoint()");
    }
    private void MstSkillSynthesisPoint(string a_Json)
    {
        m_MstSkillSynthesisPoint = CHTLoadResourceManager.GetInstance().Deserialize<CMstSkillSynthesisPoint>(a_Json, "CTableManager::MstSkillSynthesisPoint()");
    }
    private void TipsListClientSetup( string a_Json )
    {
        // The client and server TIPS setups both produce CTipsList; only the source table and the
        // target field differ.
        m_TipsListClient = CHTLoadResourceManager.GetInstance().Deserialize<CTipsList>(a_Json, "CTableManager::TipsListClientSetup()" );
    }
    private void TipsListServerSetup(string a_Json)
    {
        m_TipsListServer = CHTLoadResourceManager.GetInstance().Deserialize<CTipsList>(a_Json, "CTableManager::TipsListServerSetup()");
    }
    private void TutorialResourceSetup( string a_Json )
    {
        m_TutorialResource = CHTLoadResourceManager.GetInstance().Deserialize<CTutorialResource>(a_Json, "CTableManager::TutorialResourceSetup()");
    }
    private void SettingJudgeSeSetup( string a_Json )
    {
        m_SettingJudgeSe = CHTLoadResourceManager.GetInstance().Deserialize<CSettingJudgeSe>( a_Json, "CTableManager::SettingJudgeSeSetup()" );
    }
    private void SettingEffectAmountSetup( string a_Json )
    {
        m_SettingEffectAmount = CHTLoadResourceManager.GetInstance().Deserialize<CSettingEffectAmount>( a_Json, "CTableManager::SettingEffectAmountSetup()" );
    }
    private void SettingVoiceSampleSetup(string a_Json)
    {
        m_SettingVoiceSample = CHTLoadResourceManager.GetInstance().Deserialize<CSettingVoiceSample>(a_Json, "CTableManager::SettingVoiceSampleSetup()");
    }
#endregion

    //-------------------------------------------------------------------------------
    // テーブル単位でリリース
    //-------------------------------------------------------------------------------
    private void ReleaseMstData( eTABLE_TYPE a_Type )
    {
        // Drops the reference to one table's deserialized object. It is called only from
        // ReleaseTable, before the resource handle is unloaded. Each eTABLE_TYPE member has its
        // own case here, and a type without a case would keep its field filled after release.
        switch( a_Type )
        {
        case eTABLE_TYPE.eMST_WEAR_COLOR:           m_MstColor = null;          break;
        case eTABLE_TYPE.eMST_GENRE:                m_MstGenre = null;          break;
        case eTABLE_TYPE.eMST_CONFIG:               m_MstConfig = null;         break;
        case eTABLE_TYPE.eMST_MUSIC:                m_MstMusic = null;          break;
        case eTABLE_TYPE.eMST_PLAY_RANK:            m_MstPlayRank = null;       break;
        case eTABLE_TYPE.eMST_STYLE:                m_MstStyle = null;          break;
        case eTABLE_TYPE.eMST_MUSIC_STAMINA:        m_MstMusicStamina = null;   break;
        case eTABLE_TYPE.eMST_SKILL:                m_MstSkill = null;          break;
        case eTABLE_TYPE.eMST_SKILL_CONDITION:      m_MstSkillCondition = null; break;
        case eTABLE_TYPE.eMST_SKILL_DETAIL:         m_MstSkillDetail = null;    break;
        case eTABLE_TYPE.eMST_SKILL_EFFECT:         m_MstSkillEffect = null;    break;
        case eTABLE_TYPE.eMST_MUSIC_NOTE:           m_MstMusicNote = null;      break;
        case eTABLE_TYPE.eMST_INPUT_KIND:           m_MstInputKind = null;      break;
        case eTABLE_TYPE.eMST_RHYTHM_MARKER_TYPE:   m_MstRhythmMarkerType = null;   break;
        case eTABLE_TYPE.eMST_JUDGE:                m_MstJudge = null;          break;
        case eTABLE_TYPE.eMST_CHARACTER:            m_MstCharacter = null;      break;
        case eTABLE_TYPE.eMST_GENRE_CONFLICT:       m_MstGenreConflict = null;  break;
        case eTABLE_TYPE.eMST_STORY:                m_MstStory = null;          break;
        case eTABLE_TYPE.eMST_CONSTELLATION:        m_MstConstellation = null;  break;
        case eTABLE_TYPE.eMST_MUSIC_SCORE_LEVEL:                m_MstMusicScoreLevel = null;  break;
        case eTABLE_TYPE.eMST_WEAR:                m_MstWear = null;              break;
        case eTABLE_TYPE.eMST_EVENT_REWARD:        m_MstEventReward = null;         break;
        case eTABLE_TYPE.eMST_WEAR_RESOURCE:       m_MstWearResource = null;         break;
        case eTABLE_TYPE.eMST_WEAR_EXPERIENCE:     m_MstWearExperience = null;    break;
        case eTABLE_TYPE.eMST_WEAR_REACTION:       m_MstWearReaction = null;    break;
        case eTABLE_TYPE.eMST_WEAR_THUMBNAIL:      m_MstWearThumbnail = null;    break;
        case eTABLE_TYPE.eMST_NICKNAME:            m_MstNickName = null;    break;
        case eTABLE_TYPE.eMST_RHYTHM_DIFFICULTY:            m_MstRhythmDifficulty = null;    break;
        case eTABLE_TYPE.eMODEL_SCALE:              m_ModelScale = null;    break;
        case eTABLE_TYPE.eMUSIC_MOTIONLIST:         m_MusicMotionList = null;    break;
        case eTABLE_TYPE.eMST_MUSIC_CHR_RESOURCE:   m_MstMusicChrRes = null;    break;
        case eTABLE_TYPE.eMUSIC_WAIT_RESOURCE:      m_MusicWaitList = null;    break;
        case eTABLE_TYPE.eCHARACTER_SETTING_LIST:   m_CharaSettingList = null;    break;
        case eTABLE_TYPE.eVOICE_RESOURCE:           m_VoiceResource = null;    break;
        case eTABLE_TYPE.eGO_VOICE_RESOURCE:        m_GoVoiceResource = null;    break;
        case eTABLE_TYPE.eMST_SKILL_MARKER_CHANGE_RATE:  m_MstSkillMarkerChangeRate = null; break;
        case eTABLE_TYPE.eMST_FAN_GAUGE_LEVEL:  m_MstFanGaugeLevel = null; break;
        case eTABLE_TYPE.eMST_COMBO_FAN_GAUGE_ADD:  m_MstComboFanGaugeAdd = null; break;
        case eTABLE_TYPE.eMST_COMBO_CORRECTION:  m_MstComboCorrection = null; break;
        case eTABLE_TYPE.eMST_JUDGE_CORRECTION:  m_MstJudgeCorrection = null; break;
        case eTABLE_TYPE.eMST_CALCULATION_PARAMETER:  m_MstCalculationParameter = null; break;
        case eTABLE_TYPE.eMST_SKILL_CATEGORY:            m_MstSkillCategory = null; break;
        case eTABLE_TYPE.eMST_PLAYER_EXPERIENCE:         m_MstPlayerExperience = null; break;
        case eTABLE_TYPE.eMST_CHARACTER_EXPERIENCE:      m_MstCharacterExperience = null; break;
        case eTABLE_TYPE.eMST_WEAR_GROWTH:                     m_MstWearGrowth = null; break;
        case eTABLE_TYPE.eMST_WEAR_GROWTH_TYPE:                m_MstWearGrowthType = null; break;
        case eTABLE_TYPE.eMST_SKILL_LEVELUP_POINT:                m_MstSkillLevelupPoint = null; break;
        case eTABLE_TYPE.eMST_SKILL_SYNTHESIS_POINT:                m_MstSkillSynthesisPoint = null; break;
        case eTABLE_TYPE.eTIPS_LIST_CLIENT:                m_TipsListClient = null; break;
        case eTABLE_TYPE.eTIPS_LIST_SERVER:                m_TipsListServer = null; break;
        case eTABLE_TYPE.eTUTORIAL_RESOURCE:                m_TutorialResource = null; break;
        case eTABLE_TYPE.eSETTING_JUDGE_SE:                 m_SettingJudgeSe = null; break;
        case eTABLE_TYPE.eSETTING_EFFECT_AMOUNT:            m_SettingEffectAmount = null; break;
        case eTABLE_TYPE.eSETTING_VOICE_SAMPLE:           m_SettingVoiceSample = null; break;
        // Listed last although its enum value is 8; the order of cases in a switch has no effect.
        case eTABLE_TYPE.eMst_SKILL_CHEER_DETAILS:          m_MstSkillCheerDetails = null; break;
        }
    }

    /// <summary>
    /// Releases one table: it clears the field, unloads the resource handle and resets the load
    /// state, so a later LoadRequest loads the table again. Without a_bForce, any type listed in
    /// m_iResidentID is kept whatever its load category. For example, ReleaseTable(eMST_SKILL) does
    /// nothing, while ReleaseTable(eMST_MUSIC) releases the music table.
    /// </summary>
    public void ReleaseTable( eTABLE_TYPE a_Type, bool a_bForce = false )
    {
        // Never requested or already released, so there is nothing to unload; this also makes
        // repeated releases harmless.
        if( m_iLoadIdx[(int)a_Type] < 0 )
        {
            return;
        }
        if( ! a_bForce )
        {
            // Scans only the first column; the load category in the second column plays no part in
            // this check.
            for( int i = 0; i < m_iResidentID.GetLength(0); i++ )
            {
                if( (int)a_Type == m_iResidentID[ i, 0 ] )
                {
                    // A resident type keeps its field, handle and flag unchanged unless the
                    // release is forced.
                    return;
                }
            }
        }

        // The field is cleared first, then the handle is given back to CResourceManager.
        ReleaseMstData(a_Type);

        CResourceManager.Instance.Unload( m_iLoadIdx[(int)a_Type] );
        // Back to the no-handle state, so LoadRequest will issue a fresh load for this type.
        m_iLoadIdx[(int)a_Type] = -1;
        // Clearing the flag also covers a release made while the load was still pending: Update
        // then stops polling the old handle and never runs the setup for it.
        m_bLoad[(int)a_Type] = false;
    }

    //-------------------------------------------------------------------------------
    // 全部リリース
    //-------------------------------------------------------------------------------
    public void ReleaseAll()
    {
        // Forces release of every type, resident ones included; types with no handle return at the
        // first check in ReleaseTable. Afterwards LoadRequestResident is needed to bring the
        // resident tables back.
        for( int i = 0; i < (int)eTABLE_TYPE.eMAX; i++ )
        {
            // Passing true skips the resident check in ReleaseTable.
            this.ReleaseTable( (eTABLE_TYPE)i, true );
        }
    }
}
