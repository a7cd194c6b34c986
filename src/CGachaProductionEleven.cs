/*
 * Plays an eleven-result gacha reveal. It loads production and wear-colour JSON, then builds
 * actors into sixty-six slots: two character models, the background, a curtain, eleven boxes and
 * glows, rarity effects, locators, smokes, fades and eleven photo boards. It also requests their
 * textures and registers timed sounds. The base hooks split the work: LoadJson and SetupJson
 * handle data, IsResourceLoadEnd and IsActorLoadEnd poll loading, Setup creates everything,
 * SetupWait wires loaded actors together, and Act steps a state machine each frame. Setup reads
 * the JSON that SetupJson deserializes, so SetupJson must run first. Actors and textures are
 * reached only through two handle arrays indexed by the private enums. Boxes one to ten are
 * revealed one at a time by reusing photo board eleven, and the last result gets its own closing
 * sequence with the costume character.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// クラス
/// </summary>
public class CGachaProductionEleven : CGachaProductionBase
{
    /*===========================================================================*/
    /*  CONST                                                                    */
    /*===========================================================================*/
    // リソースアクターハンドルタイプ
    private enum eACTOR_HANDLE
    {
        /// <summary>
        /// Slot indices into m_ActorData. Each group is contiguous, so loops and offsets such as
        /// ePRESENT_BOX1 + i address the right slot. Counting from 0, ePRESENT_BOX1..11 are 4..14,
        /// ePRESENT_BOX_EFF1..11 are 15..25 and eRARITY_OBJ1..11 are 28..38.
        /// </summary>
        eCHARA_NORMAL =  0,    // キャラクター
        eCHARA_COSTUME,
        eBG,
        eCURTAIN_EFF,
        ePRESENT_BOX1,
        ePRESENT_BOX2,
        ePRESENT_BOX3,
        ePRESENT_BOX4,
        ePRESENT_BOX5,
        ePRESENT_BOX6,
        ePRESENT_BOX7,
        ePRESENT_BOX8,
        ePRESENT_BOX9,
        ePRESENT_BOX10,
        ePRESENT_BOX11,
        ePRESENT_BOX_EFF1,
        ePRESENT_BOX_EFF2,
        ePRESENT_BOX_EFF3,
        ePRESENT_BOX_EFF4,
        ePRESENT_BOX_EFF5,
        ePRESENT_BOX_EFF6,
        ePRESENT_BOX_EFF7,
        ePRESENT_BOX_EFF8,
        ePRESENT_BOX_EFF9,
        ePRESENT_BOX_EFF10,
        ePRESENT_BOX_EFF11,
        eSILHOUETTE,
        eWHITE_FADE,
        eRARITY_OBJ1,
        eRARITY_OBJ2,
        eRARITY_OBJ3,
        eRARITY_OBJ4,
        eRARITY_OBJ5,
        eRARITY_OBJ6,
        eRARITY_OBJ7,
        eRARITY_OBJ8,
        eRARITY_OBJ9,
        eRARITY_OBJ10,
        eRARITY_OBJ11,
        /// <summary>
        /// The explicit 39 is the same value counting would give after eRARITY_OBJ11 (38). The
        /// later members keep consecutive numbers: eBLACK_FADE is 40, the ten small locators are
        /// 41..50 and eTHUMBNAIL_OBJ1..11 are 55..65.
        /// </summary>
        eHEART_OBJ = 39,
        eBLACK_FADE,
        eSMALL_PRESENT_BOX_LOC1,
        eSMALL_PRESENT_BOX_LOC2,
        eSMALL_PRESENT_BOX_LOC3,
        eSMALL_PRESENT_BOX_LOC4,
        eSMALL_PRESENT_BOX_LOC5,
        eSMALL_PRESENT_BOX_LOC6,
        eSMALL_PRESENT_BOX_LOC7,
        eSMALL_PRESENT_BOX_LOC8,
        eSMALL_PRESENT_BOX_LOC9,
        eSMALL_PRESENT_BOX_LOC10,
        eLAST_PRESENT_BOX_LOC,
        eSMALL_SMOKE,
        eBIG_SMOKE,
        eLAST_SMOKE,
        eTHUMBNAIL_OBJ1,
        eTHUMBNAIL_OBJ2,
        eTHUMBNAIL_OBJ3,
        eTHUMBNAIL_OBJ4,
        eTHUMBNAIL_OBJ5,
        eTHUMBNAIL_OBJ6,
        eTHUMBNAIL_OBJ7,
        eTHUMBNAIL_OBJ8,
        eTHUMBNAIL_OBJ9,
        eTHUMBNAIL_OBJ10,
        eTHUMBNAIL_OBJ11,
        /// <summary>
        /// Number of actor slots (66); it sizes m_ActorData in Initialize and bounds the scan in
        /// IsActorLoadEnd.
        /// </summary>
        eHANDLE_MAX,
    };

    // リソースハンドルタイプ
    private enum eRESOURCE_HANDLE
    {
        /// <summary>
        /// Slot indices into m_iResourceHandle: two JSON handles, then three curtain textures
        /// (2..4), eleven box textures (5..15), eleven glow textures (16..26), the silhouette
        /// texture (27) and eleven photo textures (28..38).
        /// </summary>
        ePRODUCTION_JSON_DATA =  0,
        eMST_JSON_DATA,
        eCURTAIN_TEX1,
        eCURTAIN_TEX2,
        eCURTAIN_TEX3,
        ePRESENTBOX_TEX1,
        ePRESENTBOX_TEX2,
        ePRESENTBOX_TEX3,
        ePRESENTBOX_TEX4,
        ePRESENTBOX_TEX5,
        ePRESENTBOX_TEX6,
        ePRESENTBOX_TEX7,
        ePRESENTBOX_TEX8,
        ePRESENTBOX_TEX9,
        ePRESENTBOX_TEX10,
        ePRESENTBOX_TEX11,
        ePRESENTBOX_EFF_TEX1,
        ePRESENTBOX_EFF_TEX2,
        ePRESENTBOX_EFF_TEX3,
        ePRESENTBOX_EFF_TEX4,
        ePRESENTBOX_EFF_TEX5,
        ePRESENTBOX_EFF_TEX6,
        ePRESENTBOX_EFF_TEX7,
        ePRESENTBOX_EFF_TEX8,
        ePRESENTBOX_EFF_TEX9,
        ePRESENTBOX_EFF_TEX10,
        ePRESENTBOX_EFF_TEX11,
        eSILHOUETTE_TEX,
        eTHUMBNAIL_TEX1,
        eTHUMBNAIL_TEX2,
        eTHUMBNAIL_TEX3,
        eTHUMBNAIL_TEX4,
        eTHUMBNAIL_TEX5,
        eTHUMBNAIL_TEX6,
        eTHUMBNAIL_TEX7,
        eTHUMBNAIL_TEX8,
        eTHUMBNAIL_TEX9,
        eTHUMBNAIL_TEX10,
        eTHUMBNAIL_TEX11,
        /// <summary>
        /// Number of resource slots (39); it sizes m_iResourceHandle and bounds the scan in
        /// IsResourceLoadEnd.
        /// </summary>
        eHANDLE_MAX,
    };

    private const float kLAST_THUMBNAIL_MOT_DELAY = 1f;     // プレゼントボックスの中アニメの遅延

    /// <summary>
    /// Seconds from the start of the final box in Act state 10 to the swap to the costume character
    /// in state 11.
    /// </summary>
    private const float kCHARA_CHANGE_DELAY = 4f / 3f;          // キャラ出現までの遅延
    /// <summary>
    /// Act state 7 loads this into m_fActTimer, which Act lowers by Time.deltaTime each frame. Each
    /// small box therefore waits 29/15 ≈ 1.93 s before state 8 shows its photo board.
    /// </summary>
    private const float kWHITE_FADE_MAX_FLAME = 29f / 15f;      // ホワイトフェードのフレーム数

    private const float kLAST_RAREEFF_DELAY = 2f;           // 最終演出のエフェクト

    /// <summary>
    /// Seconds that state 11 waits after starting the costume character before state 12 starts lip
    /// sync.
    /// </summary>
    private const float kCHARA_VOICE_PLAY_DELAY = 4f;        // キャラ待機ボイスの再生遅延

    /// <summary>
    /// Resource IDs passed to CResourceManager.Load in LoadJson, in the table-data and master-data
    /// categories respectively.
    /// </summary>
    private const int kELEVENSHOT_JSON_FILE_ID = 5;          // 11連演出JSON
    private const int kWEAR_COLOR_JSON_ID = 37;              // 個人カラーJSON

    /// <summary>
    /// Sound category and cue IDs passed to EntrySoundData. The category is shared by every sound
    /// effect here; the opening character voice instead uses a pack and cue taken from the
    /// character JSON.
    /// </summary>
    private const int kSOUND_CATEGORY_ELEVENSHOT = 7;        // 11連演出SEカテゴリ
    private const int kSE_HEART_UP = 9;                      // ハート演出
    private const int kSE_GASHA_EXP = 12;                    // 最終ボックス演出
    private const int kSE_RARE_IN = 13;                      // 最終ボックス演出(最高レア)
    private const int kSE_BOX_NORMAL = 24;                   // ボックス演出
    private const int kSE_BOX_EXTRA = 25;                    // ボックス演出(高レア)
    private const int kSE_BOX_RARE = 26;                     // ボックス演出(最高レア)
    private const int kSE_CUTIN_DRUM = 27;                   // カットイン
    private const int kSE_BOX_START = 28;                    // ボックス開始
    private const int kSE_WHITE_FADE = 29;                   // ホワイトフェード
    private const int kSE_ENTRANCE = 61;                     // 登場
    private const int kSE_CURTAIN_A = 62;                    // 幕
    private const int kSE_CURTAIN_S = 63;                    // 幕(高レア)
    private const int kSE_CURTAIN_SS = 64;                   // 幕(最高レア)

    /*===========================================================================*/
    /*  PRIVATE VARIABLE                                                         */
    /*===========================================================================*/
    private int m_iSmallBoxActIndex;
    /// <summary>
    /// Copy of the vertex positions of photo board eleven's costume mesh, taken once in SetupWait
    /// after all actors have loaded.
    /// </summary>
    private Vector3[] m_SaveVertices;
    /// <summary>
    /// tempUV and tempTex hold the arrays returned by the last item-atlas call in
    /// SetupThumbnailTexture. The next call, on any board, writes them back first, so these fields
    /// carry state from one call to the next.
    /// </summary>
    private Vector2[] tempUV;
    private Vector3[] tempTex;

    /*===========================================================================*/
    /*  PROTECTED                                                                */
    /*===========================================================================*/
    /// <summary>
    /// 初期化
    /// </summary>
    public override void Initialize(CGachaProduction a_production, CGachaProduction.CGachaProductionCreateParam a_param)
    {
        // Index of the result being revealed in Act states 7 to 9. It runs 0..9 for the small
        // boxes; reaching 10, by counting or through CheckSkip, sends state 7 on to the final
        // sequence.
        m_iSmallBoxActIndex = 0;
        // Both handle arrays are sized from their enums before base.Initialize is called.
        m_iResourceHandle = new int[(int)eRESOURCE_HANDLE.eHANDLE_MAX];
        m_ActorData = new ActorData[(int)eACTOR_HANDLE.eHANDLE_MAX];
        for (int i = 0; i < m_ActorData.Length; i++)
        {
            // Every actor slot gets its own ActorData object, so later code can read
            // m_iActorHandle on any slot, including slots Setup never fills.
            m_ActorData[i] = new ActorData();         
        }

        // ホワイトフェード開始までのフレーム数
        m_fWhiteFadeFrame = 263f; 

        // base.Initialize runs last, after this class's arrays and the white-fade frame count are
        // set.
        base.Initialize(a_production, a_param);
    }

    /// <summary>
    /// JSONロード
    /// </summary>
    protected override void LoadJson()
    {
        // キャラテーブル要求
        CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_CHARACTER);
        // JSON要求
        m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRODUCTION_JSON_DATA] = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TABLE_DATA, kELEVENSHOT_JSON_FILE_ID);
        // 個人カラー
        m_iResourceHandle[(int)eRESOURCE_HANDLE.eMST_JSON_DATA] = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_MST_DATA, kWEAR_COLOR_JSON_ID);
    }

    /// <summary>
    /// ロード終了検知
    /// </summary>
    /// <returns>真偽</returns>
    protected override bool IsResourceLoadEnd()
    {
        // Polls every resource slot. A handle of -1 is skipped, and the first handle still loading
        // ends the scan with false.
        bool result = true;
        for (int i = 0; i < (int)eRESOURCE_HANDLE.eHANDLE_MAX; i++)
        {
            int handle = m_iResourceHandle[i];
            if (handle != -1)
            {
                if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(handle))
                {
                    result = false;
                    break;
                }
            }
        }
        
        // The base class's own resource check is consulted only once all of this class's handles
        // are done, so both must finish before true is returned.
        if (result == true)
        {
            result = base.IsResourceLoadEnd();
        } 

        return result;
    }

    /// <summary>
    /// アクター生成検知
    /// </summary>
    /// <returns>真偽</returns>
    protected override bool IsActorLoadEnd()
    {
        // Same scan over actor slots. A handle of -1, or an actor the manager does not return,
        // counts as loaded, so only existing actors that are still loading hold this stage back.
        bool result = true;
        for (int i = 0; i < (int)eACTOR_HANDLE.eHANDLE_MAX; i++)
        {
            int handle = m_ActorData[i].m_iActorHandle;
            if (handle != -1)
            {
                CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor(handle);
                if (actor != null)
                {
                    if (!actor.IsLoadEnd())
                    {
                        result = false;
                        break;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// JSONセットアップ
    /// </summary>
    protected override void SetupJson()
    {
        // 演出系
        string loadedData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRODUCTION_JSON_DATA]);
        // The production JSON becomes m_ProductionJsonList. Setup, SetupWait and Act read its
        // per-gacha-type, per-rarity, per-character and fixed data. The string argument is only a
        // label passed to Deserialize.
        m_ProductionJsonList = CHTLoadResourceManager.GetInstance().Deserialize<CGachaProductionResource>(
            loadedData, "CGacaProductionEleven::SetupJson()");

        // 個人カラー用
        loadedData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eMST_JSON_DATA]);
        // Wear-colour master data, which SetupThumbnailColor uses to turn a colour ID into a
        // Color.
        m_MstWearColor = CHTLoadResourceManager.GetInstance().Deserialize<CMstWearColor>(
            loadedData, "CGacaProductionEleven::SetupJson()");
    }

    /// <summary>
    /// Creates every actor, requests every texture and registers every timed sound. Actors and
    /// textures are only requested here; the load checks wait for them before SetupWait uses them.
    /// Costume, curtain rarities and the heart flag come from the last result.
    /// </summary>
    protected override void Setup()
    {
        // base.Setup runs first, before any actor or texture is requested here.
        base.Setup();
        // Both lookups take the last element of their list, so the costume model, colours and
        // accessories all come from the eleventh result.
        CAsGachaWearEject sWearData = GetMainTargetWearEject();
        CGachaProductionBase.stGachaProductionInfo stProduction = GetMainTargetProductionInfo();

        // 11連演出JSON取得
        CGachaProductionResource.CElevenShotDataList.CGachaGachatypeDataList gachatypeData =
            m_ProductionJsonList.GetElevenShotGachatypeDataList(m_ProductionCreateParam.m_GachaType);

        // キャラクターのアニメーションID取得
        int iAnimationID =
            GetCharacterMotion(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);
        // アクセサリID取得
        int[] costumeAccId =
            GetCostumeAccessaryPartsID(m_ProductionCreateParam.m_CharacterID, sWearData.mst_wear_id);
        // モデルID取得
        List<int> costumeModelID = GetCostumeCharacterModelID(
            m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID, sWearData.mst_wear_id);
        // カラーID取得
        int[] colorIDList = GetCostumeColorIDList(sWearData.mst_wear_id);

        // アクター作成（今回の演出衣装・キャラ）
        m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle = CreateCharacter(
            costumeModelID, costumeAccId, iAnimationID, colorIDList);

        // モデルID・アクセサリID取得
        costumeModelID = GetNormalCharacterModelID(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);
        // The same variables are reused for the character in normal clothes, which shares the
        // animation ID. Act shows this model first and swaps to the costume version in state 11.
        costumeAccId = GetNormalAccessaryPartsID(m_ProductionCreateParam.m_CharacterID);

        // カラーID取得
        colorIDList = GetNormalColorIDList();

        // アクター作成（通常衣装・キャラ）
        m_ActorData[(int)eACTOR_HANDLE.eCHARA_NORMAL].m_iActorHandle
            = CreateCharacter(costumeModelID, costumeAccId, iAnimationID, colorIDList);

        // BG
        m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle = CreateBG(
            gachatypeData.BgObj, gachatypeData.BgObjMotion);

        // 幕
        m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle = CreateEffect(
            gachatypeData.CurtainEffect3, gachatypeData.CurtainEffect3Motion);

        // プレゼントボックスと光の筋
        for (int i = 0; i < m_ProductionInfoList.Length; i++)
        {
            // プレゼントボックスの大きさ選択
            int gachatypePresentBoxObj = 0;
            // An expect value of 0 gives the small box model and any other value the large one;
            // the glow effect below applies the same test.
            if (m_ProductionInfoList[i].m_PresentBoxExpectValue == 0)
            {
                gachatypePresentBoxObj = gachatypeData.PresentBoxObjSmall;
            }
            else
            {
                gachatypePresentBoxObj = gachatypeData.PresentBoxObjLarge;
            }

            // プレゼントボックス生成
            m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX1 + i].m_iActorHandle = CreateEffect(gachatypePresentBoxObj);

            // プレゼントボックス上にエフェクト
            int gachatypeEffectPresentBoxObj = 0;
            int gachatypeEffectPresentBox = 0;

            if (m_ProductionInfoList[i].m_PresentBoxExpectValue == 0)
            {
                gachatypeEffectPresentBoxObj = gachatypeData.PresentBoxEffectSmall;
                gachatypeEffectPresentBox = gachatypeData.PresentBoxEffectSmallMotion;
            }
            else
            {
                gachatypeEffectPresentBoxObj = gachatypeData.PresentBoxEffectLarge;
                gachatypeEffectPresentBox = gachatypeData.PresentBoxEffectLargeMotion;
            }

            // プレゼントボックス上にエフェクト
            m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX_EFF1 + i].m_iActorHandle
                = CreateEffect(gachatypeEffectPresentBoxObj, gachatypeEffectPresentBox);
        }

        // キャラシルエット
        m_ActorData[(int)eACTOR_HANDLE.eSILHOUETTE].m_iActorHandle
            = CreateEffect(gachatypeData.CharaSilhouetteObj, gachatypeData.CharaSilhouetteObjMotion);

        // ホワイトフェード
        m_ActorData[(int)eACTOR_HANDLE.eWHITE_FADE].m_iActorHandle 
            = CreateEffect(m_ProductionJsonList.ElevenShotData.FixData[0].ComWhiteFadeObj, 
            m_ProductionJsonList.ElevenShotData.FixData[0].ComWhiteFadeObjMotion);

        // ブラックフェード
        m_ActorData[(int)eACTOR_HANDLE.eBLACK_FADE].m_iActorHandle 
            = CreateEffect(m_ProductionJsonList.ElevenShotData.FixData[0].BlackFadeObj);
        
        // 自身の連数だけテーブルを作成
        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length; i++)
        {
            // 武器のレアリティを取得
            int mst_rarity_id = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[i].mst_wear_rarity_id;

            // レアリティ演出用データ
            CGachaProductionResource.CElevenShotDataList.CGachaRareDataList shotData =
                m_ProductionJsonList.GetElevenShotRareDataList(mst_rarity_id);

            // A rarity with no entry in the rarity table leaves that rarity slot without an actor.
            if (shotData != null)
            {
                // モーション
                int shotMotionID = shotData.RareObjOneshotMotion;

                // 最後はループで演出
                if (i == (int)eACTOR_HANDLE.eRARITY_OBJ11 - (int)eACTOR_HANDLE.eRARITY_OBJ1)
                {
                    shotMotionID = shotData.RareObjLoopMotion;
                }

                // アクター作成（レアリティ演出用）
                m_ActorData[(int)eACTOR_HANDLE.eRARITY_OBJ1 + i].m_iActorHandle 
                    = CreateEffect(shotData.RareObj, shotMotionID);
            }
        }

        // ハート演出
        if (stProduction.m_isHeartEffect == true)
        {
            // ハート
            m_ActorData[(int)eACTOR_HANDLE.eHEART_OBJ].m_iActorHandle 
                = CreateEffect(gachatypeData.HeartEffect, gachatypeData.HeartEffectMotion);
        }

        // カメラ（モーション）
        m_ProductionClass.m_cameraCtr.LoadMotion(gachatypeData.CameraMotion);

        //-----------------------------------------
        // テクスチャをリソースマネージャにのせる
        //-----------------------------------------
        // テクスチャ読みこみ
        int[] iCurtainBG = new int[4] { gachatypeData.CurtainTexture1,gachatypeData.CurtainTexture2,gachatypeData.CurtainTexture3,gachatypeData.CurtainTexture4};
        // Three curtain passes, one per iteration (ePRESENTBOX_TEX1 - eCURTAIN_TEX1 = 3). Each
        // pass's curtain rarity, 1 to 4, picks CurtainTexture1..4 through iCurtainBG[rarity - 1]
        // and also picks the curtain sound: rarities 1 and 2 share kSE_CURTAIN_A, 3 uses
        // kSE_CURTAIN_S and 4 uses kSE_CURTAIN_SS. For example, rarity 3 on the second pass loads
        // CurtainTexture3 and plays kSE_CURTAIN_S at 174/30 ≈ 5.8 s.
        int[] iCurtainBGPattern = new int[3];
        for (int i = 0; i < (int)eRESOURCE_HANDLE.ePRESENTBOX_TEX1 - (int)eRESOURCE_HANDLE.eCURTAIN_TEX1; i++)
        {
            // 幕テクスチャ読み込み
            m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX1 + i] 
                = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TEXTURE, iCurtainBG[stProduction.m_CurtainRarity[i] - 1]);

            // SEパターンを読み込む
            switch (stProduction.m_CurtainRarity[i])
            {
                case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_1:
                    iCurtainBGPattern[i] = kSE_CURTAIN_A;
                    break;
                case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_2:
                    iCurtainBGPattern[i] = kSE_CURTAIN_A;
                    break;
                case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_3:
                    iCurtainBGPattern[i] = kSE_CURTAIN_S;
                    break;
                case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_4:
                    iCurtainBGPattern[i] = kSE_CURTAIN_SS;
                    break;
            }
        }

        if (gachatypeData != null)
        {
            // Box and glow textures are chosen per result from four IDs, indexed by rarity minus
            // one; a box rarity of 4 loads PresentBoxTex4 into ePRESENTBOX_TEX1 + i. The box and
            // its glow read separate rarity fields, so the two can differ.
            int[] iResourceIdPresentBox = 
                    new int[4] { gachatypeData.PresentBoxTex1, gachatypeData.PresentBoxTex2, gachatypeData.PresentBoxTex3, gachatypeData.PresentBoxTex4 };
            int[] iResourceIdPresentBoxEff =
                    new int[4] { gachatypeData.PresentboxEffectTexture1,gachatypeData.PresentboxEffectTexture2,gachatypeData.PresentboxEffectTexture3,gachatypeData.PresentboxEffectTexture4 };
            for (int i = 0; i < m_ProductionInfoList.Length; i++)
            {
                //*-------------プレゼントボックスの生成---------------------*//
                // IDを取得するためにB～SSRの配列要素番号にするため (1~4=>0~3)
                int iRarityNum = m_ProductionInfoList[i].m_PresentBoxRarity - 1;
                m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_TEX1 + i]
                    = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TEXTURE, iResourceIdPresentBox[iRarityNum]);

                //*------------ボックスの上のエフェクト生成-----------*//
                // IDを取得するためにB～SSRの配列要素番号にするため (1~4=>0~3)
                int iRarityNumEff = m_ProductionInfoList[i].m_PresentBoxEffectRarity - 1;
                m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_EFF_TEX1 + i]
                    = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TEXTURE, iResourceIdPresentBoxEff[iRarityNumEff]);
            }
        }

        // キャラ毎の指定
        CGachaProductionResource.CCommonDataList.CGachaCharaDataList charaData =
            m_ProductionJsonList.GetCharaDataList(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);

        // Silhouette texture for this character, applied to the silhouette actor in
        // ChangeTextureSetting.
        if (charaData != null)
        {
            m_iResourceHandle[(int)eRESOURCE_HANDLE.eSILHOUETTE_TEX]
                = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TEXTURE, charaData.ShadowTex);
        }

        // One photo board per result. Only the last board, slot eleven, gets ThumbnailObjMotion;
        // the others are created with -1. Act reuses board eleven to show each small box's result
        // before that box's own board appears.
        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length; i++)
        {
            // アニメーションを割り当てる
            int iAnimationId = -1;

            // 最後の写真用ボードはアニメーション必要
            if (i == CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length - 1)
            {
                iAnimationId = m_ProductionJsonList.ElevenShotData.FixData[0].ThumbnailObjMotion;
            }

            // 写真ボード生成
            m_ActorData[(int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + i].m_iActorHandle =
                CreateEffect(m_ProductionJsonList.ElevenShotData.FixData[0].ThumbnailObj, iAnimationId);

            // Items load from the texture category as an atlas prefab and other results from the
            // atlas category as a texture, as in CGachaProductionOne; SetupThumbnailTexture reads
            // them the same way.
            CAsGachaItemEject itemEject = (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectListArray[i] as CAsGachaItemEject);
            // m_EjectListArray and m_EjectWearListArray are read with the same index, so they are
            // treated as parallel lists describing the same results.
            if (itemEject != null)
            {
                m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX1 + i] 
                    = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_TEXTURE, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[i].resource_id);
            }
            else
            {          
                m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX1 + i] 
                    = CMonoSingleton<CResourceManager>.Instance.Load((int)CResourceManager.eCATEGORY.eCATEGORY_COMMON_ATLAS, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[i].resource_id);
            }
        }

        //-----------------------------------------
        // プレゼント解放用演出
        //-----------------------------------------
        for (int i = (int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1; i <= (int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC10; i++)
        {
            // Ten locators for the small boxes (slots 41..50), all made from the same first-box
            // object. InsertPresentboxLocator later reparents each box under its own locator.
            m_ActorData[i].m_iActorHandle 
                = CreateEffect(gachatypeData.ResFirstPresentboxLocObj, gachatypeData.ResFirstPresentBoxMotion);
        }

        // 10の次
        m_ActorData[(int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC].m_iActorHandle = 
            CreateEffect(gachatypeData.ResLastPresentboxLocObj, gachatypeData.ResLastPresentBoxMotion);

        // スモーク
        m_ActorData[(int)eACTOR_HANDLE.eSMALL_SMOKE].m_iActorHandle 
            = CreateEffect(gachatypeData.ResFirstSmokeObj, gachatypeData.ResFirstSmokeMotion);
        // Small and big smoke use the same object and motion. They differ only in where
        // AttachSmoke puts them: small smoke goes on the current box's node, big smoke on the last
        // node.
        m_ActorData[(int)eACTOR_HANDLE.eBIG_SMOKE].m_iActorHandle 
            = CreateEffect(gachatypeData.ResFirstSmokeObj, gachatypeData.ResFirstSmokeMotion);
        m_ActorData[(int)eACTOR_HANDLE.eLAST_SMOKE].m_iActorHandle
            = CreateEffect(gachatypeData.ResLastSmokeObj, gachatypeData.ResLastSmokeMotion);

        //================================================
        // サウンド
        //================================================
        float fPlaySpeed = 30.0f;

        // キャラボイス(初手)
        CGachaProductionResource.CCommonDataList.CGachaCharaDataList characterData =
                            m_ProductionJsonList.GetCharaDataList(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);

        // Each sound time below is a frame number divided by fPlaySpeed (30), giving seconds; for
        // example, 118f / 30 ≈ 3.93 s. Each cue is registered against an actor slot, and Act calls
        // ActSound every frame. The opening voice uses the character's start voice pack and cue at
        // time 0.
        if (characterData != null)
        {
            // コメントを再生
            EntrySoundData((int)eACTOR_HANDLE.eBG, (int)SOUND_LABEL.SOUND_VOICE, characterData.StartVoicePackID, characterData.StartVoiceCueID, 0f / fPlaySpeed);
        }

        // SE＿カット切り出し時
        EntrySoundData((int)eACTOR_HANDLE.eBG, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_CUTIN_DRUM, 10f / fPlaySpeed);

        // Drum cuts at 118, 158 and 198 frames (about 3.93, 5.27 and 6.6 s). Each comes 16 frames
        // before one of the curtain sounds at 134, 174 and 214.
        EntrySoundData((int)eACTOR_HANDLE.eBG, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_CUTIN_DRUM, 118f / fPlaySpeed);
        EntrySoundData((int)eACTOR_HANDLE.eBG, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_CUTIN_DRUM, 158f / fPlaySpeed);
        EntrySoundData((int)eACTOR_HANDLE.eBG, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_CUTIN_DRUM, 198f / fPlaySpeed);

        // SE_カーテン演出(3回)
        EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 1, kSOUND_CATEGORY_ELEVENSHOT,
            iCurtainBGPattern[0], 134f / fPlaySpeed);
        // Each of the three curtain sounds uses the pattern chosen by that pass's curtain rarity
        // in the texture loop.
        EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 1, kSOUND_CATEGORY_ELEVENSHOT,
            iCurtainBGPattern[1], 174f / fPlaySpeed);
        EntrySoundData((int)eACTOR_HANDLE.eCURTAIN_EFF, 1, kSOUND_CATEGORY_ELEVENSHOT,
            iCurtainBGPattern[2], 214f / fPlaySpeed);

        // SE_ホワイトフェード
        EntrySoundData((int)eACTOR_HANDLE.eWHITE_FADE, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_WHITE_FADE, 0f / fPlaySpeed);

        // 最終ボックスのレア演出
        switch (sWearData.mst_wear_rarity_id)
        {
            // iSDR
            case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_4:
                // Final-box sounds depend on the last result's wear rarity. Rarity 4 gets
                // kSE_GASHA_EXP at 20, 30 and 37 frames, then kSE_RARE_IN at 64 and kSE_BOX_RARE
                // at 77. Rarity 3 drops the rare-in cue and uses kSE_BOX_EXTRA at 55. Rarity 2
                // keeps only the first two hits and adds kSE_BOX_NORMAL at 48. Any other value
                // registers nothing.
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 20f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 30f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 37f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_RARE_IN, 64 / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_BOX_RARE, 77 / fPlaySpeed);
                break;

            // iSR
            case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_3:
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 20f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 30f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 37f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_BOX_EXTRA, 55 / fPlaySpeed);
                break;
            // iR
            case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_2:
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 20f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_GASHA_EXP, 30f / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ11, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_BOX_NORMAL, 48 / fPlaySpeed);
                break;
            // iN
            default:
                break;
        }

        // 最後以外のボックス
        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length; i++)
        {
            // The last result is skipped here because its sounds are registered on the final box
            // above.
            if (i != CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length - 1)
            {
                // Per-box sound by rarity: 1 or 2 gives kSE_BOX_NORMAL, which is also the value
                // for any other rarity; 3 gives kSE_BOX_EXTRA and 4 gives kSE_BOX_RARE.
                int iSeId = kSE_BOX_NORMAL;
                switch (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[i].mst_wear_rarity_id)
                {
                    case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_1:
                        iSeId = kSE_BOX_NORMAL;
                        break;
                    case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_2:
                        iSeId = kSE_BOX_NORMAL;
                        break;
                    case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_3:
                        iSeId = kSE_BOX_EXTRA;
                        break;
                    case (int)CULWeaponParam.PLUS_RARITY_TYPE.NORMAL_4:
                        iSeId = kSE_BOX_RARE;
                        break;
                }
                // The rarity sound sits on that box's rarity actor at 30/30 = 1 s. The start sound
                // sits on the background at (26 + 5i)/30 s, so box 0 starts at about 0.87 s and
                // box 9 at 71/30 ≈ 2.37 s, five frames apart.
                EntrySoundData((int)eACTOR_HANDLE.eRARITY_OBJ1 + i, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    iSeId, 30 / fPlaySpeed);
                EntrySoundData((int)eACTOR_HANDLE.eBG, 1, kSOUND_CATEGORY_ELEVENSHOT,
                    kSE_BOX_START, (26f + i * 5f) / fPlaySpeed);
            }
        }

        // 最後のボックス
        EntrySoundData((int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_BOX_START, 0f / fPlaySpeed);

        // SE_パタン
        // フライング
        EntrySoundData((int)eACTOR_HANDLE.eSMALL_SMOKE, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_ENTRANCE, 10f / fPlaySpeed);
        // 出現
        EntrySoundData((int)eACTOR_HANDLE.eLAST_SMOKE, 1, kSOUND_CATEGORY_ELEVENSHOT,
            kSE_ENTRANCE, 20f / fPlaySpeed);

        // ハート演出SE
        if (stProduction.m_isHeartEffect == true)
        {
            // Heart sound at 125/30 ≈ 4.17 s. It is registered only when the heart actor was
            // created above.
            EntrySoundData((int)eACTOR_HANDLE.eHEART_OBJ, 1, kSOUND_CATEGORY_ELEVENSHOT,
                kSE_HEART_UP, 125 / fPlaySpeed);
        }
    }

    /// <summary>
    /// Does the one-time wiring that needs loaded actors, but only on the call where base.SetupWait
    /// first reports done. The base result is returned unchanged, so the caller keeps waiting until
    /// then.
    /// </summary>
    protected override bool SetupWait()
    {
        bool bSetupEnd = base.SetupWait();
        if (bSetupEnd)
        {
            // GetMainTargetEject(false) reads m_EjectListArray, so the last result may be either
            // an item or a wear.
            CAsGachaEject sWearData = GetMainTargetEject(false);
            CCharacter chara = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle);
            if (chara != null)
            {
                CGachaProductionResource.CCommonDataList.CGachaCharaDataList charaData =
                   m_ProductionJsonList.GetCharaDataList(m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID);

                if (charaData != null)
                {
                    // Cue table indexed by rarity minus one: rarities 1 and 2 use GetVoiceCueID3,
                    // 3 uses GetVoiceCueID2 and 4 uses GetVoiceCueID1. iRarity starts at
                    // int.MaxValue, so a result that is neither an item nor a wear fails the < 4
                    // test and no lip cue is set.
                    int[] CharaCueId = new int[]{
                            charaData.GetVoiceCueID3,charaData.GetVoiceCueID3,charaData.GetVoiceCueID2, charaData.GetVoiceCueID1
                            };
                    var rarityItem = sWearData as CAsGachaItemEject;
                    var rarityWear = sWearData as CAsGachaWearEject;
                    
                    int iRarity = int.MaxValue;
                    if (rarityItem != null)
                    {
                        iRarity = rarityItem.rarity - 1;
                    }
                    else if (rarityWear != null)
                    {
                        iRarity = rarityWear.mst_wear_rarity_id - 1;
                    }
                    if (iRarity < 4) chara.ChangeLip(CharaCueId[iRarity]);

                }
            }

            // スキン品質設定
            CActorBase pCurtain0 = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle);
            // The curtain and background skins are set to four bones per vertex.
            pCurtain0.SetSkinQuality(pCurtain0.GetTransform().gameObject, SkinQuality.Bone4);
            pCurtain0 = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);
            pCurtain0.SetSkinQuality(pCurtain0.GetTransform().gameObject, SkinQuality.Bone4);


            // Board eleven's costume vertices are copied one by one into a new array in
            // m_SaveVertices.
            CActorBase smoke_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11].m_iActorHandle);
            if (smoke_actor != null)
            {
                // 頂点を保存しておく
                Vector3[] save_actor_vertices = smoke_actor.GetVertices("costume");
                m_SaveVertices = new Vector3[save_actor_vertices.Length];
                for (int i = 0; i < save_actor_vertices.Length; i++)
                {
                    m_SaveVertices[i] = new Vector3(save_actor_vertices[i].x, save_actor_vertices[i].y, save_actor_vertices[i].z);
                }
            }

            // 幕テクスチャ変更
            ChangeTextureSetting();

            // アタッチポイントにアタッチする
            if (m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle != -1)
            {
                // The following actors hang off named nodes of the background. Boxes and glows one
                // to ten use AttachName and EffectAttachName, and boards one to eleven use
                // ResSmokeAttachName, each indexed by the slot minus the group's first slot. Box
                // and glow eleven are not attached here; ResultSetup puts box eleven under the
                // last locator instead.
                CActorBase bg_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);
                if (bg_actor != null)
                {
                    // プレゼントボックス
                    for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX10; i++)
                    {
                        if (m_ActorData[i].m_iActorHandle != -1)
                        {
                            CActorBase target_present_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[i].m_iActorHandle);
                            if (target_present_actor != null)
                            {
                                target_present_actor.Attach
                                    (bg_actor.GetTransform().gameObject, m_ProductionJsonList.ElevenShotData.FixData[0].AttachName[i - (int)eACTOR_HANDLE.ePRESENT_BOX1]);
                            }
                        }
                    }


                    // 光の筋ボックス
                    for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
                    {
                        if (m_ActorData[i].m_iActorHandle != -1)
                        {
                            CActorBase target_present_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[i].m_iActorHandle);
                            if (target_present_actor != null)
                            {
                                target_present_actor.Attach
                                    (bg_actor.GetTransform().gameObject, m_ProductionJsonList.ElevenShotData.FixData[0].EffectAttachName[i - (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1]);
                            }
                        }
                    }

                    for (int i = (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1; i <= (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11; i++)
                    {
                        if (m_ActorData[i].m_iActorHandle != -1)
                        {
                            // 写真ボード取得
                            CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[i].m_iActorHandle);

                            if (target_actor != null)
                            {
                                // アタッチ
                                target_actor.Attach(bg_actor.GetTransform().gameObject, m_ProductionJsonList.ElevenShotData.FixData[0].ResSmokeAttachName[i - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1]);

                                // The node a board hangs from gets a CBillboard that uses the
                                // production's camera object. If the node already has one, it is
                                // left alone, so the component is never added twice.
                                GameObject sm_go = bg_actor.GetTransform().gameObject.FindDeep(m_ProductionJsonList.ElevenShotData.FixData[0].ResSmokeAttachName[i - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1], true);
                                if (sm_go != null)
                                {
                                    var board_component = sm_go.GetComponent<CBillboard>();
                                    if (board_component == null)
                                    {
                                        board_component = sm_go.AddComponent<CBillboard>();
                                        board_component.m_cameraObject = m_ProductionClass.m_MayaCamera.gameObject;
                                    }
                                }

                                // 最後以外はUVロケータの奥行きを調整
                                if (i != (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11)
                                {
                                    // For boards one to ten, the costume, frame and colour
                                    // locators are moved to local z 0.01 with x and y kept; board
                                    // eleven keeps its own depths.
                                    string[] temp_chara_uv = { "locatorUV_costume",
                                                                  "locatorUV_frame",
                                                                    "locatorUV_thumb_col"};

                                    foreach (string temp_name in temp_chara_uv)
                                    {
                                        GameObject temp_actor = target_actor.GetGameObjectInChild(temp_name);
                                        if (temp_actor != null)
                                        {
                                            var sm_temp_pos = new Vector3(temp_actor.transform.localPosition.x,
                                                                                temp_actor.transform.localPosition.y,
                                                                                0.01f);
                                            temp_actor.transform.localPosition = sm_temp_pos;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs after all the attachments above. The camera motion loaded in Setup starts
            // playing right after.
            FollowEffectSetting();

            // カメラ演出開始
            m_ProductionClass.m_cameraCtr.Play();
        }

        return bSetupEnd;
    }

    /// <summary>
    /// 幕のテクスチャ変更
    /// </summary>
    private void ChangeTextureSetting()
    {
        // 幕テクスチャを変更
        CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCURTAIN_EFF].m_iActorHandle);
        // Curtain materials con_cutain_01..03 receive the three textures requested in Setup, in
        // curtain-pass order.
        if (target_actor != null)
        {
            // 変更する幕のマテリアル名を用意
            string[] material_name = { "con_cutain_01",
                                          "con_cutain_02",
                                            "con_cutain_03"};

            // 幕用のテクスチャを保存する
            Texture[] target_text = new Texture[3]{
                CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX1]) as Texture,
                CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX2]) as Texture,
                CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eCURTAIN_TEX3]) as Texture};

            //-------------------------
            // 今回のテクスチャに変更
            //-------------------------
            if (target_text != null)
            {
                for (int i = 0; i < 3; i++)
                {
                    target_actor.ChangeTexture(material_name[i], target_text[i]);
                }
            }
        }

        // プレゼントボックス用テクスチャ読みこみ(11個分)
        for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX11; i++)
        {
            // Each box maps slot to handle by the same offset, so box k (1..11) uses
            // ePRESENTBOX_TEX1 + k - 1. Only glows one to ten are retextured.
            target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[i].m_iActorHandle);
            if (target_actor != null)
            {
                Texture target_text = 
                    CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_TEX1 + (i - (int)eACTOR_HANDLE.ePRESENT_BOX1)]) as Texture;
                target_actor.ChangeTexture("cof_present", target_text);
            }
        }

        // プレゼントボックス上のエフェクト系統
        for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
        {
            target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[i].m_iActorHandle);
            if (target_actor != null)
            {
                Texture target_text = 
                    CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.ePRESENTBOX_EFF_TEX1 + (i - (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1)]) as Texture;
                target_actor.ChangeTexture("van_pre_kira", target_text);
            }
        }

        // シルエット
        target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eSILHOUETTE].m_iActorHandle);
        if (target_actor != null)
        {
            Texture target_text = 
                CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eSILHOUETTE_TEX]) as Texture;
            target_actor.ChangeTexture("van_silhouette", target_text);
        }

        // 写真ボードのテクスチャ
        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length; i++)
        {
            // Boards one to ten receive their results now. The last board is filled later in Act
            // state 7, once for each revealed result.
            if (i != CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray.Length - 1)
            {
                // レアの写真ボード生成
                SetupThumbnailRareTexture(i, i);

                // 色
                SetupThumbnailColor(i, i);

                // 写真ボードの中身
                SetupThumbnailTexture(i, i);
            }
        }
    }

    /// <summary>
    /// 写真ボードの個人カラー設定
    /// </summary>
    private void SetupThumbnailColor(int a_objIndex, int a_targetIndex)
    {
        // Applies the result's wear colour as a tint on the board's thumb_col child. A board
        // without that child is left unchanged.
        CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(
                m_ActorData[(int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + a_objIndex].m_iActorHandle);

        if (target_actor != null)
        {

            // 色の取得
            int setColor = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[a_targetIndex].mst_wear_color_id;

            // 個人カラーの割り当て
            Color resultColor = m_MstWearColor.GetColor(setColor);

            GameObject colObject = target_actor.GetGameObjectInChild("thumb_col");

            // カラーがデフォの場合は消す
            if (colObject != null)
            {
                // The NORMAL colour ID hides the colour layer. Any other ID halves red, green and
                // blue and keeps alpha, so (1.0, 0.6, 0.2) is set as (0.5, 0.3, 0.1). The layer is
                // switched back on in that branch, which matters for board eleven because it is
                // reused across results.
                if (setColor == (int)mst_color_type.NORMAL)
                {
                    colObject.SetActive(false);
                }
                else
                {
                    var target_mat = target_actor.GetMaterial("thumb_col");
                    if (target_mat != null)
                    {
                        resultColor.r *= 0.5f;
                        resultColor.g *= 0.5f;
                        resultColor.b *= 0.5f;

                        target_mat.SetColor("_TintColor", resultColor);
                    }

                    colObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 写真ボードのレア部分テクスチャ差し替え
    /// 枠のマテリアルに貼ってあるテクスチャから切り抜く
    /// </summary>
    private void SetupThumbnailRareTexture(int a_objIndex, int a_targetIndex)
    {
        // Picks one 256-pixel cell of the frame texture by rarity and sets the board's frame UVs
        // to that cell.
        CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(
                m_ActorData[(int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + a_objIndex].m_iActorHandle);

        int rare_index = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray[a_targetIndex].mst_wear_rarity_id - 1;


        Texture tex = target_actor.GetMaterialTexture("frame");

        // 256単位で切り抜き
        int i_clip_size = 256;
        // Worked case for a 512 × 512 frame texture: i_shaped = 2 rows. Rarity 3 gives rare_index
        // 2, column 2 % 2 = 0 and row 2 / 2 = 1, so the cell starts at (0, 256) and the UVs span
        // (0, 0.5) to (0.5, 1.0). The column is always taken modulo 2, while the row uses the row
        // count as its divisor.
        int i_shaped = (int)(tex.height / i_clip_size);        // 縦の分割数
        int modulo_num = rare_index % 2;                       // 横位置
        int divide_num = rare_index / i_shaped;                // 縦位置
        int clip_x = modulo_num * i_clip_size;
        int clip_y = divide_num * i_clip_size;

        // 差し替えるための割合(0~1)算出
        float target_width = (float)tex.width;
        float target_height = (float)tex.height;
        float uvlt_width = (float)clip_x / target_width;
        float uvlt_height = (float)clip_y / target_height;
        float uvrb_width = (float)(clip_x + i_clip_size) / target_width;
        float uvrb_height = (float)(clip_y + i_clip_size) / target_height;

        // 枠のUVを差し替える
        if (target_actor != null)
        {
            // The UVs are changed only when the big thumbnail's frame sprite and its atlas are
            // both set on the production class.
            if (m_ProductionClass.m_BigThumbnail.m_ThumbnailFrame != null &&
                m_ProductionClass.m_BigThumbnail.m_ThumbnailFrame.atlas != null)
            {
                target_actor.SetTextureUV("frame"
                                    , uvlt_width
                                    , uvlt_height
                                    , uvrb_width
                                    , uvrb_height);
            }
        }

    }

    /// <summary>
    /// 写真ボードの中身の設定
    /// アイテムはアトラスを使っているため
    /// 写真ボードのUVとサイズを変更する
    /// </summary>
    private void SetupThumbnailTexture(int a_objIndex, int a_targetIndex)
    {
        // Gives a board its result's picture. Items take a sprite from an atlas prefab; other
        // results use the loaded texture directly.
        CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + a_objIndex].m_iActorHandle);
        UnityEngine.Object target = CMonoSingleton<CResourceManager>.Instance.GetData(m_iResourceHandle[(int)eRESOURCE_HANDLE.eTHUMBNAIL_TEX1 + a_targetIndex]);

        // Before this board is set up, the UV and vertex arrays kept from the previous item call
        // are written to its costume mesh. Both stay null until the first item board has been set
        // up.
        if (tempUV != null)
        {
            target_actor.SetTextureUV("costume"
                                    , tempUV);
        }

        if (tempTex != null)
        {
            target_actor.SetVertices("costume"
                                    , tempTex);
        }

        var itemEject = (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectListArray[a_targetIndex] as CAsGachaItemEject);

        if (itemEject != null)
        {
            // Item path: the loaded object is cast to a GameObject with a UIAtlas, and the sprite
            // named by the result is looked up. The mesh size includes padding: a 100-pixel-wide
            // sprite with 10 pixels on each side gives sizeX 120. The UV rect uses the unpadded
            // size divided by the atlas texture size, so x 200 on a 1024-wide atlas gives 0.195.
            GameObject target_prefab = target as GameObject;
            UIAtlas spriteAtlas = target_prefab.GetComponent<UIAtlas>();
            UISpriteData spriteData = spriteAtlas.GetSprite(itemEject.sprite_name);
            var sizeX = (spriteData.width + spriteData.paddingLeft + spriteData.paddingRight);
            var sizeY = (spriteData.height + spriteData.paddingTop + spriteData.paddingBottom);
            var v_setRect = new Rect(spriteData.x / (float)spriteAtlas.texture.width
                , spriteData.y / (float)spriteAtlas.texture.height
                , spriteData.width / (float)spriteAtlas.texture.width
                , spriteData.height / (float)spriteAtlas.texture.height);

            if (target_actor != null)
            {
                target_actor.ChangeTexture("van_costume", spriteAtlas.texture);
                // The arrays returned by SetTextureUV and SetTextureSize are kept in tempUV and
                // tempTex for the next call.
                tempUV = target_actor.SetTextureUV("costume"
                                    , v_setRect.xMin
                                    , v_setRect.yMin
                                    , v_setRect.xMax
                                    , v_setRect.yMax);
                        tempTex = target_actor.SetTextureSize("costume"
                                    , sizeX
                                    , sizeY
                                    , spriteData.width
                                    , spriteData.height);
            }

            // Items return here, so the plain texture path below runs only for other results.
            return;
        }

        // The plain path applies the texture only when the loaded object is a Texture and the
        // board exists.
        Texture target_tex = target as Texture;
        if (target_actor != null && target_tex != null)
        {
            target_actor.ChangeTexture("van_costume", target_tex);
        }
    }

    /// <summary>
    /// アタッチされているエフェクトを追従する
    /// </summary>
    private void FollowEffectSetting()
    {
        // 光る演出エフェクト
        AttachEffectData((int)eACTOR_HANDLE.eWHITE_FADE);

        // レアリティ演出
        for (int i = (int)eACTOR_HANDLE.eRARITY_OBJ1; i <= (int)eACTOR_HANDLE.eRARITY_OBJ11; i++)
        {
            // The white fade, all eleven rarity slots and, when present, the heart effect go
            // through AttachEffectData. A rarity slot has an actor only if its table entry existed
            // in Setup.
            AttachEffectData(i);
        }

        // ハートエフェクトがあるなら起動
        if (GetMainTargetProductionInfo().m_isHeartEffect == true)
        {
            // ハートエフェクト
            AttachEffectData((int)eACTOR_HANDLE.eHEART_OBJ);
        }
    }

    /// <summary>
    /// アクト
    /// </summary>
    protected override bool Act()
    {
        // Each call runs at most one state; many states only wait on m_fActTimer or an animation.
        // After the switch, every call runs ActSound, lowers the timer by Time.deltaTime and runs
        // CheckSkip, which may move m_iActState. The method returns true only in state 14, once
        // board eleven's motion ends; m_iActState is then 15, which no case handles.
        bool bEnd = false;
        // State 0 sets the wait to m_fWhiteFadeFrame / 30. Initialize makes that 263 / 30 ≈ 8.77
        // s, and the countdown already runs during the fade in states 1 and 2.
        switch (m_iActState)
        {
            // 表示アクト
            case 0:
                {
                    // ホワイトフェードまでの待ち時間
                    m_fActTimer = m_fWhiteFadeFrame / 30.0f;

                    // 表示
                    SetVisible((int)eACTOR_HANDLE.eBG, true);
                    // Only boxes and glows one to ten are shown here; box eleven first appears in
                    // state 10.
                    for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX10; i++)
                    {
                        SetVisible(i, true);
                    }
                    for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
                    {
                        SetVisible(i, true);
                    }
                    SetVisible((int)eACTOR_HANDLE.eCURTAIN_EFF, true);
                    SetVisible((int)eACTOR_HANDLE.eSILHOUETTE, true);

                    // ハートエフェクトがあるなら起動
                    if (GetMainTargetProductionInfo().m_isHeartEffect == true)
                    {
                        // ハートエフェクト
                        SetVisible((int)eACTOR_HANDLE.eHEART_OBJ, true);
                    }
                }

                ++m_iActState;
                break;
            // フェードアウト開始
            case 1:
                // A 0.2 s fade. State 2 polls CFadeManager until it ends and only then starts the
                // background, curtain, silhouette, glows and heart.
                CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);
                ++m_iActState;
                break;
            // フェード検知
            case 2:
                if (!CMonoSingleton<CFadeManager>.Instance.IsFade())
                {
                    // 再生
                    PlayActor((int)eACTOR_HANDLE.eBG);
                    PlayActor((int)eACTOR_HANDLE.eCURTAIN_EFF);
                    PlayActor((int)eACTOR_HANDLE.eSILHOUETTE);

                    for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
                    {
                        PlayActor(i);
                    }

                    // ハートエフェクトがあるなら起動
                    if (GetMainTargetProductionInfo().m_isHeartEffect == true)
                    {
                        // ハートエフェクト
                        PlayActor((int)eACTOR_HANDLE.eHEART_OBJ);
                    }

                    ++m_iActState;
                }
                break;
            // 幕演出
            case 3:
                // State 3 waits out the curtain timer. A tap here makes CheckSkip jump to state 4.
                if (m_fActTimer <= 0.0f)
                {
                    ++m_iActState;
                }
                break;
            // ホワイトフェード再生
            case 4:
                // The white fade starts, and state 5 waits for it to reach its midpoint.
                SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, true);
                PlayActor((int)eACTOR_HANDLE.eWHITE_FADE);
                ++m_iActState;
                break;
            // At the midpoint of the white fade, ResultSetup swaps the curtain stage for the box
            // layout.
            case 5:
                // ホワイトアウト
                if (IsPlayEndHalfActor((int)eACTOR_HANDLE.eWHITE_FADE))
                {
                    // 結果表示
                    ResultSetup();
          
                    ++m_iActState;
                }
                break;
            // ホワイトフェード終了待機アクト
            case 6:
                // ホワイトイン
                if (IsPlayEndActor((int)eACTOR_HANDLE.eWHITE_FADE))
                {
                    // ホワイトフェード停止
                    ResetActor((int)eACTOR_HANDLE.eWHITE_FADE);
                    // When the fade ends, it is reset, stopped, hidden and switched to motion 1.
                    // Its sound is replaced by a drum at 100/60 ≈ 1.67 s. The same fade actor then
                    // replays for each small box from PlaySmallPresentBoxOpen.
                    StopActor((int)eACTOR_HANDLE.eWHITE_FADE);
                    SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, false);
                    // 終了モーションを再生
                    ChangeMotionActor((int)eACTOR_HANDLE.eWHITE_FADE, 1);

                    // SE登録し直し
                    RemoveSoundData((int)eACTOR_HANDLE.eWHITE_FADE);
                    EntrySoundData((int)eACTOR_HANDLE.eWHITE_FADE, 1, kSOUND_CATEGORY_ELEVENSHOT,
                        kSE_CUTIN_DRUM, 100f / 60f);
					// Board eleven is hidden before the box loop starts.
					SetVisible ((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, false);

                    ++m_iActState;
                }
                break;
            // 写真ボードの演出
            case 7:
                // Board eleven is refilled with result m_iSmallBoxActIndex on each pass, so it
                // shows that result while the box opens.
                SetupThumbnailRareTexture((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11 - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1, m_iSmallBoxActIndex);
                SetupThumbnailColor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11 - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1, m_iSmallBoxActIndex);
                SetupThumbnailTexture((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11 - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1, m_iSmallBoxActIndex);

                if (m_iSmallBoxActIndex > 9)
                {                 
                    // An index above 9, reached after the tenth box or set by CheckSkip, means
                    // board eleven now holds the last result, and control goes to the final box.
                    m_iActState = 10;
                }
                else
                {
                    // Otherwise box m_iSmallBoxActIndex opens, and the timer is set to 29/15 ≈
                    // 1.93 s.
                    PlaySmallPresentBoxOpen(m_iSmallBoxActIndex);

                    m_fActTimer = kWHITE_FADE_MAX_FLAME;
                    ++m_iActState;
                }
                break;
            // 写真ボード表示
            case 8:
                if (m_fActTimer <= 0.0f)
                {
                    // When the timer runs out, the tenth box (index 9) also shows the
                    // normal-clothes character and hides the black fade. Every box then hides the
                    // smokes, board eleven and its own rarity effect, and shows its own static
                    // board.
                    if (m_iSmallBoxActIndex == (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ10 - (int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1)
                    {
                        SetVisible((int)eACTOR_HANDLE.eCHARA_NORMAL, true);
                        PlayActor((int)eACTOR_HANDLE.eCHARA_NORMAL); 
                        SetVisible((int)eACTOR_HANDLE.eBLACK_FADE, false);
                    }
                    SetVisible((int)eACTOR_HANDLE.eSMALL_SMOKE, false);
                    SetVisible((int)eACTOR_HANDLE.eBIG_SMOKE, false);
                    SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + m_iSmallBoxActIndex, true);
                    SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, false);
                    SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ1 + m_iSmallBoxActIndex, false);

                    ++m_iActState;
                }
                break;
            // 次のボックスへ
            case 9:
                // The next box starts only after the white fade from PlaySmallPresentBoxOpen has
                // finished, so each pass waits for both the timer and the fade.
                if (IsPlayEndActor((int)eACTOR_HANDLE.eWHITE_FADE))
                {
                    SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, false);
                    ResetActor((int)eACTOR_HANDLE.eWHITE_FADE);

                    ++m_iSmallBoxActIndex;
                    m_iActState = 7;
                }
                break;
            // 最後のボックス
            case 10:
                // Final box: rarity effect ten is hidden; rarity effect eleven, box eleven, the
                // last locator and the last smoke are shown. Rarity effect eleven is played with
                // an argument of 2f.
                SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ10, false);
                SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, false);
                SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ11, true);
                SetVisible((int)eACTOR_HANDLE.ePRESENT_BOX11, true);
                SetVisible((int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC, true);
                SetVisible((int)eACTOR_HANDLE.eLAST_SMOKE, true);
                PlayActor((int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC);
                PlayActor((int)eACTOR_HANDLE.eLAST_SMOKE);
                PlayActor((int)eACTOR_HANDLE.eRARITY_OBJ11, 2f);
                m_fActTimer = kCHARA_CHANGE_DELAY;
                ++m_iActState;
                break;
            // キャラの登場
            case 11:
                // After kCHARA_CHANGE_DELAY, the normal-clothes character is swapped for the
                // costume one, followed by a 4 s wait before lip sync.
                if (m_fActTimer <= 0.0f)
                {
                    // コスチュームキャラに切り替え
                    SetVisible((int)eACTOR_HANDLE.eCHARA_NORMAL, false);
                    SetVisible((int)eACTOR_HANDLE.eCHARA_COSTUME, true);
                    PlayActor((int)eACTOR_HANDLE.eCHARA_COSTUME);
                    // キャラボイス再生待ち
                    m_fActTimer = kCHARA_VOICE_PLAY_DELAY;
                    ++m_iActState;
                }
                break;
            // キャラボイス再生
            case 12:
                if (m_fActTimer <= 0.0f)
                {
                    CCharacter chara = (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eCHARA_COSTUME].m_iActorHandle);
                    if (chara != null)
                    {
                        // Lip sync uses the cue chosen by rarity in SetupWait.
                        chara.PlayLip(0f);
                    }
                    ++m_iActState;
                }
                break;
            // タップ待ち
            case 13:
                // On a tap, board eleven, which holds the last result since state 7, is shown and
                // replayed from the start. State 14 ends the production when its motion finishes.
                if (CSingleton<CTouch>.Instance.GetTouchEnded(0))
                {
                    SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, true);
                    ResetActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11);
                    PlayActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11);
                    ++m_iActState;
                }
                break;
            // 終了検知
            case 14:
                if (IsPlayEndActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11))
                {
                    bEnd = true;
                    ++m_iActState;
                }
                break;
        }

        // These three steps run on every call in every state. CheckSkip runs after the switch, so
        // a skip it triggers takes effect on the next call.
        ActSound();
        m_fActTimer -= Time.deltaTime;
        CheckSkip();

        return bEnd;
    }

    /// <summary>
    /// Returns the last element of the eject list, or of the wear list when isWear is true. It
    /// returns null when the chosen list is null.
    /// </summary>
    protected override CAsGachaEject GetMainTargetEject(bool isWear = false)
    {
        int targetIndex = 0;
        CAsGachaEject [] targetEjectList;
        // 最終データを演出用に取得
        if (isWear)
        {
            targetEjectList = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray;
        }
        else
        {
            targetEjectList = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectListArray;
        }
       

        if (targetEjectList != null)
        {
            targetIndex = targetEjectList.Length - 1;
        }
        else
        {
            return null;
        }

        return targetEjectList[targetIndex];
    }

    /// <summary>
    /// 最終データを演出用に取得
    /// </summary>
    private stGachaProductionInfo GetMainTargetProductionInfo()
    {
        // Returns the last production-info entry, which supplies the heart-effect flag and the
        // curtain rarities.
        int targetIndex = 0;
        if (m_ProductionInfoList != null)
         {
             targetIndex = m_ProductionInfoList.Length - 1;
         }
        return m_ProductionInfoList[targetIndex];
    }

    /// <summary>
    /// キャラクターかどうか
    /// </summary>
    /// <param name="a_handleType">アクターのハンドル同定</param>
    /// <returns>真偽</returns>
    protected override bool IsCharaActor(int a_handleType)
    {
        // Only the two character slots, normal and costume, count as characters.
        return a_handleType == (int)eACTOR_HANDLE.eCHARA_NORMAL ||
            a_handleType == (int)eACTOR_HANDLE.eCHARA_COSTUME;
    }

    /// <summary>
    /// 確率データを取得
    /// </summary>
    /// <param name="a_rarity">抽選レア</param>
    /// <returns>データ</returns>
    protected override CGachaProductionResource.CGachaProbabilityDataList GetProbabilityData(int a_rarity)
    {
        // Probability data comes from the eleven-shot section of the production JSON.
        return m_ProductionJsonList.GetElevenShotProbabilityDataList(a_rarity);
    }

    /// <summary>
    /// 結果を表示するセットアップ
    /// </summary>
    private void ResultSetup()
    {
        // 必要のない演出を飛ばす
        SkipActor((int)eACTOR_HANDLE.eBG);
        // The curtain stage is skipped and stopped: background, curtain, silhouette, glows one to
        // ten and the heart if present. All of these except the background are also hidden.
        SkipActor((int)eACTOR_HANDLE.eCURTAIN_EFF);
        SkipActor((int)eACTOR_HANDLE.eSILHOUETTE);
        for(int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1;i<=(int)eACTOR_HANDLE.ePRESENT_BOX_EFF10;i++)
        {
            SkipActor(i);
        }
        // ハートエフェクトがあるなら起動
        if (GetMainTargetProductionInfo().m_isHeartEffect == true)
        {
            // ハートエフェクト
            SkipActor((int)eACTOR_HANDLE.eHEART_OBJ);
        }

        StopActor((int)eACTOR_HANDLE.eBG);
        StopActor((int)eACTOR_HANDLE.eCURTAIN_EFF);
        StopActor((int)eACTOR_HANDLE.eSILHOUETTE);
        for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
        {
            StopActor(i);
        }
        // ハートエフェクトがあるなら起動
        if (GetMainTargetProductionInfo().m_isHeartEffect == true)
        {
            // ハートエフェクト
            StopActor((int)eACTOR_HANDLE.eHEART_OBJ);
        }

        SetVisible((int)eACTOR_HANDLE.eCURTAIN_EFF, false);
        SetVisible((int)eACTOR_HANDLE.eSILHOUETTE, false);
        for (int i = (int)eACTOR_HANDLE.ePRESENT_BOX_EFF1; i <= (int)eACTOR_HANDLE.ePRESENT_BOX_EFF10; i++)
        {
            SetVisible(i, false);
        }
        // ハートエフェクトがあるなら起動
        if (GetMainTargetProductionInfo().m_isHeartEffect == true)
        {
            // ハートエフェクト
            SetVisible((int)eACTOR_HANDLE.eHEART_OBJ, false);
        }

        // カメラ位置調整
        m_ProductionClass.m_cameraCtr.ChangeMotion(1);

        // 0～9までのロケータ移動
        for (int i = 0; i <= (int)eACTOR_HANDLE.ePRESENT_BOX10 - (int)eACTOR_HANDLE.ePRESENT_BOX1; i++)
        {
            // Boxes one to ten move onto their small locators, which attach to the background at
            // ResAttachName[i]. PlaySmallPresentBoxOpen repeats this for each box before playing
            // it.
            InsertPresentboxLocator(i);
        }

        // 最後のボックスの移動
        if (m_ActorData[(int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC].m_iActorHandle != -1)
        {
            // Box eleven is reparented under the last locator, which becomes visible in state 10.
            CActorBase lastboxleloc = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eLAST_PRESENT_BOX_LOC].m_iActorHandle);
            if (lastboxleloc != null)
            {
                CActorBase lastBoxAct =
                    CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX11].m_iActorHandle);
                lastBoxAct.Attach(lastboxleloc.GetTransform());
            }
        }

        // スモーク生成
        int iSmokeNum = m_ProductionJsonList.ElevenShotData.FixData[0].ResSmokeAttachName.Length - 1;
        // Big and last smoke go to the last ResSmokeAttachName entry. With eleven names that is
        // index 10, the node that board eleven hangs from.
        AttachSmoke(iSmokeNum, (int)eACTOR_HANDLE.eBIG_SMOKE);
        AttachSmoke(iSmokeNum, (int)eACTOR_HANDLE.eLAST_SMOKE);

        // ブラックフェード表示
        SetVisible((int)eACTOR_HANDLE.eBLACK_FADE, true);
    }

    /// <summary>
    /// スモーク生成
    /// </summary>
    private void AttachSmoke(int a_index, int a_handle)
    {
        // Attaches the actor in slot a_handle to the background node ResSmokeAttachName[a_index].
        // Nothing happens if the background or the actor is missing.
        if (m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle != -1)
        {
            // BG取得
            CActorBase bg_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);

            if (bg_actor != null)
            {
                if (m_ActorData[a_handle].m_iActorHandle != -1)
                {
                    // スモーク取得
                    CActorBase target_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[a_handle].m_iActorHandle);

                    if (target_actor != null)
                    {
                        // アタッチ
                        target_actor.Attach(bg_actor.GetTransform().gameObject, m_ProductionJsonList.ElevenShotData.FixData[0].ResSmokeAttachName[a_index]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// プレゼントボックスロケーター移動
    /// </summary>
    private void InsertPresentboxLocator(int a_index)
    {
        // Attaches locator a_index to the background at ResAttachName[a_index], then makes box
        // a_index its child. All three actors must exist for either step to happen.
        if (m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle != -1)
        {
            if (m_ActorData[(int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + a_index].m_iActorHandle != -1)
            {
                // BGとロケーター取得
                CActorBase bg_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eBG].m_iActorHandle);
                CActorBase smallpresent_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + a_index].m_iActorHandle);

                if (bg_actor != null && smallpresent_actor != null)
                {
                    if (m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX1 + a_index].m_iActorHandle != -1)
                    {
                        CActorBase present_actor = CMonoSingleton<CActorManager>.Instance.GetActor(m_ActorData[(int)eACTOR_HANDLE.ePRESENT_BOX1 + a_index].m_iActorHandle);
                        if (present_actor != null)
                        {
                            // アタッチ
                            smallpresent_actor.Attach(bg_actor.GetTransform().gameObject, m_ProductionJsonList.ElevenShotData.FixData[0].ResAttachName[a_index]);

                            // 親移動
                            present_actor.Attach(smallpresent_actor.GetTransform());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 小さいプレゼントボックスを開ける演出
    /// </summary>
    private void PlaySmallPresentBoxOpen(int a_index)
    {
        // ロケータ移動
        InsertPresentboxLocator(a_index);

        // スモーク
        AttachSmoke(a_index, (int)eACTOR_HANDLE.eSMALL_SMOKE);

        // スモーク表示
        SetVisible((int)eACTOR_HANDLE.eBIG_SMOKE, true);
        // Opens one small box. It moves the box onto its locator and puts the small smoke on that
        // box's node. It then shows and replays the locator, both smokes, the box's rarity effect,
        // the white fade and board eleven. Each actor is reset before play, so its motion restarts
        // from the beginning for every box.
        SetVisible((int)eACTOR_HANDLE.eSMALL_SMOKE, true);

        // レアリティ演出
        SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ1 + a_index, true);

        // ホワイトフェード
        SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, true);
        SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, true);

        ResetActor((int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + a_index);
        PlayActor((int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + a_index);
        ResetActor((int)eACTOR_HANDLE.eSMALL_SMOKE);
        PlayActor((int)eACTOR_HANDLE.eSMALL_SMOKE);
        ResetActor((int)eACTOR_HANDLE.eBIG_SMOKE);
        PlayActor((int)eACTOR_HANDLE.eBIG_SMOKE);
        ResetActor((int)eACTOR_HANDLE.eRARITY_OBJ1 + a_index);
        PlayActor((int)eACTOR_HANDLE.eRARITY_OBJ1 + a_index);
        ResetActor((int)eACTOR_HANDLE.eWHITE_FADE);
        PlayActor((int)eACTOR_HANDLE.eWHITE_FADE);
        ResetActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11);
        PlayActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11);
    }

    /// <summary>
    /// スキップ検出
    /// </summary>
    private void CheckSkip()
    {
        // 幕演出中ならホワイトフェードへ飛ばす
        if (m_iActState > 2 && 
            m_iActState < 4 && 
            CSingleton<CTouch>.Instance.GetTouchEnded(0))
        {
            // A tap while in state 3 (the curtain) jumps straight to the white fade in state 4.
            m_iActState = 4;
        }

        // ボックス演出中なら最後の演出へ飛ばす
        if (m_iActState > 7 && 
            m_iActState < 10 && 
            CSingleton<CTouch>.Instance.GetTouchEnded(0))
        {
            // ホワイトフェード消す
            SetVisible((int)eACTOR_HANDLE.eWHITE_FADE, false);
            // A tap in state 8 or 9 ends the box loop. The fades, smokes, board eleven, rarity
            // effects one to ten and small locators are hidden and reset, the normal-clothes
            // character starts, and boards one to ten are all shown.
            ResetActor((int)eACTOR_HANDLE.eWHITE_FADE);

            // ノーマルキャラ再生
            SetVisible((int)eACTOR_HANDLE.eCHARA_NORMAL, true);
            PlayActor((int)eACTOR_HANDLE.eCHARA_NORMAL);
            SetVisible((int)eACTOR_HANDLE.eBLACK_FADE, false);
            ResetActor((int)eACTOR_HANDLE.eBLACK_FADE);
            SetVisible((int)eACTOR_HANDLE.eSMALL_SMOKE, false);
            ResetActor((int)eACTOR_HANDLE.eSMALL_SMOKE);
            SetVisible((int)eACTOR_HANDLE.eBIG_SMOKE, false);
            ResetActor((int)eACTOR_HANDLE.eBIG_SMOKE);
            SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11, false);
            ResetActor((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ11);
            // レアリティ演出消す
            for (int i = 0; i <= 9; i++)
            {
                SetVisible((int)eACTOR_HANDLE.eRARITY_OBJ1 + i, false);
                ResetActor((int)eACTOR_HANDLE.eRARITY_OBJ1 + i);
            }
            for (int i = 0; i <= 9; i++)
            {
                // ボックスも消す
                SetVisible((int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + i, false);
                ResetActor((int)eACTOR_HANDLE.eSMALL_PRESENT_BOX_LOC1 + i);
            }
            for (int i = 0; i <= 9; i++)
            {
                // 一気にサムネイル表示
                SetVisible((int)eACTOR_HANDLE.eTHUMBNAIL_OBJ1 + i, true);
            }

            // Index 10 with state 7 makes state 7 load the last result into board eleven and then
            // move on to the final box in state 10.
            m_iSmallBoxActIndex = 10;

            m_iActState = 7;
        }
    }
}
