/*
 * Runs the shop screen as a per-frame state machine: m_Progress picks the stage, m_iSubProgress
 * the step inside it, and Update clears the step whenever a stage change happens during that
 * frame. On entry it makes a network request, loads and deserializes four master tables, loads
 * every icon atlas those tables name, builds the main menu and plays the intro animations. UI
 * handlers either set m_Progress directly or call DialogStart, which opens the shared popup and
 * hands control to FuncPopup; an OK answer there routes into the crystal purchase, shelf
 * expansion, stamina heal or item purchase stages, and each of these ends back in eMAIN. Update
 * does nothing while m_Network has a request in flight or m_Billing is waiting, so a step that
 * issues a request only resumes once it has finished. Leaving the screen goes through
 * m_iNextSceneID: the eMAIN stage notices it, hides the panels, and eCHANGE_SCENE passes it to the
 * scene manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop scene component; it calls StartCoroutine, Instantiate and DestroyImmediate unqualified, so
/// Unity drives Start once and Update every frame, and the public UI handlers further down are
/// invoked from buttons in between.
/// </summary>
public class CShop : CSceneBase
{
    ///// クラス /////

    // 遷移時パラメータ
    public class CShopCreateParam : CSceneBase.CCreateSceneParameter
    {
        /// <summary>
        /// Back-scene id used when the shop was opened without a CShopCreateParam. The value is
        /// compared with 10 in several places: when it is 10 the back button stays hidden on the
        /// main panel and only appears on the crystal and item sub-panels; for any other value it
        /// is shown from the start.
        /// </summary>
        public int m_iBackSceneID = 10;
    };

    /// <summary>
    /// Slot indexes into m_iLoadID for the four tables loaded at startup, with eMAX sizing that
    /// array; the first three values also index year_check_param to fill the three year-check
    /// labels.
    /// </summary>
    private enum eTABLE
    {
        eSTONE_STORE = 0,
        eITEM_STORE,
        eITEM_BUY,
        eYEAR_CHECK,

        eMAX
    };

    /// <summary>
    /// Declaration order matters: eINIT through eCHANGE_SCENE are walked with ++m_Progress, so
    /// inserting a value between them would change the startup and scene-change sequence. eMAX is
    /// assigned after ChangeScene so that no case of Update's switch runs again.
    /// </summary>
    protected enum ePROG
    {
        eINIT,
        eSTART_NETWORK,
        eSTART,
        eSTART_WAIT,
        eMAIN,
        eCHANGE_SCENE,
        ePOPUP,
        eYEAR_LIMIT_CHECK,
        eCRYSTAL_BUY_INIT,
        eCRYSTAL_BUY,
        eCHARA_SHELF,
        eSTAMINA_HEAL,
        eITEM_BUY_INIT,
        eITEM_BUY,
        eANIM_WAIT,

        eMAX
    };

    /// <summary>
    /// Which panel is currently in front. TouchBackButton uses it to choose the panel to return to,
    /// and the eYEAR_WARN_BEFORE handling uses it to decide which panel to replay.
    /// </summary>
    protected enum eSCENE
    {
        eMAIN,
        eCRYSTAL_BUY,
        eITEM_BUY,
        eAOS,
        eASCT,
    }

    /// <summary>
    /// Each value is an index into both kDIALOG_TEXT and kDIALOG_TYPE, so the three lists must keep
    /// the same order and length (20 entries each). eMAX marks that no dialog has been opened yet.
    /// </summary>
    protected enum eDIALOG_TYPE
    {
        eSTONE_BUY = 0,		// スタークリスタル購入確認ダイアログ
        eSTONE_BUY_SUCCESS,	// 購入成功
        eSTONE_BUY_FAILURE,	// 購入失敗
        eGENKI_DRINK_USE,	// 元気回復アイテム使用確認ダイアログ
        eGENKI_STONE_USE,	// スタークリスタル使用確認ダイアログ
        eGENKI_SUCCESS,		// 元気回復成功ダイアログ
        eCHARA_SHELF_ADD,	// 棚拡張確認ダイアログ
        eCHARA_SHELF_ERROR,	// 棚拡張に必要なクリスタル不足
        eCHARA_SHELF_MAX,	// 棚拡張の最大到達
        eCHARA_SHELF_SUCCESS,// 棚拡張成功
        eITEM_BUY,			// 各種アイテム購入確認ダイアログ
        eITEM_BUY_SUCCESS,	// 各種アイテム購入成功
        eITEM_BUY_ERROR,	// 各種アイテム購入失敗：資金不足
        eITEM_BUY_ERROR_ITEM,	// 各種アイテム購入失敗：資金不足
        eYEAR_WARN_BEFORE,	// 年齢チェック警告ダイアログ
        eYEAR_WARN_AFTER,	// 年齢チェック警告ダイアログ
        eITEM_BUY_LIMITOVER,// 各種アイテム購入失敗：購入回数上限
        eGENKI_DRINK_ERROR, // 体力回復アイテム不足
        eGENKI_STONE_ERROR, // スタークリスタル不足
        eBILLING_NONE,		// 課金できない

        eMAX
    };

    ///// 変数 /////

    private List<GameObject> m_MainMenuObj = new List<GameObject>();
    /// <summary>
    /// Clones created by CreateMainMenu, CreateCrystalMenu and CreateItemMenu are recorded here so
    /// each rebuild can destroy the previous rows first. The template objects themselves never
    /// enter these lists.
    /// </summary>
    private List<GameObject> m_CrystalMenuObj = new List<GameObject>();
    private List<GameObject> m_ItemMenuObj = new List<GameObject>();

    /// <summary>
    /// One format string per eDIALOG_TYPE value, in the same order; GetDialogText picks the entry
    /// by m_iDialogType and fills the placeholders. For example, the eYEAR_WARN_AFTER entry formats
    /// its {1:N0} with group separators, so 1000 appears as "1,000".
    /// </summary>
    private string[] kDIALOG_TEXT = new string[]
    {
        // スタークリスタル購入確認ダイアログ
        "{0}を購入します。\nよろしいですか？\n\n{1}　{2}",
        // 購入成功
        "購入が正常に完了しました！",
        // 購入失敗
        "購入をキャンセルしました。",

        // スタミナ回復（ドリンク）使用確認
        "{0}を{1}消費して\n体力を全回復します。\nよろしいですか？\n\n{0}所持数：{2}",
        // スタミナ回復（スタークリスタル）使用確認
        "{0}を{1}消費して\n体力を全回復します。\nよろしいですか？\n\n{0}所持数：{2}",
        // スタミナ回復（ドリンク・スタークリスタル）使用後
        "体力満タンです！",

        // スタークリスタル消費によるアイドル用衣装棚　追加
        "{0}を{1}消費して\nアイドル用衣装棚({2}{3})を\n{4}枠拡張します。\nよろしいですか？\n\n枠数：{5}　→　{6}\n\n{0}所持数：{7}",
        // スタークリスタル不足
        "アイドル用衣装棚の拡張に必要な\n{0}が不足しています。\n\nアイドル用衣装棚を拡張するには\n{0}が{1}必要です。\n\n{0}を購入しますか？",
        // 拡張　MAX
        "アイドル衣装棚は既に最大です。",
        // 拡張　成功
        "アイドル用衣装棚({0}{1})の拡張が\n完了しました！",

        // 各種アイテム購入確認ダイアログ
        "{0}を{1}消費して\n{2}\nを購入します。\nよろしいですか？\n\n{0}所持数：{3}",
        // 各種アイテム購入　成功
        "{0}の購入が完了しました！",
        // 各種アイテム購入失敗：資金不足
        "{0}の購入に必要な{1}を\n所持していません。\n\n{1}を購入しますか？",
        // 各種アイテム購入失敗：資金不足
        "{0}の購入に必要な{1}が\n足りません",

        // 年間購入制限確認ダイアログ
        "{0}を購入可能な\n金額の上限に達しています。\n\n※{0}を購入可能な金額は\n　毎月1日の0時にクリアされます。",
        // 年間購入制限確認ダイアログ
        "{0}を購入可能な金額を\n超えてしまう為、\nこの商品は購入する事ができません。\n\n今月中に{0}を購入可能な\n金額は\n　{1:N0}円です。\n\n※{0}を購入可能な金額は\n　毎月1日の0時にクリアされます。",

        // 各種アイテム購入失敗：購入回数上限
        "{0}の購入は{1}回までです。",

        // スタミナ回復：不足
        "体力の回復に必要な{0}を\n所持していません。",
        // スタミナ回復：スタークリスタル不足
        "体力の回復には\n{0}が{1}個必要です。\n\n{0}を購入しますか？",

        // BILLING対応端末ではない
        "スタークリスタルの購入を\nご利用いただけません。\n\nデバイスの設定をご確認のうえ\n再度お試しください。",
    };

    /// <summary>
    /// Popup style per eDIALOG_TYPE value, in the same order as kDIALOG_TEXT. Only the YESNO
    /// entries give the player a way to decline; FuncPopup acts only when the OK button was the
    /// answer.
    /// </summary>
    private CPopup.ePOPUP_TYPE[] kDIALOG_TYPE = new CPopup.ePOPUP_TYPE[]
    {
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタークリスタル購入確認ダイアログ
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 購入成功
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 購入失敗

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタミナ回復（ドリンク）使用確認
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタミナ回復（スタークリスタル）使用確認
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// スタミナ回復（ドリンク・スタークリスタル）使用後

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタークリスタル使用　アイドル用衣装棚　追加
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタークリスタル不足
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 拡張　MAX
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 拡張　成功

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// 各種アイテム購入確認ダイアログ
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 各種アイテム購入　成功
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// 各種アイテム購入失敗：資金不足
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 各種アイテム購入失敗：資金不足

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 年間購入制限確認ダイアログ
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 年間購入制限確認ダイアログ

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 各種アイテム購入失敗：購入回数上限

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			//    体力回復アイテム不足
        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO,		// スタークリスタル不足

        CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,			// 課金できない
    };

    // コンポーネント
    public CShopNetwork m_Network;
    /// <summary>
    /// Update returns early while m_Billing.isWait() is true, as it does for m_Network.isRequest(),
    /// so the purchase steps resume only once the store call has finished.
    /// </summary>
    public CShopBilling m_Billing;
    /// <summary>
    /// All of these panels except m_GenkiCheck are polled by IsPlayingAnimation, so a step waiting
    /// on it waits for every one of them to report true.
    /// </summary>
    public CWindowBaseExtension m_Main;
    public CWindowBaseExtension m_CrystalBuy;
    public CWindowBaseExtension m_ItemBuy;
    public CWindowBaseExtension m_YearCheck;
    public CWindowBaseExtension m_GenkiCheck;
    public CWindowBaseExtension m_AOS;
    public CWindowBaseExtension m_ASCT;
    /// <summary>
    /// A single popup instance is reused for every dialog; DialogStart rebuilds its content each
    /// time through Create.
    /// </summary>
    public CPopup m_PopupWindow;
    public UIGrid m_MainMenuGrid;
    /// <summary>
    /// These three fixed entries are not cloned: CreateMainMenu reparents them under
    /// m_MainMenuGrid, and the item-store entries are cloned from m_MainMenuItem after them.
    /// </summary>
    public GameObject m_MainMenuCrystal;
    public GameObject m_MainMenuShelf;
    public GameObject m_MainMenuStamina;
    public GameObject m_MainMenuItem;
    public UIGrid m_CrystalMenuGrid;
    /// <summary>
    /// Template cloned once per crystal sale row. m_CrystalMenuInfo and m_CrystalMenuLegal are
    /// detached and reattached around the row creation so that they sit after the rows under the
    /// grid.
    /// </summary>
    public GameObject m_CrystalMenuItem;
    public GameObject m_CrystalMenuInfo;
    public GameObject m_CrystalMenuLegal;
    public UIScrollView m_ItemMenuScroll;
    public UIGrid m_ItemMenuGrid;
    public GameObject m_ItemMenuItem;
    public GameObject m_ItemMenuTitle;
    /// <summary>
    /// Filled in FuncStartNetwork from year_check_param[0..2]; YearCheckSelect maps the three
    /// matching buttons to m_iYearSelect 0..2.
    /// </summary>
    public UILabel m_YearCheckText1;
    public UILabel m_YearCheckText2;
    public UILabel m_YearCheckText3;
    /// <summary>
    /// Counts written by GenkiDrinkUseIn just before the stamina panel is shown; they are not
    /// refreshed while the panel stays open.
    /// </summary>
    public UILabel m_GenkiCheckDrink;
    public UILabel m_GenkiCheckStone;

    /// <summary>
    /// Deserialized in step 2 of FuncStartNetwork and null before that. LoadIcon, the menu
    /// builders, CrystalBuySelect and the dialog text all read them, so none of those may run
    /// earlier.
    /// </summary>
    protected CMstStoneStore m_MstStone = null;
    protected CMstItemStore m_MstItem = null;
    protected CMstItemBuy m_MstItemBuy = null;
    protected CYearCheckParam m_YearCheckParam = null;

    // 頭に付けるメッセージ
    private const string ADD_eITEM_BUY = "\n\n※このアイテムの購入は{0}回までです。\n　あと{1}回購入できます。";
    /// <summary>
    /// Appears only in the drink confirmation text; GetnkiDrinkUseDrink tests drink_num &gt;= 1
    /// directly, and the server request carries only the m_iGenkiStoneUse flag.
    /// </summary>
    private const int kGENKI_ITEM_USE = 1;
    /// <summary>
    /// Both the threshold GetnkiDrinkUseStone checks (80 or more stones opens the confirmation) and
    /// the number shown in the stamina-by-crystal dialogs.
    /// </summary>
    private const int kGENKI_STONE_USE = 80;

    /// <summary>
    /// Current stage of Update's switch; handlers outside Update also write it, for example
    /// MainToExtraBuy, YearCheckSelect and TouchBackButton.
    /// </summary>
    protected ePROG m_Progress = ePROG.eINIT;
    protected eSCENE m_SceneID = eSCENE.eMAIN;
    /// <summary>
    /// Step inside the current stage. Update clears it only when m_Progress changed during that
    /// same Update, so a stage entered from a button handler starts from whatever step was left;
    /// stages entered from eMAIN start at 0 because eMAIN never advances it.
    /// </summary>
    protected int m_iSubProgress = 0;

    /// <summary>
    /// Step counter for LoadIcon, kept separate from m_iSubProgress because LoadIcon is called
    /// repeatedly from within a single sub-step of FuncStartNetwork.
    /// </summary>
    protected int m_iLoadProgress = 0;
    /// <summary>
    /// Resource handles from CResourceManager.Load, indexed by eTABLE; they stay -1 until step 1 of
    /// FuncStartNetwork.
    /// </summary>
    private int[] m_iLoadID = new int[(int)eTABLE.eMAX];

    /// <summary>
    /// Index 0..2 of the year bracket the player picked. CheckYearLimit and the eYEAR_WARN_AFTER
    /// text both look up its Limit.
    /// </summary>
    private int m_iYearSelect = 0;

    /// <summary>
    /// Target scene requested by the back button or the menu and status bars; -1 means no request.
    /// The eMAIN stage picks it up, and eCHANGE_SCENE resets it to -1 after calling ChangeScene.
    /// </summary>
    private int m_iNextSceneID = -1;

    /// <summary>
    /// Index into kDIALOG_TEXT and kDIALOG_TYPE. DialogStart sets it before GetDialogText and
    /// GetDialogType read it; the initial eMAX would be past the end of both arrays.
    /// </summary>
    private int m_iDialogType = (int)eDIALOG_TYPE.eMAX;

    /// <summary>
    /// 0 heals with a drink, 1 with crystals. FuncPopup sets it from the confirmed dialog type, and
    /// FuncStaminaHeal sends it to the server.
    /// </summary>
    private int m_iGenkiStoneUse = 0;   // 元気を回復するのに使うクリスタル
    /// <summary>
    /// Index into the shop's item-store list, parsed from the main-menu object name that
    /// CreateMainMenu set to the loop index.
    /// </summary>
    private int m_iSelectItemBuy = 0;   // 選んだアイテム購入のページ
    /// <summary>
    /// Row index shared by both purchase flows: a stone sale list index for crystals, an
    /// item_buy_list index for items. It is parsed from row names, so it must match the index those
    /// rows were named with.
    /// </summary>
    private int m_iSelectMenu = 0;      // 選んだ商品
    /// <summary>
    /// Handles of the atlas loads, released by ReleaseIcon when the scene changes.
    /// </summary>
    private List<int> m_iThumLoadID = new List<int>();
    /// <summary>
    /// Parallel to m_ThumAtlasNum: entry j is the atlas loaded for resource id m_ThumAtlasNum[j].
    /// The menu builders rely on this pairing to match a row's resource_id to its atlas.
    /// </summary>
    private List<UIAtlas> m_ThumAtlas = new List<UIAtlas>();
    private List<int> m_ThumAtlasNum = new List<int>();
    /// <summary>
    /// Position in m_ThumAtlasNum of the atlas LoadIcon is loading; loads are issued one at a time.
    /// </summary>
    private int m_iThumLoadOffset = 0;  // サムネイル読み込みオフセット

    private static Dictionary<string, int> ow = null;

    /// <summary>
    /// Resets every piece of stage and selection state so the state machine starts at eINIT, and
    /// turns on the control mask so no button works until eSTART_WAIT finds the intro animations
    /// finished.
    /// </summary>
    private void Start()
    {
        // 継承クラスの初期化処理(最上位)
        m_SceneID = eSCENE.eMAIN;
        m_Progress = ePROG.eINIT;
        m_iSubProgress = 0;
        m_iLoadProgress = 0;
        m_iNextSceneID = -1;
        m_iDialogType = (int)eDIALOG_TYPE.eMAX;

        m_iYearSelect = 0;
        m_iGenkiStoneUse = 0;
        m_iSelectItemBuy = 0;
        m_iSelectMenu = 0;

        // Four slots, the same count as eTABLE.eMAX.
        for (int i = 0; i < 4; ++i)
        {
            m_iLoadID[i] = -1;
        }

        // Replaces a missing or foreign create parameter with a default one, so the
        // CShopCreateParam casts later on find this type and read m_iBackSceneID as 10.
        if (!(m_CreateParam is CShopCreateParam))
        {
            m_CreateParam = new CShopCreateParam();
        }
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
    }


    /// <summary>
    /// Drives the stage machine once per frame. Each stage either polls until its condition holds
    /// or calls its Func, and the Func itself writes m_Progress when it is done.
    /// </summary>
    private void Update()
    {
        // While a request is pending the whole machine pauses, which is why steps that issue a
        // request simply advance and read its results on the following step.
        if (m_Network.isRequest())
        {
            return;
        }
        if (m_Billing.isWait())
        {
            return;
        }

        // Snapshot used after the switch to detect whether this frame changed the stage.
        ePROG tmpProgress = m_Progress;

        switch (m_Progress)
        {
            // Spends one frame before the network stage begins.
            case ePROG.eINIT:
                ++m_Progress;
                break;
            // ネットワークでデータ取得
            case ePROG.eSTART_NETWORK:
                // FuncStartNetwork returns true only once tables, icons and the main menu are
                // ready.
                if (FuncStartNetwork())
                {
                    int iBackSceneID = ((CShopCreateParam)m_CreateParam).m_iBackSceneID;
                    // For back-scene ids 5, 21 and 28 a fade-out is started here. The same three
                    // ids are the ones eCHANGE_SCENE leaves with a fade and that skip the panel
                    // hide-out in eMAIN.
                    switch (iBackSceneID)
                    {
                        case 5:
                        case 21:
                        case 28:
                            {
                                if (iBackSceneID == 28)
                                {
                                    // mst_class_id is 1-based here: a class id of 1 selects
                                    // ClassBGMList[0]. An id of 0 would index -1.
                                    int iClassType = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1;
                                    CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, 5, CDefine.ClassBGMList[iClassType]);
                                }

                                CMonoSingleton<CFadeManager>.Instance.FadeOut();//ヘッダーフッターが表示されるのでフォードアウトを追加
                                break;
                            }
                    }

                    ++m_Progress;
                }
                break;

            // 画面開始演出
            case ePROG.eSTART:
                // The intro waits until any fade has finished, so panels do not animate in under
                // it.
                if (CMonoSingleton<CFadeManager>.Instance.IsFade())
                {
                    break;
                }

                CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(true);
                CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(true);
                // With back scene 10 the back button is left hidden on the main panel and is only
                // shown on the sub-panels.
                if (((CShopCreateParam)m_CreateParam).m_iBackSceneID != 10)
                {
                    PlayAnimationBackButton(true);
                }
                m_Main.PlayAnimation(true);

                ++m_Progress;
                break;

            // 画面開始演出終了待ち
            case ePROG.eSTART_WAIT:
                // IsPlayingAnimation returns true once every watched panel reports true; only then
                // is input unmasked and eMAIN entered.
                if (IsPlayingAnimation())
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);

                    ++m_Progress;
                }
                break;

            case ePROG.eMAIN:
                // タブ切換え要求
                if (m_iNextSceneID != -1)
                {
                    // When the target is 21, 5 or 28, the panels stay on screen because that
                    // change goes through a fade; every other target first plays the hide
                    // animation of each panel and of the back button.
                    if (m_iNextSceneID != 21 &&
                        m_iNextSceneID != 5 && 
                        m_iNextSceneID != 28)
                    {
                        if (((CShopCreateParam)m_CreateParam).m_iBackSceneID != 10)
                        {
                            PlayAnimationBackButton(false);
                        }

                        m_Main.PlayAnimation(false);
                        m_CrystalBuy.PlayAnimation(false);
                        m_ItemBuy.PlayAnimation(false);
                        m_YearCheck.PlayAnimation(false);

                        PlayAnimationAOS(false);
                        PlayAnimationASCT(false);
                    }
                    // Advances to eCHANGE_SCENE even when no hide animation was started, so the
                    // next stage's animation check passes at once.
                    ++m_Progress;
                }
                break;

            // シーン切替準備演出
            case ePROG.eCHANGE_SCENE:
                // Waits until the hide animations have finished, then builds the parameter object
                // for the target scene.
                if (IsPlayingAnimation())
                {
                    CSceneBase.CCreateSceneParameter tmpParam = null;
                    bool fadeFlg = false;

                    // 渡すパラメータをセット
                    switch (m_iNextSceneID)
                    {
                        // Both the profile and idol-select targets receive 10 as their own
                        // back-scene id; all other targets get a null parameter.
                        case 15:
                            CProfile.CProfileCreateParam tmpProfileParam = new CProfile.CProfileCreateParam();
                            tmpProfileParam.m_iBackSceneID = 10;
                            tmpParam = tmpProfileParam;
                            break;

                        case 8:
                            CIdolSelect.CIdolSelectCreateParam tmpIdolSelectParam = new CIdolSelect.CIdolSelectCreateParam();
                            tmpIdolSelectParam.m_iBackSceneID = 10;
                            tmpParam = tmpIdolSelectParam;
                            break;

						// フェードするシーン
						case 5:
                        // Fading targets: if the AOS or ASCT panel is in front, its WebView is
                        // hidden before the fade, and fadeFlg asks ChangeScene to fade.
                        case 21:
                        case 28:

                            if (m_SceneID == eSCENE.eAOS)
                            {
                                // 先に闇を開けてつっかえないようにWebViewを非表示にする
                                CWebView webview = GameObjectExtensions.FindDeep(m_AOS.gameObject, "WebView", true).GetComponent<CWebView>();
                                webview.SetVisible(false);
                            }
                            else if (m_SceneID == eSCENE.eASCT)
                            {
                                CWebView webview = GameObjectExtensions.FindDeep(m_ASCT.gameObject, "WebView", true).GetComponent<CWebView>();
                                webview.SetVisible(false);
                            }
                            fadeFlg = true;
                            break;
                    }

                    // Releases the icon atlases before the scene is replaced.
                    ReleaseIcon();
                    CMonoSingleton<CSceneManager>.Instance.ChangeScene(m_iNextSceneID, tmpParam, fadeFlg);
                    m_iNextSceneID = -1;

                    // eMAX matches no case, so this component stays idle until it is destroyed by
                    // the scene change.
                    m_Progress = ePROG.eMAX;
                }
                break;

            // ポップアップ応答待ち
            case ePROG.ePOPUP:
                // The return value is not used by any of these stages; each Func moves m_Progress
                // on itself.
                if (FuncPopup())
                {
                }
                break;

            // 年間購入制限チェック＆エラー
            case ePROG.eYEAR_LIMIT_CHECK:
                if (FuncYearCheck())
                {
                }
                break;

            // スタークリスタル購入初期化＆メニュー作成
            case ePROG.eCRYSTAL_BUY_INIT:
                if (FuncCrystalBuyInit())
                {
                }
                break;

            // スタークリスタル購入
            case ePROG.eCRYSTAL_BUY:
                if (FuncCrystalBuy())
                {
                }
                break;

            // アイドル用衣装棚拡張
            case ePROG.eCHARA_SHELF:
                if (FuncCharaShelfAdd())
                {
                }
                break;

            // スタミナ回復
            case ePROG.eSTAMINA_HEAL:
                if (FuncStaminaHeal())
                {
                }
                break;

            // 各種アイテム購入初期化＆メニュー作成
            case ePROG.eITEM_BUY_INIT:
                if (FuncItemBuyInit())
                {
                }
                break;

            // 各種アイテム購入
            case ePROG.eITEM_BUY:
                if (FuncItemBuy())
                {
                }
                break;

            // Used after back-button and AOS/ASCT panel switches, which start the animations
            // themselves and only need input unmasked when they finish.
            case ePROG.eANIM_WAIT:
                if (IsPlayingAnimation())
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);

                    m_Progress = ePROG.eMAIN;
                }
                break;
        }

        // Makes every stage change made inside this Update begin at sub-step 0.
        if (tmpProgress != m_Progress)
        {
            m_iSubProgress = 0;
        }
    }

    private bool FuncStartNetwork()
    {
        // Steps: 0 request the initial data, 1 start four table loads, 2 wait for them and
        // deserialize, 3 load icons and build the main menu, 4 report done. Step 1 runs only after
        // the request finishes because Update pauses while it is pending.
        switch (m_iSubProgress)
        {
            case 0:
                {
                    // Sends request type 0; its results are read elsewhere, not in this method.
                    m_Network.Request(0);

                    m_iSubProgress++;
                    break;
                }

            // テーブル
            case 1:
                {
                    // Each Load returns a handle that later calls use to poll, fetch and unload
                    // the table; the numeric arguments are passed to CResourceManager as they
                    // stand.
                    m_iLoadID[(int)eTABLE.eSTONE_STORE] = CMonoSingleton<CResourceManager>.Instance.Load(12, 32);
                    m_iLoadID[(int)eTABLE.eITEM_STORE] = CMonoSingleton<CResourceManager>.Instance.Load(12, 31);
                    m_iLoadID[(int)eTABLE.eITEM_BUY] = CMonoSingleton<CResourceManager>.Instance.Load(12, 38);
                    m_iLoadID[(int)eTABLE.eYEAR_CHECK] = CMonoSingleton<CResourceManager>.Instance.Load(11, 6);

                    m_iSubProgress++;
                    break;
                }

            case 2:
                {
                    // Keeps returning false until all four loads report done, so deserialization
                    // never reads a partly loaded table.
                    for (int i = 0; i < (int)eTABLE.eMAX; ++i)
                    {
                        if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadID[i]) == false)
                        {
                            return false;
                        }
                    }


                    // テーブルをデシリアライズ
                    string tmpTableData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadID[(int)eTABLE.eSTONE_STORE]);
                    m_MstStone = CHTLoadResourceManager.GetInstance().Deserialize<CMstStoneStore>(tmpTableData, "CShop::FuncStartNetwork");
                    tmpTableData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadID[(int)eTABLE.eITEM_STORE]);
                    m_MstItem = CHTLoadResourceManager.GetInstance().Deserialize<CMstItemStore>(tmpTableData, "CShop::FuncStartNetwork");
                    tmpTableData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadID[(int)eTABLE.eITEM_BUY]);
                    m_MstItemBuy = CHTLoadResourceManager.GetInstance().Deserialize<CMstItemBuy>(tmpTableData, "CShop::FuncStartNetwork");
                    tmpTableData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadID[(int)eTABLE.eYEAR_CHECK]);
                    m_YearCheckParam = CHTLoadResourceManager.GetInstance().Deserialize<CYearCheckParam>(tmpTableData, "CShop::FuncStartNetwork");

                    // Reuses the eTABLE values 0..2 as indexes into year_check_param, so that
                    // table must hold at least three entries.
                    m_YearCheckText1.text = m_YearCheckParam.year_check_param[(int)eTABLE.eSTONE_STORE].Text;
                    m_YearCheckText2.text = m_YearCheckParam.year_check_param[(int)eTABLE.eITEM_STORE].Text;
                    m_YearCheckText3.text = m_YearCheckParam.year_check_param[(int)eTABLE.eITEM_BUY].Text;

                    // The table text is no longer needed once it has been deserialized, so all
                    // four handles are released here.
                    for (int i = 0; i < (int)eTABLE.eMAX; ++i)
                    {
                        CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadID[i]);
                    }

                    m_iSubProgress++;
                    break;
                }
            case 3:
                {
                    // LoadIcon needs several frames; this step is repeated until it reports all
                    // atlases loaded, and only then is the main menu built.
                    if (LoadIcon() == false)
                    {
                        break;
                    }
                    CreateMainMenu();

                    m_iSubProgress++;
                    break;
                }

            // Update sees true here and advances past eSTART_NETWORK.
            case 4:
                return true;
        }

        return false;
    }

    /// <summary>
    /// アイコンの読み込み
    /// </summary>
    protected bool LoadIcon()
    {
        // Loads each distinct nonzero resource_id named by the stone store, item store and item
        // buy tables as an atlas, one load at a time across frames, and returns true when they are
        // all in m_ThumAtlas. It needs m_MstStone, m_MstItem and m_MstItemBuy already
        // deserialized.
        CResourceManager tmpResourceManager = CMonoSingleton<CResourceManager>.Instance;
        int iCount = 0;
        bool bCheck = true;
        int iLoadID = 0;

        switch (m_iLoadProgress)
        {
            // Step 0 builds the de-duplicated id list in table order. For example, stone ids [3,
            // 3, 0], item ids [5] and buy ids [3, 7] give [3, 5, 7]: the repeated 3 and the 0 are
            // skipped.
            case 0:
                {
                    m_iThumLoadOffset = 0;

                    // Clears the lists left by any previous run so indexes start again at 0; the
                    // load handles are not released here.
                    if (m_iThumLoadID.Count > 0)
                    {
                        m_iThumLoadID.Clear();
                    }
                    if (m_ThumAtlas.Count > 0)
                    {
                        m_ThumAtlas.Clear();
                    }
                    if (m_ThumAtlasNum.Count > 0)
                    {
                        m_ThumAtlasNum.Clear();
                    }

                    // スタークリスタル
                    iCount = m_MstStone.mst_stone_store.Length;
                    // A linear search of m_ThumAtlasNum keeps each id only once, which is enough
                    // for table-sized lists.
                    for (int i = 0; i < iCount; ++i)
                    {
                        bCheck = true;

                        for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
                        {
                            if (m_MstStone.mst_stone_store[i].resource_id == m_ThumAtlasNum[j])
                            {
                                bCheck = false;
                                break;
                            }
                        }
                        if (bCheck && m_MstStone.mst_stone_store[i].resource_id != 0)
                        {
                            m_ThumAtlasNum.Add(m_MstStone.mst_stone_store[i].resource_id);
                        }
                    }

                    // 購入アイテム
                    iCount = m_MstItem.mst_item_store.Length;
                    for (int i = 0; i < iCount; ++i)
                    {
                        bCheck = true;

                        for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
                        {
                            if (m_MstItem.mst_item_store[i].resource_id == m_ThumAtlasNum[j])
                            {
                                bCheck = false;
                                break;
                            }
                        }
                        if (bCheck && m_MstItem.mst_item_store[i].resource_id != 0)
                        {
                            m_ThumAtlasNum.Add(m_MstItem.mst_item_store[i].resource_id);
                        }
                    }

                    // 個別購入アイテム
                    iCount = m_MstItemBuy.mst_item_buy.Length;
                    for (int i = 0; i < iCount; ++i)
                    {
                        bCheck = true;

                        for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
                        {
                            if (m_MstItemBuy.mst_item_buy[i].resource_id == m_ThumAtlasNum[j])
                            {
                                bCheck = false;
                                break;
                            }
                        }
                        if (bCheck && m_MstItemBuy.mst_item_buy[i].resource_id != 0)
                        {
                            m_ThumAtlasNum.Add(m_MstItemBuy.mst_item_buy[i].resource_id);
                        }
                    }

                    // With no ids to load it returns true at once, leaving m_iLoadProgress at 0
                    // for a later call.
                    if (m_ThumAtlasNum.Count == 0)
                    {
                        return true;
                    }
                    ++m_iLoadProgress;
                    break;
                }

            case 1:
                {
                    // Loads the atlas for the id at the current offset and records its handle at
                    // that same offset.
                    iLoadID = tmpResourceManager.Load(2, m_ThumAtlasNum[m_iThumLoadOffset]);
                    m_iThumLoadID.Add(iLoadID);

                    ++m_iLoadProgress;
                    break;
                }
            // Step 2 polls the current load. When it is done, the atlas is appended so that
            // m_ThumAtlas[k] pairs with m_ThumAtlasNum[k], and it goes back to step 1 for the next
            // id or on to step 3 after the last.
            case 2:
                {
                    // 読み込みが完了したかチェック
                    if (tmpResourceManager.IsLoadEnd(m_iThumLoadID[m_iThumLoadOffset]))
                    {
                        // The loaded asset is used as a GameObject that carries a UIAtlas
                        // component.
                        GameObject tmpAltas = tmpResourceManager.GetData(m_iThumLoadID[m_iThumLoadOffset]) as GameObject;
                        m_ThumAtlas.Add(tmpAltas.GetComponent<UIAtlas>());

                        ++m_iThumLoadOffset;
                        if (m_iThumLoadOffset < m_ThumAtlasNum.Count)
                        {
                            m_iLoadProgress = 1;
                        }
                        else
                        {
                            ++m_iLoadProgress;
                        }
                    }
                    break;
                }

            case 3:
                {
                    // Resets the counter so a later call starts again from step 0.
                    m_iLoadProgress = 0;
                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// アイコンの解放
    /// </summary>
    private void ReleaseIcon()
    {
        // Unloads every atlas handle and empties the handle list. m_ThumAtlas and m_ThumAtlasNum
        // are left alone; LoadIcon's step 0 clears them.
        CResourceManager tmpResourceManager = CMonoSingleton<CResourceManager>.Instance;
        for (int i = 0; i < m_iThumLoadID.Count; ++i)
        {
            tmpResourceManager.Unload(m_iThumLoadID[i]);
        }

        m_iThumLoadID.Clear();
    }

    /// <summary>
    /// メインメニュー作成
    /// </summary>
    private void CreateMainMenu()
    {
        // Destroys clones from an earlier build; each is detached and deactivated first, then
        // destroyed at once, so none remains under the grid for the Reposition below.
        if (m_MainMenuObj.Count > 0)
        {
            for (int i = 0; i < m_MainMenuObj.Count; i++)
            {
                m_MainMenuObj[i].transform.parent = null;
                m_MainMenuObj[i].SetActive(false);
                DestroyImmediate(m_MainMenuObj[i]);
            }
            m_MainMenuObj.Clear();
        }

        // スタークリスタル
        m_MainMenuCrystal.SetActive(true);
        // The fixed crystal, shelf and stamina entries are moved under the grid at unit scale.
        m_MainMenuCrystal.transform.parent = m_MainMenuGrid.gameObject.transform;
        m_MainMenuCrystal.transform.localScale = new Vector3(1, 1, 1);

        // 衣装追加
        m_MainMenuShelf.SetActive(true);
        m_MainMenuShelf.transform.parent = m_MainMenuGrid.gameObject.transform;
        m_MainMenuShelf.transform.localScale = new Vector3(1, 1, 1);

        // スタミナ回復
        m_MainMenuStamina.SetActive(true);
        m_MainMenuStamina.transform.parent = m_MainMenuGrid.gameObject.transform;
        m_MainMenuStamina.transform.localScale = new Vector3(1, 1, 1);

        // 購入アイテム
        {
            GameObject objTmp = null;
            UILabel labelTmp = null;

            // One clone per entry in the shop's item-store list. Each clone is named with its
            // index, which MainToExtraBuy parses back into m_iSelectItemBuy.
            int iCount = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListDataMax();
            for (int i = 0; i < iCount; ++i)
            {
                objTmp = Instantiate(m_MainMenuItem) as GameObject;
                objTmp.SetActive(true);
                objTmp.transform.parent = m_MainMenuGrid.gameObject.transform;
                objTmp.transform.localScale = new Vector3(1, 1, 1);
                objTmp.name = i.ToString();

                labelTmp = GameObjectExtensions.FindDeep(objTmp, "Label", true).GetComponent<UILabel>();
                // The label shows the name from the item store master row that matches the entry's
                // mst_item_store_id.
                labelTmp.text = m_MstItem.GetMstItemStoreData(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(i).mst_item_store_id).name;

                m_MainMenuObj.Add(objTmp);
            }
        }

        // Reposition lays out the grid after all children are in place.
        m_MainMenuGrid.Reposition();
        
        // セール中のスタークリスタルが見つかればポップUI表示
        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListDataMax(); ++i)
        {
            // The sale badge under the "Crystal" entry is turned on if any stone sale entry's
            // master row has sale_type above 0; the loop stops at the first match.
            if (m_MstStone.GetMstStoneStoreData(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData(i).product_id).sale_type > 0)
            {
                GameObject objTmp = GameObjectExtensions.FindDeep(m_Main.gameObject, "Crystal", true);
                GameObjectExtensions.FindDeep(objTmp, "Sale", true).SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// ポップアップの演出待ち＆処理
    /// </summary>
    protected bool FuncPopup()
    {
        // Steps: 0 wait for the popup's show animation and unmask, 1 wait for a button, then mask
        // and play the hide animation, 2 wait for that to end and act on the answer. The popup is
        // expected to report true from IsPlayingAnimation once its animation is done.
        switch(m_iSubProgress)
        {
            case 0:
                {
                    // アニメーション終了待ち
                    if (m_PopupWindow.IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    // Input is unmasked only now, so the player cannot press a button while the
                    // popup is still opening.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    ++m_iSubProgress;
                }
                break;
            case 1:
                {
                    // The pressed button is read again in step 2; it is expected to stay set while
                    // the hide animation plays.
                    CPopup.ePOPUP_BUTTON_RET tmpRet = m_PopupWindow.GetPushButton();

                    if (tmpRet != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
                    {
                        CMonoSingleton<CControlMask>.Instance.SetActive(true);
                        // The mask goes back on before the hide animation so no other button can
                        // be pressed during it.
                        m_PopupWindow.PlayViewAnimation(false);
                        ++m_iSubProgress;
                    }
                    break;
                }
            case 2:
                {
                    // アニメーション終了待ち
                    if (m_PopupWindow.IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    // eMAIN is the default outcome: any answer other than OK, and every dialog
                    // type without its own case below, simply returns to the main stage.
                    m_Progress = ePROG.eMAIN;

                    CPopup.ePOPUP_BUTTON_RET tmpRet = m_PopupWindow.GetPushButton();
                    if (tmpRet == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        switch ((eDIALOG_TYPE)m_iDialogType)
                        {
                            // Confirmed crystal purchase: BackButtonStop is set here, and
                            // FuncCrystalBuy clears it on both of its exit paths.
                            case eDIALOG_TYPE.eSTONE_BUY:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
                                m_Progress = ePROG.eCRYSTAL_BUY;
                                break;

                            // After a successful purchase the crystal list is rebuilt through
                            // FuncCrystalBuyInit, so sale counts and limits are fetched again.
                            case eDIALOG_TYPE.eSTONE_BUY_SUCCESS:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_Progress = ePROG.eCRYSTAL_BUY_INIT;
                                break;

                            case eDIALOG_TYPE.eGENKI_DRINK_USE:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_iGenkiStoneUse = 0;
                                m_Progress = ePROG.eSTAMINA_HEAL;
                                break;

                            case eDIALOG_TYPE.eGENKI_STONE_USE:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_iGenkiStoneUse = 1;
                                m_Progress = ePROG.eSTAMINA_HEAL;
                                break;

                            case eDIALOG_TYPE.eCHARA_SHELF_ADD:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_Progress = ePROG.eCHARA_SHELF;
                                break;

                            case eDIALOG_TYPE.eITEM_BUY:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_Progress = ePROG.eITEM_BUY;
                                break;

                            // SetNow is called and the item list is rebuilt, so owned counts and
                            // remaining purchases are shown afresh.
                            case eDIALOG_TYPE.eITEM_BUY_SUCCESS:
                                CMonoSingleton<CPlayerStatus>.Instance.SetNow();
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_Progress = ePROG.eITEM_BUY_INIT;
                                break;

                            // These three dialogs offer to buy crystals; OK shows the year-check
                            // panel, the same first step MainToStartCrystalBuy takes, and the
                            // stage stays eMAIN.
                            case eDIALOG_TYPE.eCHARA_SHELF_ERROR:
                            case eDIALOG_TYPE.eITEM_BUY_ERROR:
                            case eDIALOG_TYPE.eGENKI_STONE_ERROR:
                                m_YearCheck.PlayAnimation(true);
                                break;

                            // FuncYearCheck hid the main and item panels before this warning; the
                            // one matching m_SceneID is replayed, and eSTART_WAIT unmasks input
                            // once it finishes. For any other m_SceneID no panel is replayed.
                            case eDIALOG_TYPE.eYEAR_WARN_BEFORE:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                if(m_SceneID == eSCENE.eMAIN)
                                {
                                    m_Main.PlayAnimation(true);
                                }
                                else if(m_SceneID == eSCENE.eITEM_BUY)
                                {
                                    m_ItemBuy.PlayAnimation(true);
                                }
                                m_Progress = ePROG.eSTART_WAIT;
                                break;

                            // These are acknowledgements only; nothing follows beyond the return
                            // to eMAIN.
                            case eDIALOG_TYPE.eGENKI_SUCCESS:
                            case eDIALOG_TYPE.eITEM_BUY_ERROR_ITEM:
                            case eDIALOG_TYPE.eYEAR_WARN_AFTER:
                            case eDIALOG_TYPE.eITEM_BUY_LIMITOVER:
                            case eDIALOG_TYPE.eGENKI_DRINK_ERROR:
                                break;

                            // Billing was unavailable after the year check hid the panels, so the
                            // main panel is brought back and eSTART_WAIT unmasks input once it is
                            // shown.
                            case eDIALOG_TYPE.eBILLING_NONE:
                                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                                m_Main.PlayAnimation(true);
                                m_Progress = ePROG.eSTART_WAIT;
                                break;
                        }
                    }

                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// 年間購入制限チェック＆エラー
    /// </summary>
    private bool FuncYearCheck()
    {
        // Steps: 0 hide the main, item and year-check panels under the mask, 1 wait, skipping the
        // server check when the chosen bracket has no limit, 2 ask the server for this month's
        // total, 3 compare it with the limit.
        switch(m_iSubProgress)
        {
            case 0:
                // The item title is turned off together with the panels so it does not stay on
                // screen over the crystal flow.
                m_ItemMenuTitle.SetActive(false);
                m_Main.PlayAnimation(false);
                m_ItemBuy.PlayAnimation(false);
                m_YearCheck.PlayAnimation(false);
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                ++m_iSubProgress;
                break;
            case 1:
                {
                    if (!IsPlayingAnimation())
                        break;

                    // A Limit of 0 means no cap, so the purchase list is opened without a server
                    // round trip.
                    if (m_YearCheckParam.GetYearCheckParam(m_iYearSelect).Limit == 0)
                    {
                        m_Progress = ePROG.eCRYSTAL_BUY_INIT;
                        return true;
                    }

                    ++m_iSubProgress;
                    break;
                }

            case 2:
                {
                    // サーバーに確認
                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_AMOUNT_THIS_MONTH);
                    // Update pauses until the amount request finishes, so step 3 reads the fresh
                    // total.
                    ++m_iSubProgress;
                    break;
                }

            case 3:
                {
                    // 確認が完了したら
                    if (CheckYearLimit())
                    {
                        // CheckYearLimit with no price tests whether the month's total is still
                        // within the limit. With Limit 5000, a total of 5000 passes and a total of
                        // 5001 shows the warning.
                        m_Progress = ePROG.eCRYSTAL_BUY_INIT;
                    }
                    else
                    {
                        // m_Progress must be eMAIN before DialogStart, which ignores requests from
                        // any other stage.
                        m_Progress = ePROG.eMAIN;
                        DialogStart(eDIALOG_TYPE.eYEAR_WARN_BEFORE);
                    }
                    return true;
                }
        }

        return false;
    }

    /// <summary>
    /// スタークリスタル購入初期化
    /// </summary>
    /// <returns></returns>
    protected bool FuncCrystalBuyInit()
    {
        // Steps: 0 SetNow, 1 wait for the panels to hide and request the stone sale list, 2 start
        // the billing setup, 3 build the crystal menu or report that billing is unavailable, 4
        // wait for the panel to appear.
        switch (m_iSubProgress)
        {
            case 0:
                CMonoSingleton<CPlayerStatus>.Instance.SetNow();
                ++m_iSubProgress;
                break;
            case 1:
                {
                    // ポップアップが表示されるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    // BILLINGチェック
                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_BUY_STONE_LIST);
                    // The next step runs only after the list request finishes, because Update
                    // pauses while it is pending.
                    ++m_iSubProgress;
                }
                break;
            case 2:
                // Update then pauses while m_Billing is waiting, so step 3 sees the result of this
                // setup.
                m_Billing.StartInit();
                ++m_iSubProgress;
                break;
            case 3:
                {
                    // When GetError() returns the zero value, the billing-unavailable dialog is
                    // shown instead and no crystal rows are built.
                    if (m_Billing.GetError() == 0)
                    {
                        m_Progress = ePROG.eMAIN;
                        DialogStart(eDIALOG_TYPE.eBILLING_NONE);
                        return true;
                    }

                    // 対応していたら
                    CreateCrystalMenu();

                    m_CrystalBuy.PlayAnimation(true);
                    // With back scene 10 the back button is shown only on sub-panels such as this
                    // one.
                    if (((CShopCreateParam)m_CreateParam).m_iBackSceneID == 10)
                    {
                        PlayAnimationBackButton(true);
                    }

                    ++m_iSubProgress;
                }
                break;
            case 4:
                {
                    // ポップアップが表示されるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    // Once the crystal panel is in, input is unmasked and m_SceneID records the
                    // panel for TouchBackButton.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_Progress = ePROG.eMAIN;
                    m_SceneID = eSCENE.eCRYSTAL_BUY;

                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// スタークリスタル購入メニュー
    /// </summary>
    protected void CreateCrystalMenu()
    {
        // Rebuilds the crystal rows from the shop's stone sale list, matching each entry with the
        // billing product data, the atlases loaded by LoadIcon and the stone master table.
        if (m_CrystalMenuObj.Count > 0)
        {
            for (int i = 0; i < m_CrystalMenuObj.Count; i++)
            {
                m_CrystalMenuObj[i].transform.parent = null;
                m_CrystalMenuObj[i].SetActive(false);
                DestroyImmediate(m_CrystalMenuObj[i]);
            }
            m_CrystalMenuObj.Clear();
        }

        // 説明文
        m_CrystalMenuLegal.transform.parent = null;
        // Detached first and reattached after the loop, so the info and legal blocks end up after
        // the product rows under the grid.
        m_CrystalMenuInfo.transform.parent = null;

        GameObject objTmp = null;
        // This starting value is overwritten by the sale list size before it is used.
        int iCount = 5;

        // BILLINGの対応状況
        GoogleSkuInfo info = null;
        UILabel labelTmp = null;
        UISprite spriteTmp = null;

        // 購入可能回数
        int iBuyCount;

        // OverrideParam
        CShopParam mOverrideParam = CMonoSingleton<CParamManager>.Instance.m_ShopParam;


        // Each sale entry yields at most one row. An entry with no billing product is skipped, but
        // the rows keep index i as their name, so CrystalBuySelect parses the sale list index back
        // even when rows are missing.
        iCount = mOverrideParam.GetStoneSaleListDataMax();

        for (int i = 0; i < iCount; i++)
        {
            // Product data from the billing component, looked up by product_id; it supplies the
            // displayed title and price string.
            info = m_Billing.GetProductData(mOverrideParam.GetStoneSaleListData(i).product_id);
            if (info == null)
            {
                Debug.LogError("StoneSaleList == null");
                continue;
            }

            objTmp = Instantiate(m_CrystalMenuItem) as GameObject;
            objTmp.SetActive(true);
            objTmp.transform.parent = m_CrystalMenuGrid.gameObject.transform;
            objTmp.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            objTmp.transform.localScale = new Vector3(1, 1, 1);
            objTmp.name = i.ToString();

            // アイテム名
            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Item", true).GetComponent<UILabel>();
            labelTmp.text = info.title;
            // 日本円での値段
            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Money", true).GetComponent<UILabel>();
            labelTmp.text = info.price;

            // 購入制限
            if (mOverrideParam.GetStoneSaleListData(i).buy_limit > 0)
            {
                // Remaining purchases are buy_limit minus buy_num: limit 3 and bought 3 gives 0
                // and turns on the Icon_No marker. The same "Limit" label is written again below
                // with the crystal amounts, and that text is what stays shown.
                iBuyCount = mOverrideParam.GetStoneSaleListData(i).buy_limit - mOverrideParam.GetStoneSaleListData(i).buy_num;
                labelTmp = GameObjectExtensions.FindDeep(objTmp, "Limit", true).GetComponent<UILabel>();
                labelTmp.text = "あと" + iBuyCount + "回購入可能";
                labelTmp.gameObject.SetActive(true);

                if (iBuyCount <= 0)
                {
                    GameObject targetObj = GameObjectExtensions.FindDeep(objTmp, "Icon_No", true);
                    targetObj.SetActive(true);
                }
            }

            // アイコンのロードが完了していたら
            spriteTmp = GameObjectExtensions.FindDeep(objTmp, "Icon", true).GetComponent<UISprite>();
            // The sprite is set only when the row's resource_id is among the loaded atlas ids;
            // otherwise the template's sprite is kept.
            for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
            {
                if (m_ThumAtlasNum[j] == mOverrideParam.GetStoneSaleListData(i).resource_id)
                {
                    spriteTmp.atlas = m_ThumAtlas[j];
                    spriteTmp.spriteName = mOverrideParam.GetStoneSaleListData(i).sprite_name;
                }
            }

            // スタークリスタルテーブル検索
            int iStoneAmount = 99999999;
            // Placeholder counts kept when the stone master has no row for the product, which is
            // also logged.
            int iFreeStoneAmount = 99999999;

            CMstStoneStore.CMstStoneStoreData tmpStoneStoreData = m_MstStone.GetMstStoneStoreData(mOverrideParam.GetStoneSaleListData(i).product_id);
            if (tmpStoneStoreData != null)
            {
                iStoneAmount = tmpStoneStoreData.stone_amount;
                iFreeStoneAmount = tmpStoneStoreData.free_stone_amount;
            }
            else if (tmpStoneStoreData == null)
            {
                Debug.LogError("No mstStoneStoreData (product_id : " + mOverrideParam.GetStoneSaleListData(i).product_id + ")");
            }

            // 購入数
            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Limit", true).GetComponent<UILabel>();
            // "#,0" groups thousands: 1200 paid and 60 free stones give "(有償1,200個 + 無償60個)". With
            // 0 free stones that part is left out.
            labelTmp.text = string.Format("(有償{0:#,0}個", iStoneAmount);
            if (iFreeStoneAmount > 0)
            {
                labelTmp.text += string.Format(" + 無償{0}個", iFreeStoneAmount);
            }
            labelTmp.text += ")";
            labelTmp.fontSize = 20;
            labelTmp.gameObject.SetActive(true);

            m_CrystalMenuObj.Add(objTmp);
        }

        // Reattached after the rows, then Reposition lays out the whole grid.
        m_CrystalMenuLegal.transform.parent = m_CrystalMenuGrid.gameObject.transform;
        m_CrystalMenuLegal.transform.localScale = new Vector3(1, 1, 1);
        m_CrystalMenuInfo.transform.parent = m_CrystalMenuGrid.gameObject.transform;
        m_CrystalMenuInfo.transform.localScale = new Vector3(1, 1, 1);

        m_CrystalMenuGrid.Reposition();
    }

    /// <summary>
    /// スタークリスタル購入
    /// </summary>
    protected bool FuncCrystalBuy()
    {
        // Steps: 0 wait for the popup and ask the server whether this sale entry may be bought, 1
        // start the store purchase unless the server returned status codes, 2 report the outcome.
        // The selection is m_iSelectMenu from CrystalBuySelect.
        switch (m_iSubProgress)
        {
            case 0:
                {
                    // ポップアップが表示されるのを待つ
                    if (m_PopupWindow.IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    m_Network.SetMstStoneStoreID(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData(m_iSelectMenu).mst_stone_store_id);
                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_CHECK_BUY_STONE);
                    ++m_iSubProgress;
                    break;
                }
            case 1:
                {
                    // Non-empty status codes from the check abort the purchase without any dialog
                    // here; input and the back button are released and the stage returns to eMAIN.
                    if (m_Network.GetStatusCodes().Count > 0)
                    {
                        CMonoSingleton<CControlMask>.Instance.SetActive(false);
                        CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;

                        m_Progress = ePROG.eMAIN;
                        return true;
                    }
                    else
                    {
                        m_Network.GetStatusCodes().Clear();
                    }

                    // Update then pauses while m_Billing waits for the store, so step 2 runs once
                    // the purchase attempt has finished.
                    m_Billing.StartPurchase(m_iSelectMenu);
                    ++m_iSubProgress;
                }
                break;
            case 2:
                {
                    // Every outcome releases the mask and the back button; no dialog follows when
                    // the network holds status codes.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
                    m_Progress = ePROG.eMAIN;
                    if (m_Network.GetStatusCodes().Count == 0)
                    {
                        if (m_Billing.GetError() == CShopBilling.eERROR.eNONE)
                        {
                            string strProductId = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData(m_iSelectMenu).product_id;
                            int iAmountMoney = m_MstStone.GetMstStoneStoreData(strProductId).price;
                            // The price is added to this month's total locally, so a later
                            // CheckYearLimit counts this purchase before the total is fetched
                            // again.
                            CMonoSingleton<CParamManager>.Instance.m_ShopParam.SumAmoutThisMonthData(iAmountMoney);

                            DialogStart(eDIALOG_TYPE.eSTONE_BUY_SUCCESS);
                        }
                        else
                        {
                            DialogStart(eDIALOG_TYPE.eSTONE_BUY_FAILURE);
                        }
                    }

                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// アイドル用衣装棚　追加
    /// </summary>
    /// <returns></returns>
    private bool FuncCharaShelfAdd()
    {
        // Steps: 0 mask, 1 request the closet expansion for the player's main character, 2 wait
        // for the animation check, return to eMAIN, and show the success dialog only when the
        // request left no status codes.
        CAsGetNowPlayerStatusAll tmpPlayerAll = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

        switch (m_iSubProgress)
        {
            case 0:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    ++m_iSubProgress;
                }
                break;
            case 1:
                {
                    m_Network.SetExpandClosetCharacterID(tmpPlayerAll.usr_character_id_main);
                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET);
                    ++m_iSubProgress;
                    break;
                }
                
            case 2:
                {
                    // ポップアップが表示されるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_Progress = ePROG.eMAIN;

                    if (m_Network.GetStatusCodes().Count ==0)
                    {
                        // 完了成功
                        DialogStart(eDIALOG_TYPE.eCHARA_SHELF_SUCCESS);
                    }
                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// スタミナ回復
    /// </summary>
    /// <returns></returns>
    private bool FuncStaminaHeal()
    {
        // Steps: 0 mask, 1 request the heal with the drink or crystal flag, 2 stop if status codes
        // came back, otherwise send request type 3, 3 show the success dialog.
        switch (m_iSubProgress)
        {
            case 0:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    ++m_iSubProgress;
                }
                break;
            case 1:
                {
                    // 0 or 1, set by FuncPopup from the confirmed dialog type.
                    m_Network.SetHealStaminaUseStone(m_iGenkiStoneUse);
                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_HEAL_STAMINA);
                    ++m_iSubProgress;
                    break;
                }
            case 2:
                {
                    // On failure the stage returns to eMAIN without a dialog.
                    if (m_Network.GetStatusCodes().Count > 0)
                    {
                        CMonoSingleton<CControlMask>.Instance.SetActive(false);
                        m_Progress = ePROG.eMAIN;
                        return true;
                    }

                    m_Network.Request(3);
                    ++m_iSubProgress;
                }
                break;

            case 3:
                {
                    // ポップアップが表示されるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_Progress = ePROG.eMAIN;
                    DialogStart(eDIALOG_TYPE.eGENKI_SUCCESS);
                    return true;
                }
        }

        return false;
    }

    /// <summary>
    /// 各種アイテム購入初期化
    /// </summary>
    /// <returns></returns>
    private bool FuncItemBuyInit()
    {
        // Steps: 0 spend a frame, 1 wait for the main panel to hide and request the item list, 2
        // build the item page, 3 wait for it to appear. The page is m_iSelectItemBuy, set by
        // MainToExtraBuy.
        switch(m_iSubProgress)
        {
            case 0:
                ++m_iSubProgress;
                break;

            case 1:
                {
                    // メインメニューを隠すアニメーションが終了に待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_BUY_ITEM_LIST);
                    ++m_iSubProgress;
                    break;
                }

            case 2:
                {
                    // ネットワークからデータを取得し終えるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    // The request has finished by this step because Update pauses while it is
                    // pending; the list entry is read fresh from the shop parameters.
                    CAsGetItemStoreList tmpStoreList = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);

                    // このページは通常アイテムの購入ページ
                    if (tmpStoreList.type == 0)
                    {
                        // Type 0 entries show a full item page; the back button is shown here only
                        // for back scene 10, as on the crystal panel.
                        CreateItemMenu();

                        m_ItemBuy.PlayAnimation(true);
                        if (((CShopCreateParam)m_CreateParam).m_iBackSceneID == 10)
                        {
                            PlayAnimationBackButton(true);
                        }
                    }
                    else// 任意アイテム選択の場合はメニュー/情報バーを再表示させずメインシーンへ戻る
                    {
                        // For any other type the main panel is not replayed here, and the stage
                        // goes straight back to eMAIN.
                        CMonoSingleton<CControlMask>.Instance.SetActive(false);
                        m_Progress = ePROG.eMAIN;
                        return true;
                    }

                    ++m_iSubProgress;
                    break;
                }
            case 3:
                {
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    // タイトルを消す
                    m_ItemMenuTitle.SetActive(false);

                    // Input returns once the item panel is in, and m_SceneID lets TouchBackButton
                    // go back to the main panel.
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_Progress = ePROG.eMAIN;
                    m_SceneID = eSCENE.eITEM_BUY;

                    return true;
                }
        }

        return false;
    }

    /// <summary>
    /// 各種アイテム購入メニュー
    /// </summary>
    private void CreateItemMenu()
    {
        // 一度表示されているものを破棄
        if (m_ItemMenuObj.Count > 0)
        {
            // Clears the rows of a previously shown page before the new page is built.
            for (int i = 0; i < m_ItemMenuObj.Count; i++)
            {
                m_ItemMenuObj[i].transform.parent = null;
                m_ItemMenuObj[i].SetActive(false);
                DestroyImmediate(m_ItemMenuObj[i]);
            }
            m_ItemMenuObj.Clear();
        }

        // Builds rows for one item-store page: the page title sprite comes from the item store
        // master, each row from an item_buy_list entry joined with its item buy master row.
        CAsGetItemStoreList tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
        CMstItemStore.CMstItemStoreData tmpData = m_MstItem.GetMstItemStoreData(tmpItemStore.mst_item_store_id);

        // アイコン
        UISprite spriteTmp = GameObjectExtensions.FindDeep(m_ItemBuy.gameObject, "Title", true).GetComponent<UISprite>();

        // アイコンのロードが完了していたら
        for (int i = 0; i < m_ThumAtlasNum.Count; ++i)
        {
            if (m_ThumAtlasNum[i] == tmpData.resource_id)
            {
                spriteTmp.atlas = m_ThumAtlas[i];
                spriteTmp.spriteName = tmpData.sprite_name;
                // MakePixelPerfect resizes the title sprite to the new sprite's native size.
                spriteTmp.MakePixelPerfect();
            }
        }


        GameObject objTmp = null;
        UILabel labelTmp = null;
        // Rows are named by their index in item_buy_list; ExtraBuySelect parses that back into
        // m_iSelectMenu.
        int iCount = tmpItemStore.item_buy_list.Length;
        int iBuyCount;
        for (int i = 0; i < iCount; i++)
        {
            objTmp = Instantiate(m_ItemMenuItem) as GameObject;
            objTmp.SetActive(true);
            objTmp.transform.parent = m_ItemMenuGrid.gameObject.transform;
            objTmp.transform.localScale = new Vector3(1, 1, 1);
            objTmp.name = i.ToString();

            CAsGetItemBuyList tmpBuyList = tmpItemStore.item_buy_list[i];

            CMstItemBuy.CMstItemBuyData tmpBuyData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);

            // アイテム名
            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Item", true).GetComponent<UILabel>();
            labelTmp.text = tmpBuyData.name;

            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Money", true).GetComponent<UILabel>();
            labelTmp.text = tmpBuyList.currency_item_name;
            labelTmp = GameObjectExtensions.FindDeep(objTmp, "Have", true).GetComponent<UILabel>();
            // The owned count of the row's currency item, compared with the price (buy_num in the
            // item buy master).
            int iNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemNum(tmpBuyList.currency_item_id);
            string strCodeColor;
            // Red when the player owns fewer than needed, grey otherwise; owning 3 of a required 5
            // gives "[cc3939]3[787878] / 5", using NGUI color tags.
            if(iNum < tmpBuyData.buy_num)
            {
                strCodeColor = "[cc3939]";
            }
            else
            {
                strCodeColor = "[787878]";
            }
            labelTmp.text = strCodeColor + iNum.ToString() + "[787878]" + " / " + tmpBuyData.buy_num;

            // 購入制限
            if (tmpBuyList.buy_limit > 0)
            {
                // Remaining purchases are buy_limit minus buy_num, shown only for limited entries;
                // 0 or fewer turns on the Icon_No marker.
                iBuyCount = tmpBuyList.buy_limit - tmpBuyList.buy_num;
                labelTmp = GameObjectExtensions.FindDeep(objTmp, "Limit", true).GetComponent<UILabel>();
                labelTmp.text = "あと" + iBuyCount + "回購入可能";
                labelTmp.gameObject.SetActive(true);

                if (iBuyCount <= 0)
                {
                    GameObject targetObj = GameObjectExtensions.FindDeep(objTmp, "Icon_No", true);
                    targetObj.SetActive(true);
                }
            }

            // アイコン
            spriteTmp = GameObjectExtensions.FindDeep(objTmp, "Icon", true).GetComponent<UISprite>();

            // アイコンのロードが完了していたら
            for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
            {
                // The row icon is set only when its resource_id matches a loaded atlas.
                if (m_ThumAtlasNum[j] == tmpBuyList.resource_id)
                {
                    spriteTmp.atlas = m_ThumAtlas[j];
                    spriteTmp.spriteName = tmpBuyList.sprite_name;
                }
            }
            
            m_ItemMenuObj.Add(objTmp);
        }

        m_ItemMenuGrid.Reposition();

        // The scroll view may not be active yet while the panel animates in, so the position reset
        // is deferred until it is.
        StartCoroutine(WaitActivate(m_ItemMenuScroll.gameObject, () =>
        {
            // スクロールの更新
            m_ItemMenuScroll.ResetPosition();
        }));
    }

    /// <summary>
    /// Checks once per frame and runs Callback on the first frame the target is active in the
    /// hierarchy; if it never becomes active, the callback never runs.
    /// </summary>
    private IEnumerator WaitActivate(GameObject target, System.Action Callback)
    {
        while (!target.activeInHierarchy)
        {
            yield return null;
        }
        Callback();
    }

    /// <summary>
    /// 各種アイテム購入
    /// </summary>
    /// <returns></returns>
    private bool FuncItemBuy()
    {
        // Steps: 0 mask, 1 send the selected item buy id and its currency item id, 2 wait for the
        // animation check, then show success or, when status codes came back, just unmask.
        switch (m_iSubProgress)
        {
            case 0:
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                ++m_iSubProgress;
                break;
            case 1:
                // Both ids come from the row m_iSelectMenu on page m_iSelectItemBuy, the same row
                // the confirmation dialog described.
                m_Network.SetMstItemStoreID(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy).item_buy_list[m_iSelectMenu].mst_item_buy_id);
                m_Network.SetCurrencyItemID(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy).item_buy_list[m_iSelectMenu].currency_item_id);
                m_Network.Request((int)CShopNetwork.eREQUEST_TYPE.eREQUEST_BUY_ITEM);
                ++m_iSubProgress;
                break;
            case 2:
                {
                    // ポップアップが表示されるのを待つ
                    if (IsPlayingAnimation() == false)
                    {
                        break;
                    }

                    m_Progress = ePROG.eMAIN;
                    // On status codes no dialog opens; on success DialogStart keeps the mask on
                    // for the popup.
                    if (m_Network.GetStatusCodes().Count > 0)
                    {
                        CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    }
                    else
                    {
                        DialogStart(eDIALOG_TYPE.eITEM_BUY_SUCCESS);
                    }
                    return true;
                }
        }
        return false;
    }
    

    /// <summary>
    /// メインメニューからスタークリスタル購入
    /// </summary>
    public void MainToStartCrystalBuy()
    {
        // 年間制限チェック
        m_YearCheck.PlayAnimation(true);
    }


    /// <summary>
    /// メインメニューからアイドル用衣装棚拡張へ
    /// </summary>
    public void MainToShelfBuy()
    {
        // メインメニュー以外からの要求は却下
        if (m_Progress != ePROG.eMAIN)
        {
            // Ignored unless the main stage is active, so it cannot interrupt a popup or a running
            // purchase.
            return;
        }

        CAsGetMyCharacter tmpCharData = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

        eDIALOG_TYPE iDialogIndex;
        // Stone shortage is checked first: with a price of 50 and 40 stones the shortage dialog
        // appears even when the closet is already at its maximum.
        if (CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum() < CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value)
        {
            iDialogIndex = eDIALOG_TYPE.eCHARA_SHELF_ERROR;
        }
        else if (tmpCharData.max_closet >= CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_LIMIT.int_value)
        {
            iDialogIndex = eDIALOG_TYPE.eCHARA_SHELF_MAX;
        }
        else
        {
            iDialogIndex = eDIALOG_TYPE.eCHARA_SHELF_ADD;
        }

        
        // DialogStart also enforces the eMAIN requirement.
        DialogStart(iDialogIndex);
    }

    /// <summary>
    /// メインメニューから各種アイテム購入へ
    /// </summary>
    /// <param name="a_Obj"></param>
    public void MainToExtraBuy(GameObject a_Obj)
    {
        // The clicked object's name is the page index that CreateMainMenu assigned.
        m_iSelectItemBuy = int.Parse(a_Obj.name);
        
        // item_typeにより行動区分が変わるためここで判別したかった
        // 個別アイテム一覧じゃなければ1がはいってるらしい
        CAsGetItemStoreList tmpItemStoreList = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
        // Type 1 pages are bought straight from the main menu using their first item_buy_list
        // entry; every other type opens the item page through eITEM_BUY_INIT.
        if (tmpItemStoreList.type == 1)
        {
            m_iSelectMenu = 0;
            // Without a buy list the click is logged and dropped.
            if(tmpItemStoreList.item_buy_list == null)
            {
                Debug.LogError("item_buy_list[0] == NULL");
                return;
            }
            
            CAsGetItemBuyList tmpBuyList = tmpItemStoreList.item_buy_list[0];
            CMstItemBuy.CMstItemBuyData tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);

            /// ドリンクとスタミナの時に使うスタークリスタルが表示されていたので制限中した 
            if (tmpBuyList.currency_item_id == 1 || tmpBuyList.currency_item_id == 2)
            {
                // For currency ids 1 and 2 the price is compared with the player's total star
                // stones instead of an item count.
                if (tmpBuyListData.buy_num > CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum())
                {
                    DialogStart(eDIALOG_TYPE.eITEM_BUY_ERROR);
                    //クリスタルは購入画面に誘導する
                    return;
                }
                else if (tmpBuyList.buy_limit - tmpBuyList.buy_num > 0)
                {
                    // The purchase dialog opens only while buy_limit - buy_num is positive: limit
                    // 3 and bought 2 leaves 1, so eITEM_BUY is chosen.
                    DialogStart(eDIALOG_TYPE.eITEM_BUY);
                    return;
                }
                else
                {
                    DialogStart(eDIALOG_TYPE.eITEM_BUY_LIMITOVER);
                    return;
                }
            }
            else if (tmpBuyListData.buy_num > CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemNum(tmpBuyList.currency_item_id))
            {
                // Any other currency is compared with the owned count of that item.
                DialogStart(eDIALOG_TYPE.eITEM_BUY_ERROR_ITEM);
            }
            else if (tmpBuyList.buy_limit - tmpBuyList.buy_num > 0)
            {
                DialogStart(eDIALOG_TYPE.eITEM_BUY);
                return;
            }
            else
            {
                DialogStart(eDIALOG_TYPE.eITEM_BUY_LIMITOVER);
                return;
            }
        }
        else
        {
            // The title is turned on and the main panel hidden; step 1 of FuncItemBuyInit waits
            // for that hide animation.
            m_ItemMenuTitle.SetActive(true);
            m_Main.PlayAnimation(false);
            m_Progress = ePROG.eITEM_BUY_INIT;
        }
    }

    /// <summary>
    /// 年間購入制限選択
    /// </summary>
    /// <param name="a_Obj"></param>
    public void YearCheckSelect(GameObject a_Obj)
    {
        // Maps the three bracket buttons to indexes 0..2; any other name is logged and treated as
        // bracket 0.
        switch (a_Obj.name)
        {
            case "YearType1": m_iYearSelect = 0; break;
            case "YearType2": m_iYearSelect = 1; break;
            case "YearType3": m_iYearSelect = 2; break;
            default:
                {
                    Debug.LogError("Error: YearCheckError");
                    m_iYearSelect = 0;
                    break;
                }
        }

        // FuncYearCheck takes over on the next Update.
        m_Progress = ePROG.eYEAR_LIMIT_CHECK;
    }

    /// <summary>
    /// 年間購入制限キャンセル
    /// </summary>
    public void YearCheckCancel()
    {
        // Only hides the year-check panel; the stage stays eMAIN.
        m_YearCheck.PlayAnimation(false);
    }

    /// <summary>
    /// スタークリスタル購入メニュー選択
    /// </summary>
    /// <param name="a_ItemObj"></param>
    public void CrystalBuySelect(GameObject a_ItemObj)
    {
        // The row name is the stone sale list index given in CreateCrystalMenu.
        m_iSelectMenu = int.Parse(a_ItemObj.name);

        CAsGetStoneSaleList tmpSaleList = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData(m_iSelectMenu);

        // 購入できる状態かチェック
        bool bCanBuy = true;
        // Blocked only when the entry is limited and exactly zero purchases remain; an unlimited
        // entry (buy_limit 0) always passes.
        if (tmpSaleList.buy_limit > 0 && (tmpSaleList.buy_limit - tmpSaleList.buy_num == 0))
        {
            bCanBuy = false;
        }

        if (bCanBuy)
        {
            // 決定音
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 2);

            // ダイアログ表示
            int iAmountMoney = m_MstStone.GetMstStoneStoreData(tmpSaleList.product_id).price;

            // The price is included in the limit test: with Limit 10000, 9000 already spent and a
            // price of 1200, 10200 is over the limit, so eYEAR_WARN_AFTER appears showing 1,000
            // left.
            if (CheckYearLimit(iAmountMoney))
            {
                DialogStart(eDIALOG_TYPE.eSTONE_BUY);
            }
            else
            {
                DialogStart(eDIALOG_TYPE.eYEAR_WARN_AFTER);
            }
        }
        else
        {
            // NG音
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 5);
        }
    }

    /// <summary>
    /// スタークリスタル　ダウンロード AOS
    /// </summary>
    public void CrystalBuyToAOS()
    {
        // Swaps the crystal panel for the AOS panel under the mask; eANIM_WAIT unmasks once the
        // animations end, and m_SceneID lets the back button return to the crystal panel.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        m_CrystalBuy.PlayAnimation(false);
        PlayAnimationAOS(true);
        m_Progress = ePROG.eANIM_WAIT;
        m_SceneID = eSCENE.eAOS;
    }
    /// <summary>
    /// スタークリスタル　ダウンロード ASCT
    /// </summary>
    public void CrystalBuyToASCT()
    {
        // Same swap as CrystalBuyToAOS, for the ASCT panel.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        m_CrystalBuy.PlayAnimation(false);
        PlayAnimationASCT(true);
        m_Progress = ePROG.eANIM_WAIT;
        m_SceneID = eSCENE.eASCT;
    }


    /// <summary>
    /// 体力回復（ドリンク）の使用確認ダイアログ表示
    /// </summary>
    public void GenkiDrinkUseIn()
    {
        // メインメニュー以外からの要求は却下
        if (m_Progress != ePROG.eMAIN)
        {
            // Ignored unless the main stage is active.
            return;
        }

        CAsGetNowPlayerStatusAll tmpPlayerNowStatus = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
        int tmpStarStoneNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();

        // Fills the drink and total stone counts before the stamina panel is shown.
        m_GenkiCheckDrink.text = tmpPlayerNowStatus.drink_num.ToString();
        m_GenkiCheckStone.text = tmpStarStoneNum.ToString();

        // 画面がイン
        m_GenkiCheck.PlayAnimation(true);
    }
    /// <summary>
    /// 体力回復ダイアログ非表示
    /// </summary>
    public void GenkiDrinkUseOut()
    {
        // Runs the close sequence as a coroutine so input can stay masked until the panel has
        // hidden.
        StartCoroutine(GenkiDialogEnd());
    }

    /// <summary>
    /// Plays the close sound, masks input and hides the stamina panel, then waits for
    /// m_GenkiCheck.IsPlayingAnimation() to report true before unmasking. m_GenkiCheck is not part
    /// of IsPlayingAnimation, so it is polled directly here.
    /// </summary>
    private IEnumerator GenkiDialogEnd()
    {
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 6);
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        m_GenkiCheck.PlayAnimation(false);

        while (!m_GenkiCheck.IsPlayingAnimation())
        {
            yield return null;
        }
        CMonoSingleton<CControlMask>.Instance.SetActive(false);
    }


    /// <summary>
    /// 体力回復（ドリンク）の使用
    /// </summary>
    public void GetnkiDrinkUseDrink()
    {
        // One drink or more opens the confirmation, otherwise the shortage notice. The panel is
        // hidden without the coroutine because DialogStart masks input itself.
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 2);

        CAsGetNowPlayerStatusAll tmpPlayerNowStatus = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

        eDIALOG_TYPE iDialogIndex;
        if (tmpPlayerNowStatus.drink_num >= 1)
        {
            iDialogIndex = eDIALOG_TYPE.eGENKI_DRINK_USE;
        }
        else
        {
            iDialogIndex = eDIALOG_TYPE.eGENKI_DRINK_ERROR;
        }

        m_GenkiCheck.PlayAnimation(false);
        DialogStart(iDialogIndex);
    }

    /// <summary>
    /// 体力回復（スタークリスタル）の使用
    /// </summary>
    public void GetnkiDrinkUseStone()
    {
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 2);

        // Needs at least kGENKI_STONE_USE (80) stones across all kinds for the confirmation; below
        // that, the shortage dialog offers the crystal purchase.
        int tmpStoneNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
        eDIALOG_TYPE iDialogIndex;
        if (tmpStoneNum >= kGENKI_STONE_USE)
        {
            iDialogIndex = eDIALOG_TYPE.eGENKI_STONE_USE;
        }
        else
        {
            iDialogIndex = eDIALOG_TYPE.eGENKI_STONE_ERROR;
        }

        m_GenkiCheck.PlayAnimation(false);
        DialogStart(iDialogIndex);
    }

    /// <summary>
    /// 各種アイテム購入選択
    /// </summary>
    /// <param name="a_ItemObj"></param>
    public void ExtraBuySelect(GameObject a_ItemObj)
    {
        // Row index on the current item page, from the name CreateItemMenu gave the row.
        m_iSelectMenu = int.Parse(a_ItemObj.name);

        CAsGetItemStoreList tmpItemStoreList = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
        CAsGetItemBuyList tmpBuyList = tmpItemStoreList.item_buy_list[m_iSelectMenu];

        CMstItemBuy.CMstItemBuyData tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);

        // 購入できる状態かチェック
        bool bCanBuy = true;
        // Blocked when the entry is limited and no purchases remain; a negative remainder also
        // blocks.
        if (tmpBuyList.buy_limit > 0 && (tmpBuyList.buy_limit - tmpBuyList.buy_num <= 0))
        {
            bCanBuy = false;
        }

        if (bCanBuy)
        {
            // 決定音
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 2);

            // Currency ids 1 and 2 are priced against total star stones, and a shortage offers the
            // crystal purchase; other currencies are checked against that item's count.
            if (tmpBuyList.currency_item_id == 1 || tmpBuyList.currency_item_id == 2)
            {
                if (CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum() >= tmpBuyListData.buy_num)
                {
                    DialogStart(eDIALOG_TYPE.eITEM_BUY);
                }
                else
                {
                    DialogStart(eDIALOG_TYPE.eITEM_BUY_ERROR);
                }
            }
            else if (CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemNum(tmpBuyList.currency_item_id) >= tmpBuyListData.buy_num)
            {
                DialogStart(eDIALOG_TYPE.eITEM_BUY);
            }
            else
            {
                DialogStart(eDIALOG_TYPE.eITEM_BUY_ERROR_ITEM);
            }
        }
        else
        {
            // NG音
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 5);
        }
    }

    /// <summary>
    /// ダイアログ任意設定
    /// </summary>
    /// <param name="a_DialogType"></param>
    protected void DialogStart(eDIALOG_TYPE a_DialogType)
    {
        // メインメニュー以外からの要求は却下
        if (m_Progress != ePROG.eMAIN)
        {
            // Requests from any other stage are dropped without a dialog, which is why the stage
            // Funcs set m_Progress to eMAIN just before calling this.
            return;
        }

        // Input is masked until FuncPopup's first step sees the show animation end.
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        // Must be set before the text and style lookups below, which both index by it.
        m_iDialogType = (int)a_DialogType;
        m_PopupWindow.Create(GetDialogText(), GetDialogType());
        m_PopupWindow.PlayViewAnimation(true);
        // From here FuncPopup waits for the answer.
        m_Progress = ePROG.ePOPUP;
    }

    /// <summary>
    /// ダイアログに表示す文字列取得
    /// </summary>
    private string GetDialogText()
    {
        // Builds the popup text by filling the kDIALOG_TEXT entry for m_iDialogType with live
        // values; types without placeholders return the raw string. The item-related cases read
        // page m_iSelectItemBuy, row m_iSelectMenu.
        CAsGetNowPlayerStatusAll tmpPlayerNowStatus = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
        CAsGetMyCharacter tmpCharData = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
        int tmpStoneNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();

        CAsGetItemStoreList tmpItemStore;
        CAsGetItemBuyList tmpBuyList;
        CMstItemBuy.CMstItemBuyData tmpBuyListData;
        GoogleSkuInfo info;
        string strText = kDIALOG_TEXT[m_iDialogType];
        switch ((eDIALOG_TYPE)m_iDialogType)
        {
            case eDIALOG_TYPE.eSTONE_BUY:
                // Title and price come from the billing product data for the selected sale entry,
                // as shown on the crystal row.
                info = m_Billing.GetProductData(CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetStoneSaleListData(m_iSelectMenu).product_id);
                strText = string.Format(strText, CDefine.kSTONE_NAME, info.title, info.price);
                break;
            case eDIALOG_TYPE.eSTONE_BUY_SUCCESS:
                break;
            case eDIALOG_TYPE.eSTONE_BUY_FAILURE:
                break;
            case eDIALOG_TYPE.eGENKI_DRINK_USE:
                strText = string.Format(strText, CDefine.kSTAMINA_ITEM_NAME, kGENKI_ITEM_USE, tmpPlayerNowStatus.drink_num);
                break;
            case eDIALOG_TYPE.eGENKI_STONE_USE:
                strText = string.Format(strText, CDefine.kSTONE_NAME, kGENKI_STONE_USE, tmpStoneNum);
                break;
            case eDIALOG_TYPE.eGENKI_SUCCESS:
                break;
            case eDIALOG_TYPE.eCHARA_SHELF_ADD:
                {
                    // The new size is the current size plus the configured increase: max_closet 20
                    // and an increase of 5 shows "20 → 25".
                    int iIncreaseValue = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value;
                    int iShelfPrice = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value;
                    strText = string.Format(strText, CDefine.kSTONE_NAME, iShelfPrice, tmpCharData.last_name, tmpCharData.first_name, iIncreaseValue, tmpCharData.max_closet, tmpCharData.max_closet + iIncreaseValue, tmpStoneNum);
                }
                break;
            case eDIALOG_TYPE.eCHARA_SHELF_ERROR:
                {
                    int iShelfPrice = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value;
                    strText = string.Format(strText, CDefine.kSTONE_NAME, iShelfPrice);
                }
                break;
            case eDIALOG_TYPE.eCHARA_SHELF_MAX:
                break;
            case eDIALOG_TYPE.eCHARA_SHELF_SUCCESS:
                strText = string.Format(strText, tmpCharData.last_name, tmpCharData.first_name);
                break;
            case eDIALOG_TYPE.eITEM_BUY:
                tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
                tmpBuyList = tmpItemStore.item_buy_list[m_iSelectMenu];
                tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);
                int iNum;
                // The owned count shown matches the currency test in ExtraBuySelect: total star
                // stones for ids 1 and 2, the item count for others.
                if (tmpBuyList.currency_item_id == 1 || tmpBuyList.currency_item_id == 2)
                {
                    iNum = tmpStoneNum;
                }
                else
                {
                    iNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemNum(tmpBuyList.currency_item_id);
                }
                
                strText = string.Format(strText, tmpBuyList.currency_item_name, tmpBuyListData.buy_num, tmpBuyListData.name, iNum);
                // Limited entries get ADD_eITEM_BUY appended; limit 3 with 1 bought reads "3回まで"
                // and "あと2回".
                if (tmpBuyList.buy_limit > 0)
                {
                    strText += string.Format(ADD_eITEM_BUY, tmpBuyList.buy_limit, tmpBuyList.buy_limit - tmpBuyList.buy_num);
                }
                break;
            case eDIALOG_TYPE.eITEM_BUY_SUCCESS:
                tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
                tmpBuyList = tmpItemStore.item_buy_list[m_iSelectMenu];
                tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);
                strText = string.Format(strText, tmpBuyListData.name);
                break;
            case eDIALOG_TYPE.eITEM_BUY_ERROR:
                tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
                tmpBuyList = tmpItemStore.item_buy_list[m_iSelectMenu];
                tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);
                strText = string.Format(strText, tmpBuyListData.name, CDefine.kSTONE_NAME);
                break;
            case eDIALOG_TYPE.eITEM_BUY_ERROR_ITEM:
                tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
                tmpBuyList = tmpItemStore.item_buy_list[m_iSelectMenu];
                tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);
                strText = string.Format(strText, tmpBuyListData.name, tmpBuyList.currency_item_name);
                break;
            case eDIALOG_TYPE.eYEAR_WARN_BEFORE:
                strText = string.Format(strText, CDefine.kSTONE_NAME);
                break;
            case eDIALOG_TYPE.eYEAR_WARN_AFTER:
                // Remaining budget is the bracket Limit minus this month's total, floored at 0 so
                // an overspent month shows 0 yen.
                int iBalance = m_YearCheckParam.GetYearCheckParam(m_iYearSelect).Limit - CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetAmoutThisMonthData().amount;
                if (iBalance < 0)
                {
                    iBalance = 0;
                }
                strText = string.Format(strText, CDefine.kSTONE_NAME, iBalance);
                break;
            case eDIALOG_TYPE.eITEM_BUY_LIMITOVER:
                tmpItemStore = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetItemStoreListData(m_iSelectItemBuy);
                tmpBuyList = tmpItemStore.item_buy_list[m_iSelectMenu];
                tmpBuyListData = m_MstItemBuy.GetMstItemBuyData(tmpBuyList.mst_item_buy_id);
                strText = string.Format(strText, tmpBuyListData.name, tmpBuyList.buy_limit);
                break;
            case eDIALOG_TYPE.eGENKI_DRINK_ERROR:
                strText = string.Format(strText, CDefine.kSTAMINA_ITEM_NAME);
                break;
            case eDIALOG_TYPE.eGENKI_STONE_ERROR:
                strText = string.Format(strText, CDefine.kSTONE_NAME, kGENKI_STONE_USE);
                break;
            case eDIALOG_TYPE.eBILLING_NONE:
                break;
        }

        return strText;
    }

    /// <summary>
    /// ダイアログに表示する種類取得
    /// </summary>
    private CPopup.ePOPUP_TYPE GetDialogType()
    {
        // The default is always replaced by the table entry for m_iDialogType.
        CPopup.ePOPUP_TYPE tmpType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
        tmpType = kDIALOG_TYPE[m_iDialogType];

        return tmpType;
    }

    /// <summary>
    /// 年間購入制限チェック
    /// </summary>
    /// <returns>false : ダメ、true : OK</returns>
    protected bool CheckYearLimit(int a_BuyPrice = 0)
    {
        // Returns true when this month's total plus a_BuyPrice stays within the chosen bracket's
        // Limit, inclusive; a Limit of 0 means no cap. With Limit 5000, total 4000 and price 1000,
        // 5000 passes; with price 1001 it fails.
        if (m_YearCheckParam.GetYearCheckParam(m_iYearSelect).Limit == 0)
        {
            return true;
        }

        // Reads the total last stored in the shop parameters, which FuncCrystalBuy also raises
        // after each successful purchase.
        int iThisMonth = CMonoSingleton<CParamManager>.Instance.m_ShopParam.GetAmoutThisMonthData().amount;
        int iLimit = m_YearCheckParam.GetYearCheckParam(m_iYearSelect).Limit;
        if (iThisMonth + a_BuyPrice <= iLimit)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// アニメーション再生終了待ち
    /// </summary>
    /// <returns>終了したらtrue</returns>
    private bool IsPlayingAnimation()
    {
        // Returns true only when all nine animations — the common menu, the status bar, the back
        // button and the six panels — report true, and stops at the first false. The stages use it
        // as the gate before moving on.
        if (CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false)
        {
            return false;
        }

        if (CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false)
        {
            return false;
        }

        if (m_Main.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (m_CrystalBuy.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (m_ItemBuy.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (m_YearCheck.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (m_AOS.IsPlayingAnimation() == false)
        {
            return false;
        }
        if (m_ASCT.IsPlayingAnimation() == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 表示非表示アニメーションAOS
    /// </summary>
    /// <param name="a_bPlay">trueなら表示アニメーション</param>
    private void PlayAnimationAOS(bool a_bPlay)
    {
        // フラグが変わらないなら何もしない
        if (m_AOS.IsDisp() == a_bPlay)
        {
            // Nothing happens when the panel is already in the requested state, so a hide
            // requested for a panel that is not shown starts no animation.
            return;
        }

        // 先に闇を開けてつっかえないようにWebViewを非表示にする
        CWebView webview = GameObjectExtensions.FindDeep(m_AOS.gameObject, "WebView", true).GetComponent<CWebView>();
        // The WebView is hidden before either animation starts; on showing, it is made visible
        // again through the callback passed to PlayAnimation.
        webview.SetVisible(false);

        if (a_bPlay == true)
        {
            m_AOS.PlayAnimation(a_bPlay, () =>
            {
                webview.SetVisible(a_bPlay);
            });
        }
        else
        {
            m_AOS.PlayAnimation(a_bPlay);
        }
        // Status-bar clicks are off while this panel is shown and on again when it hides.
        CMonoSingleton<CCommonStatus>.Instance.SetClickActive(!a_bPlay);
    }

    /// <summary>
    /// 表示非表示アニメーションASCT
    /// </summary>
    /// <param name="a_bPlay">trueなら表示アニメーション</param>
    private void PlayAnimationASCT(bool a_bPlay)
    {
        // フラグが変わらないなら何もしない
        if (m_ASCT.IsDisp() == a_bPlay)
        {
            // Same pattern as PlayAnimationAOS, applied to the ASCT panel and its WebView.
            return;
        }

        // 先に闇を開けてつっかえないようにWebViewを非表示にする
        CWebView webview = GameObjectExtensions.FindDeep(m_ASCT.gameObject, "WebView", true).GetComponent<CWebView>();
        webview.SetVisible(false);

        if (a_bPlay == true)
        {
            m_ASCT.PlayAnimation(a_bPlay, () =>
            {
                webview.SetVisible(a_bPlay);
            });
        }
        else
        {
            m_ASCT.PlayAnimation(a_bPlay);
        }
        CMonoSingleton<CCommonStatus>.Instance.SetClickActive(!a_bPlay);
    }

    /// <summary>
    /// 表示非表示アニメーションBackButton
    /// </summary>
    /// <param name="a_bPlay">trueなら表示アニメーション</param>
    private void PlayAnimationBackButton(bool a_bPlay)
    {
        // フラグが変わらないなら何もしない
        if (CMonoSingleton<CBackButtonView>.Instance.m_bVisible == a_bPlay)
        {
            // Skips the call when the button's visibility already matches.
            return;
        }

        CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(a_bPlay);
    }
    /// <summary>
    /// Back button handler: on the main panel it requests a return to the back scene through
    /// m_iNextSceneID; on a sub-panel it animates back to the panel below and lets eANIM_WAIT
    /// unmask input.
    /// </summary>
    public void TouchBackButton(CBackButtonView a_Back)
    {
        switch (m_SceneID)
        {
            case eSCENE.eMAIN:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    // The eMAIN stage sees this id on the next Update and starts the hide
                    // animations and scene change.
                    m_iNextSceneID = ((CShopCreateParam)m_CreateParam).m_iBackSceneID;
                    break;
                }
            case eSCENE.eCRYSTAL_BUY:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_Main.PlayAnimation(true);
                    m_CrystalBuy.PlayAnimation(false);

                    // Hidden on return only for back scene 10, mirroring the sub-panels that show
                    // it only then.
                    if (((CShopCreateParam)m_CreateParam).m_iBackSceneID == 10)
                    {
                        PlayAnimationBackButton(false);
                    }

                    m_Progress = ePROG.eANIM_WAIT;
                    m_SceneID = eSCENE.eMAIN;
                    break;
                }

            case eSCENE.eITEM_BUY:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_Main.PlayAnimation(true);
                    // The item title was hidden when the item page opened; it returns together
                    // with the main panel.
                    m_ItemMenuTitle.SetActive(true);
                    m_ItemBuy.PlayAnimation(false);
                    
                    if (((CShopCreateParam)m_CreateParam).m_iBackSceneID == 10)
                    {
                        PlayAnimationBackButton(false);
                    }

                    m_Progress = ePROG.eANIM_WAIT;
                    m_SceneID = eSCENE.eMAIN;
                    break;
                }

            // From AOS or ASCT, back returns to the crystal panel instead of the main one.
            case eSCENE.eAOS:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_CrystalBuy.PlayAnimation(true);
                    PlayAnimationAOS(false);
                    m_Progress = ePROG.eANIM_WAIT;
                    m_SceneID = eSCENE.eCRYSTAL_BUY;
                    break;
                }
            case eSCENE.eASCT:
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_CrystalBuy.PlayAnimation(true);
                    PlayAnimationASCT(false);
                    m_Progress = ePROG.eANIM_WAIT;
                    m_SceneID = eSCENE.eCRYSTAL_BUY;
                    break;
                }
        }
    }

    public void ChangeScene(CCommonMenu a_menu)
    {
        // トップページに遷移する時のみシーン内遷移
        if (m_SceneID == eSCENE.eMAIN && a_menu.m_SceneID == 10)
        {
            // The menu request for scene 10 is ignored while the main panel is in front; from a
            // sub-panel it is passed on like any other target.
            return;
        }

        // コントロールマスクをonに
        CMonoSingleton<CControlMask>.Instance.SetActive(true);

        // Status-bar clicks are turned back on, undoing any disable left by an open AOS or ASCT
        // panel.
        CMonoSingleton<CCommonStatus>.Instance.SetClickActive(true);
        m_iNextSceneID = a_menu.m_SceneID;
    }

    public void ChangeStatusScene(CCommonStatus a_status)
    {
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
       
        // No stage check here; the eMAIN stage acts on it only while the state machine is in
        // eMAIN.
        m_iNextSceneID = a_status.m_SceneID;

        Debug.Log("Change Scene:" + a_status.m_SceneID);
    }

}
