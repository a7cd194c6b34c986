/*
 * Save data for the user's account and settings: player ID and password, first-run flag, stamina
 * sync time, volumes, notification switches, live effect mode, tap timing, sort settings for many
 * list screens, and four store_* purchase strings. The constructor gives every setting its
 * default. playerID and password are not assigned and stay null. EFFECT_TYPE names the values that
 * effectType may hold, built on the eEFFECT constants.
 */
using System;
using UnityEngine;

//***************************************
//						ｾｰﾌﾞﾃﾞｰﾀ（ユーザー）
//***************************************

//***************************************
//構造体
//***************************************
/// <!-- データ -->
public class CUserParameter : CSaveParameter
{
	/// <!-- プレイヤーID -->
	public string                         playerID;

	/// <!-- パスワード -->
	public String                         password;

	/// <!-- 初めて起動したか判定フラグ -->
	public int                            firstFlag;

	/// <!-- スタミナ同期時間 -->
	public long                           staminaSyncTime;

    /// <!-- 初回起動（再）時にプロローグ終了リソースのダウンロード処理を終えているか -->
    public bool                           prologueEndResourceDownloaded;

    /// <!-- BGM音量 -->
    public int                            musicVolume;
    
    /// <!-- VO音量 -->
    public int                            voiceVolume;

    /// <!-- SE音量 -->
    public int                            seVolume;

    //  autoplayのタップ音
    public int                            judgeSeType;

    //ライブ終了時のカットインの有無
    public bool                           cutinPlay;

    //ライブ演出のオンオフ
    public int                            effectType;

    /// <summary>effectType の値</summary>
    public static class eEFFECT
    {
        public const int kOFF = 0;      //演出なし
        public const int kON = 1;       //演出あり
    }

    /// <summary>effectType の種類</summary>
    public enum EFFECT_TYPE
    {
        /// <summary>
        /// The values alias the eEFFECT constants, so the int effectType casts straight to this
        /// enum; 1 gives LIGHTING.
        /// </summary>
        OFF = eEFFECT.kOFF,             //演出なし
        LIGHTING = eEFFECT.kON,         //ライティング演出
    }

    /// <!-- プッシュ通知全般 -->
    public bool                           noticeAll;
    /// <!-- 元気の通知 -->
    public bool                           noticeGenki;
    /// <!-- イベントスタートの通知 -->
    public bool                           noticeEvent;
    /// <!-- VO自動ダウンロード -->
    public int                            autoVoiceDownload;
    public int                            tapTiming;
    public int                            tapTimingPrev;

    /// <summary>
    /// Lengths are fixed here (4, 3, 4, 2, 3, 3, 2, 2 in order). The constructor only fills values
    /// and never resizes.
    /// </summary>
    public int[]                          cosCatalogSort = new int[4];
    public int[]                          challengeSort = new int[3];
    public int[]                          cosListSort = new int[4];
    public int[]                          idolSelectSort = new int[2];
    public int[]                          costumeNewSort = new int[3];
    public int[]                          costumeStrSort = new int[3];
    public int[]                          local_push_id = new int[2];
    public int[]                          friendSort = new int[2];

    /// <summary>
    /// These six change and select sort arrays have lengths 3, 3, 4, 4, 4 and 4.
    /// </summary>
    public int[]                          cosChangeTopsSort = new int[3];
    public int[]                          cosChangeBottomsSort = new int[3];
    public int[]                          cosChangeAcc1Sort = new int[4];
    public int[]                          cosChangeAcc2Sort = new int[4];
    public int[]                          cosBaseSelectSort = new int[4];
    public int[]                          cosMatSelectSort = new int[4];

    public string store_receipt;
    public string store_type;
    public string store_signature;
    public string store_transaction;

	public CUserParameter()
	{
		firstFlag						= 0;
		staminaSyncTime					= 0;

        prologueEndResourceDownloaded   = false;

        musicVolume     = 7;    // default: 70%
        voiceVolume     = 8;    // default: 80%
        seVolume        = 7;    // default: 70%
        judgeSeType     = 1;    // default: 1
        cutinPlay       = true;
        // 1 equals eEFFECT.kON, the LIGHTING mode.
        effectType      = 1;
        /// <!-- プッシュ通知全般 -->
        noticeAll       = true;

        noticeGenki     = true;

        noticeEvent     = true;

        autoVoiceDownload = 0;

        tapTiming       = 0;
        tapTimingPrev   = 0;
        //やり方が思いつかず、ループで初期化
        for(int i = 0; i < cosCatalogSort.Length; ++i)
        {
            // A new int[] already holds zeros, so these zero-filling loops leave the arrays as
            // they were. Only local_push_id below gets a value other than the default.
            cosCatalogSort[i] = 0;
        }

        for(int i = 0; i < challengeSort.Length; ++i)
        {
            challengeSort[i] = 0;
        }

        for(int i = 0; i < friendSort.Length; ++i)
        {
            friendSort[i] = 0;
        }

        for(int i = 0; i < cosChangeTopsSort.Length; ++i)
        {
            cosChangeTopsSort[i] = 0;
        }
        for(int i = 0; i < cosChangeBottomsSort.Length; ++i)
        {
            cosChangeBottomsSort[i] = 0;
        }
        for(int i = 0; i < cosChangeAcc1Sort.Length; ++i)
        {
            cosChangeAcc1Sort[i] = 0;
        }
        for(int i = 0; i < cosChangeAcc2Sort.Length; ++i)
        {
            cosChangeAcc2Sort[i] = 0;
        }
        for(int i = 0; i < cosBaseSelectSort.Length; ++i)
        {
            cosBaseSelectSort[i] = 0;
        }
        for(int i = 0; i < cosMatSelectSort.Length; ++i)
        {
            cosMatSelectSort[i] = 0;
        }
        for(int i = 0; i < cosListSort.Length; ++i)
        {
            cosListSort[i] = 0;
        }
        for(int i = 0; i < idolSelectSort.Length; ++i)
        {
            idolSelectSort[i] = 0;
        }
        for(int i = 0; i < costumeNewSort.Length; ++i)
        {
            costumeNewSort[i] = 0;
        }
        for(int i = 0; i < costumeStrSort.Length; ++i)
        {
            costumeStrSort[i] = 0;
        }
        for(int i = 0; i < local_push_id.Length; ++i) {
            // Both slots become -1, unlike the zero defaults of every sort array.
            local_push_id[i] = -1;
        }
        // The store fields start as empty strings, not null.
        store_receipt   = String.Empty;
        store_type      = String.Empty;
        store_signature = String.Empty;
        store_transaction = String.Empty;
    }
};
