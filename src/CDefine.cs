/*
 * Project-wide constants: display strings, small lookup arrays, and enums for resource categories,
 * item types and IDs, keyboard length limits and character parts. Each of the three arrays has one
 * entry per eCLASS_DEF value before eMAX. ChangeSecond and ChangeFrame scale by
 * Application.targetFrameRate; at 60, 30 frames is 0.5 s and 1.25 s is 75 frames, with ChangeFrame
 * truncating toward zero.
 */
using UnityEngine;

public static class CDefine
{
    //文字置き換え用
    public static string kSTONE_NAME            = "スタークリスタル";
    public static string kSTAMINA_ITEM_NAME     = "モアエナジー！";
    public static string kSKILL_NONE            = "-";
    public static string kCOSTUME_NONE          = "なし";
    public static string kTITLE_NICK_NAME       = "カミオシ！";
    public static string kSTAMINA_HEAL          = "体力満タンです！アイドルの応援にいきましょう！";

    //プレフィクスリスト
    public static string[]  IdolClassPrefix     = { "S", "C", "K", };   //クラス名のプレフィックス
    public static float[]   DefaultCorePos      = { 0.03364594f, 0.03655252f, 0.0404019f }; //ボックス表示用のデフォルト位置
    public static int[]     ClassBGMList        = { 2, 3, 4 };          //クラスとBGMの対応表

    /// <summary>
    /// Picks one argument uniformly at random. The integer overload of Random.Range excludes its
    /// upper bound, so every index from 0 to Length-1 can come up. A call with no arguments indexes
    /// an empty array.
    /// </summary>
    public static T Random<T>(params T[] values)
    {
        return values[UnityEngine.Random.Range(0, values.Length)];
    }

    /// <summary>
    /// フレームを時間に変換する関数
    /// </summary>
    public static float ChangeSecond(float a_frame) { return ((float)a_frame / (float)Application.targetFrameRate); }

    /// <summary>
    /// 時間をフレームに変換する関数
    /// </summary>
    public static int ChangeFrame(float a_second) { return (int)(a_second * (float)Application.targetFrameRate); }
    /// <summary>
    /// リソースファイルカテゴリ 数字を変更しちゃダメ
    /// </summary>
    public enum FILE_CATEGORY : int
    {
        /// <summary>
        /// Members count up from 0, so inserting or reordering one shifts every later value. kMAX
        /// ends up as 22, the number of categories before it.
        /// </summary>
        kSCRIPT = 0,
        kCHARA,                     //!< キャラモデルで使われてる
        k2D,
        kSOUND,
        kEFFECT,
        kBG,
        kMOTION,
        kNOTE,
        kMORPH,
        kCOMMON,                    //!< 顔テクスチャや服脱ぎブレンドシェイプファイルなどで使われてる
        kITEM,
        kJSON,
        kTABLE,
        kLIP,
        kFONT,
        kFIXED,
        kFIXEDSOUND,
        kCHARA_MODEL_TEX,               //!<キャラクターのテクスチャ
        kACC_MODEL_TEX,                 //!<アクセサリーのテクスチャ
        kCHARA_MODEL_PARAM,             //!<キャラクターのパラメータ
        kACC_MODEL_PARAM,               //!<アクセサリーのパラメータ
        kCOSTUME_THMBNAIL,              //!<衣装サムネイル
        kMAX,
    }

    //クラス定義
    public enum eCLASS_DEF : int { eJS, eJC, eJK, eMAX };

    /// <summary>
    /// アイテムリストのIconRef
    /// </summary>
    public enum eITEM_ICON_TYPE : int
    {
        /// <summary>
        /// Values 3 to 14 mean the same as in eITEM_TYPE. Values 1 and 2 differ between the two
        /// enums, so casting between them changes meaning for those two.
        /// </summary>
        eCOSTUME_STRENGTH =  1, //!< 強化用衣装
        eCOSTUME          =  2, //!< 衣装
        eCOIN             =  3, //!< コイン
        eCOMMON_SHELF     =  4, //!< つながり
        eIDOL_SHELF       =  5, //!< 推し度
        eFRIEND           =  6, //!< 正統な
        eCLASS            =  7, //!< クラス
        eSTORY            =  8, //!< ストーリー
        eITEM             =  9, //!< アイテム
        eTARGET           = 10, //!< 目標           //弱い　中くらい　強い
        eSONG             = 11, //!< 楽曲
        eNICKNAME_FIRST   = 12, //!< 前株
        eNICKNAME_LAST    = 13, //!< 後ろ株
        eIDOL_SKIN        = 14, //!< スキン
    }

    /// <summary>
    /// アイテムリストID
    /// </summary>
    public enum eITEM_LIST_ID : int
    {
        //!< プレゼント ＢＯＸ
        eSTONE              = 1,    //!< スタークリスタル
        /// <summary>
        /// Values 1 to 8 are set explicitly.
        /// </summary>
        eFREE_STONE         = 2,    //!< 無償スター
        eSTONE_PIECE        = 3,    //!< 星のかけら
        eWEAR_TICKET        = 4,    //!< 衣替え券
        eWEAR_TICKET_GOLD   = 5,    //!< 特別な衣替え券
        eACCE_TICKET        = 6,    //!< プロポーズ券
        eGENKI_ITEM         = 7,    //!< モアエナジー
        eIDOL_TICKET        = 8,    //!< 応援チケット
    }

    /// <summary>
    /// itemListResult.cs  itemIconRef.cs 
    /// アイテムのタイプ
    /// </summary>
    public enum eITEM_TYPE : int
    {
        /// <summary>
        /// eCOSTUME and eACCESSORY take 1 and 2, where eITEM_ICON_TYPE uses 1 for a strengthening
        /// costume and 2 for a costume.
        /// </summary>
        eCOSTUME          = 1, //!< 衣装
        eACCESSORY        = 2, //!< アクセサリー
        eCOIN             = 3, //!< コイン
        eCOMMON_SHELF     = 4, //!< つながり
        eIDOL_SHELF       = 5, //!< 推し度
        eFRIEND           = 6, //!< 正統な
        eCLASS            = 7, //!< クラス
        eSTORY            = 8, //!< ストーリー
        eITEM             = 9, //!< アイテム
        eTARGET           = 10,//!< 目標
        eSONG             = 11,//!< 楽曲
        eNICKNAME_FIRST   = 12,//!< 前株
        eNICKNAME_LAST    = 13,//!< 後ろ株
        eIDOL_SKIN        = 14,//!< スキン
        /// <summary>
        /// Implicitly 15, one past the last explicit value.
        /// </summary>
        eMAX,
    }

    /// <summary>
    /// キーボードの文字数上限
    /// </summary>
    public enum eKEYBOARD_LIMIT_LENGTH : int
    {
        /// <summary>
        /// Maximum text lengths in characters for each input field.
        /// </summary>
        kCOSTUME_NAME = 18,
        kUSER_NAME      = 18,
        kPROFILE_COMMENT = 60,
        kUSER_ID = 9,
        kTAKE_OVER_PASS = 10,   //!< この値を変えたらtakeover/take_over/common.rbと合わせなければならない。
    }
    //アイドルUIのファイル名
    public static string IDOL_UI_FILE_NAME = "IdolUI";

    //モーション番号
    public enum ANIMATION_NO
    {
        STAGE_WIN_LOOP,         //ステージ勝利ループ
    }

    //モーション合成レイヤー
    public enum ANIMATION_SYNTHESIZE_LAYER
    {
        MAIN_LAYER = 0,         //メインレイヤー
    }

    //キャラクターの表示種別
    public enum CHARACTER_TYPE
    {
        UI_MAIN,                //UIのメイン表示
    }

    //キャラクターのパーツ番号(CCharacterBase.CSetupParameter.eResourceType の順)
    public enum CHARACTER_PARTS_IDX
    {
        /// <summary>
        /// Values are taken from CCharacterBase's resource type enum. BAG maps to the hip resource
        /// type.
        /// </summary>
        HEAD    = CCharacterBase.CSetupParameter.eResourceType.eRT_HEAD,
        BODY    = CCharacterBase.CSetupParameter.eResourceType.eRT_BODY,
        BAG     = CCharacterBase.CSetupParameter.eResourceType.eRT_HIP,
    }
} //end class CDefine
