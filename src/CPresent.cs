/*
 * Runs the present-box scene as a per-frame state machine: Update calls the handler that
 * m_ExecTable maps to m_iMainProg, and each handler walks its own steps through m_iSubProgress,
 * which Update sets back to 0 whenever the main state changes. Startup fetches the present list,
 * waits for the idol action and character table, loads the thumbnail atlases and textures, builds
 * one list row per present, loads the 3D idol, plays the intro animation and settles in the idle
 * MAIN state. PressItemButton records the chosen presents in m_SaveData, hands their IDs to
 * CPresentNetwork and switches to a single-receive, give-to-idol or bulk-receive flow. When the
 * idol's closet would overflow, those flows offer closet expansions paid with star stones, or a
 * jump to the shop. Every prompt goes through PopupWindowUpdate, driven by m_PopupText and
 * m_ePopupType. Handlers that read network results return early while a request is still pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* ----------------------------------------------------------------------------- *
 *  @brief  シーンでの構成物の初期化やシーンで動かす動作をまとめたメインクラス
 * ----------------------------------------------------------------------------- */
public class CPresent : CSceneBase {
    /// <summary>
    /// One list row: the present record and the row GameObject instantiated for it. The row
    /// object's name is the present's data index, which PressItemButton parses back.
    /// </summary>
    private class CPresentItem {
        public CAsGetPresentBox m_PresentParam;
        public GameObject m_ItemObj;
    }
    /// <summary>
    /// Carries the selection from PressItemButton into the receive handlers. It holds the closet
    /// size captured before the action, shown as the "before" number in expansion messages, and the
    /// first status code of a failed bulk receive.
    /// </summary>
    private class CSaveData {
        public int m_iBefClosetfNum;
        public List<CAsGetPresentBox> m_SelectPresentParam = new List<CAsGetPresentBox>();
        public int m_iStatusCode;

        /// <summary>
        /// Returns the summed num of the selected entries that are costumes or accessories, not the
        /// number of such entries. For example, costume entries with num 1 and num 3 plus one item
        /// entry give 4. Material wear is excluded because isCostumeOrAcc rejects it. The result is
        /// 0 for a null or empty list.
        /// </summary>
        public int GetReciveCosAccDataCnt( CPresent a_PresentClass )
        {
            int l_Cnt = 0;
            if ( m_SelectPresentParam != null )
            {
                foreach (CAsGetPresentBox temp in m_SelectPresentParam)
                {
                    if (a_PresentClass.isCostumeOrAcc(temp))
                    {
                        l_Cnt += temp.num;
                    }
                }
            }

            return l_Cnt;
        }
    }
	/** ロード用の列挙子 */
	private enum eLOAD_TYPE {
        eCHARA = 0,
		eMAX ,								//!< 最大数
	}

    /** 進行管理用の列挙子 */
    private enum eMAIN_PROG {
        /// <summary>
        /// The first value is 0, so m_iMainProg starting at 0 begins the scene with the network
        /// fetch. Each value is also a key in m_ExecTable, and ePROG_MAX has no handler registered.
        /// </summary>
        ePROG_NET_START,
		ePROG_START ,						//!< スタート
		ePROG_SCENE_ANIM_IN ,				//!< シーンアニメーション
		ePROG_MAIN ,						//!< アクション選択
        ePROG_RECEIVE,                      //!< プレゼント受け取り
        ePROG_PRESENT_START_CHECK,
        ePROG_PRESENT_CLOSET_CHECK,
        ePROG_PRESENT_END,
        ePROG_ALL_RECEIVE,
        ePROG_CHANGE_SCENE,
        ePROG_IDOL_ACTION,
        ePROG_ALL_RECEIVE_END,
        ePROG_MAX,
	}
    /** サムネイルロードの進行 */
    private enum ePROG_LOAD {
        /// <summary>
        /// Steps of LoadThumnail in the order it takes them: all atlases are loaded one at a time,
        /// then all standalone textures, then the list is built.
        /// </summary>
        eSTART,
        eLOAD_SET,
        eLOAD,
        eLOAD_TEX_SET,
        eLOAD_TEX,
        eSETTING,
        eMAX,
    }
    /** プッシュされたボタンの種類 */
    private enum ePUSH_BUTTON_TYPE {
		ePUSH_BUTTON_NONE = 0 ,				//!< なし
		ePUSH_BUTTON_ALL ,					//!< 一括受取 or プレゼント
		ePUSH_BUTTON_SORT ,					//!< ソート
    }
    /// <summary>
    /// The values line up with m_FilterList, so the index from m_ButtonList.GetSelectIdx can be
    /// cast straight to this enum; reordering one without the other changes which filter a button
    /// applies.
    /// </summary>
    public enum eSORT_FILTER
    {
        eALL,
        eCOS_ACC,
        eMATERIAL,
        eITEM,
        eMAX,
    }
    /// <summary>
    /// Signature of the per-state handlers stored in m_ExecTable; each one is run once per Update
    /// while its state is current.
    /// </summary>
    private delegate void ExecProc();
    
       
	//-----<プロジェクトに任せる相互参照用変数>--------------------------

	//-----<スクリプトから設定される相互参照用変数>----------------------
    public CPopup m_PopupWindow = null;
    public CWindowBase m_Window = null;
	public GameObject m_OriginalItem = null;	//!< オリジナルのオブジェクト
    public UILabel m_PresentNumLavel = null;    //!< プレゼント所持数
    public UIGrid m_ScrollGrid = null;
    public UIScrollView m_ScrollView = null;
	public GameObject m_NoList = null ;			//!< リストナシ
	public UILabel m_SortLabel = null ;			//!< ソートラベル
    public GameObject m_MainCamera = null;
    public CPresentIdolAction m_IdolAction = null;
    public GameObject m_CharacterNode = null;
    public CButtonList m_ButtonList = null;
    public CCharacterPreviewAll m_CharaPreviewAll = null;
    public GameObject m_TempTree = null;
    //-----<プロジェクトに任せる非参照用変数>--------------------------

	//-----<自分で使う用変数>--------------------------------------------
    private int m_iMainProg = 0;                //!< メインの進行状態
    private int m_iWindowProg = 0;              //!< 汎用ウィンドウの進行
    private int m_iLoadProg = 0;                //!< ロードの進行
    private int m_iSubProgress = 0;             //!< サブ進行
    private int m_iSceneID = -1;                //!< シーンID
    /// <summary>
    /// Resource load handles in request order: every atlas handle first, then every texture handle.
    /// Texture k therefore sits at index m_ThumAtlasNum.Count + k, and ReleaseThumnail unloads the
    /// whole list.
    /// </summary>
    private List<int> m_iThumLoadID = new List<int>();    //!< ロードID
    /// <summary>
    /// Position inside the atlas list or the texture list currently being loaded; it goes back to 0
    /// before the texture pass starts.
    /// </summary>
    private int m_iThumLoadOffset = 0;          //サムネイルの読み込みオフセット
    /// <summary>
    /// m_ThumAtlas and m_ThumAtlasNum are parallel: entry j of the atlas list was loaded for
    /// resource ID j of the ID list. m_ThumTexture and m_ThumTextureNum pair up the same way, and
    /// SetThumbnail relies on that pairing to find a present's image.
    /// </summary>
    private List<UIAtlas> m_ThumAtlas = new List<UIAtlas>();     //!< サムネイルアトラス
    private List<int> m_ThumAtlasNum = new List<int>();          //!< サムネイルアトラス数
    private List<Texture> m_ThumTexture = new List<Texture>();    //!< サムネイルテクスチャ
    private List<int> m_ThumTextureNum = new List<int>();        //!< サムネイルテクスチャ数
    /// <summary>
    /// Rebuilt from the current present data by PresentDataCreate. Entry i matches present data
    /// index i only straight after a rebuild; MenuSort reparents the rows but keeps this order.
    /// </summary>
    private List<CPresentItem> m_PresentItem = new List<CPresentItem>();   //!< アイテム
	/// <summary>
	/// Actor index returned by CActorManager.Attach for the idol, or -1 when nothing is attached.
	/// Release detaches it and sets it back to -1.
	/// </summary>
	private int[] m_iLoadIdx = new int[(int)eLOAD_TYPE.eMAX] ;			//!< キャラクターのアタッチインデックス
	/// <summary>
	/// Text for the next popup. PopupWindowUpdate shows nothing and reports completion at once when
	/// this is empty, which the receive flows use to skip a popup.
	/// </summary>
	private string m_PopupText = string.Empty;		//!< 汎用ウィンドウの表示文字列
    private CPopup.ePOPUP_TYPE m_ePopupType;        //!< ポップアップウィンドウの
    CPresentNetwork m_PresentNetwork;           //!< プレゼント用ネットワークコンポーネント
    /// <summary>
    /// Allocated once and reused; PressItemButton clears its selection list at the start of every
    /// press.
    /// </summary>
    CSaveData m_SaveData = new CSaveData(); //!< セーブデータ
	private string m_sIdolName = string.Empty ;			//!< アイドル名称
    /// <summary>
    /// Maps each eMAIN_PROG value to its handler. Update indexes it directly, so m_iMainProg must
    /// always hold a registered key or the Dictionary indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, ExecProc> m_ExecTable = new Dictionary<int, ExecProc>();   //!< 進行ごとの処理
    //!< おためしするかどうかデバッグ用
    bool DEBUG_isTry = false;
    /// <summary>
    /// Labels added to the filter button list in this order, so label i corresponds to eSORT_FILTER
    /// value i.
    /// </summary>
    private static string[] m_FilterList = 
    {
        "全部",
        "コス＆アクセ",
        "素材",
        "アイテム",
    };
    //---------------------------------------------------------------

	//-----<データテーブル>----------------------------------------------

	//-----<ローカル定数宣言>--------------------------------------------
    private const int STATUS_CODE_PRESENT_CLOSET_OVER = 33004;     //!< 贈呈先の衣装棚の容量オーバー
    private const int STATUS_CODE_PRESENT_DONE = 33005;            //!< 成功扱い
    private const int STATUS_CODE_WEAR_OVER_CLOSET = 33007;        //!< コスアクの容量オーバー
    private const int STATUS_CODE_PRESENT_BOX_OVER = 33008;        //!< マイボックスオーバー
    private const int STATUS_CODE_ITEM_OVER = 33009;               //!< 容量オーバー
    private const int STATUS_CODE_ITEM_BOX_OVER = 33010;           //!< マイボックスオーバー
    private const int STATUS_CODE_UNEXPECTED = 33011;              //!< 予期せぬエラー
    private const int REWARD_TYPE_WEAR = 1;                        //!< 報酬タイプ 衣装
    private const int REWARD_TYPE_WEAR_ACCESSORY = 2;              //!< 報酬タイプ アクセ
    private const int WEAR_PART_MATERIAL = 1;                      //!< 素材扱いの部位

    /* ------------------------------------------------------------------------- *
      *  @brief  初期化
      * ------------------------------------------------------------------------- */
    void Start() {
        // Resets progress state before the first Update, and m_iSceneID -1 means no scene change
        // is requested.
        m_iMainProg = 0;
        m_iSceneID = -1;
        m_iWindowProg = 0;
		m_iLoadProg = (int)ePROG_LOAD.eSTART ;
		for( int i=0; i<(int)eLOAD_TYPE.eMAX; ++i )
		{
			m_iLoadIdx[i] = -1 ;
		}
        // CPresentNetwork must sit on the same GameObject; every handler that talks to the server
        // goes through this reference.
        m_PresentNetwork = GetComponent<CPresentNetwork>();
		//共通ステータス
        CCommonStatus.Instance.SetUseAllStatusView( true );
		//操作無効
        CControlMask.Instance.SetActive( true );
		//追加着用物をクリア
        CParamManager.Instance.m_LocalParam.GetSaveAddWear().Clear();
        // Fills the filter buttons before the first frame, so MenuSort, called from
        // PresentDataCreate during loading, has a valid selected index to read.
        SetupList();

        // The table must be filled here because Update runs its first lookup on the frame after
        // Start. A new eMAIN_PROG state needs its own entry here.
        m_ExecTable[(int)eMAIN_PROG.ePROG_NET_START] = new ExecProc(NetworkSceneStartExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_START] = new ExecProc(StartExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_SCENE_ANIM_IN] = new ExecProc(SceneAnimInExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_MAIN] = new ExecProc(MainExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_RECEIVE] = new ExecProc(ReciveExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_CHANGE_SCENE] = new ExecProc(ChangeSceneExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_PRESENT_START_CHECK] = new ExecProc(PresentStartCheckExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_PRESENT_CLOSET_CHECK] = new ExecProc(PresentClosetCheckExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_PRESENT_END] = new ExecProc(PresentEndExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_ALL_RECEIVE] = new ExecProc(AllReciveExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_IDOL_ACTION] = new ExecProc(IdolActionExec);
        m_ExecTable[(int)eMAIN_PROG.ePROG_ALL_RECEIVE_END] = new ExecProc(AllReciveEndExec);
    }
      /* ------------------------------------------------------------------------- *
      *  @brief  アイドルのアクション処理
       * ------------------------------------------------------------------------- */
    private void IdolActionExec()
    {
        // Runs after a give or bulk receive. It plays the idol's get event only when the local
        // added-wear list has entries, then on the next frame clears that list, releases the
        // control mask and returns to MAIN.
        switch (m_iSubProgress)
        {
            case 0:
                //操作無効
                CControlMask.Instance.SetActive(true);
                //アイテム受け取り
                if (CParamManager.Instance.m_LocalParam.GetSaveAddWear().Count <= 0)
                {
                    m_iSubProgress = m_iSubProgress + 1;
                }
                //アイテムゲット演出
                else
                {
                    m_IdolAction.StartCharaEvent();
                    m_iSubProgress = m_iSubProgress + 1;
                }
                break;

            // This step runs on the Update call after step 0; nothing here waits for the event
            // started in step 0 to finish.
            case 1:
                //追加着用物をクリア
                CParamManager.Instance.m_LocalParam.GetSaveAddWear().Clear();
                CControlMask.Instance.SetActive(false);
                m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                break;
        }
    }
    /* ------------------------------------------------------------------------- *
      *  @brief  プレゼント贈呈完了時の処理
       * ------------------------------------------------------------------------- */
    private void PresentEndExec()
    {
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        switch (m_iSubProgress)
        {
            // m_PopupText is left as the caller set it. PresentStartCheckExec and
            // PresentClosetCheckExec set it to empty before switching here, so PopupWindowUpdate
            // in the next step returns true on its first call and no popup appears.
            case 0:
                
                //プレゼント受け取り完了
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                
                m_iSubProgress = m_iSubProgress + 1;

                break;
            // After the popup, or at once with empty text, it refetches the present list in a
            // coroutine and moves on to the idol action.
            case 1:
                if (PopupWindowUpdate())
                {
                    //プレゼントを受け取った状態に再作成
                    PresentDataReload();
                    m_iMainProg = (int)eMAIN_PROG.ePROG_IDOL_ACTION;
                }
                break;
        }
    }
    /* ------------------------------------------------------------------------- *
      *  @brief  一括受け取り完了時の処理
      * ------------------------------------------------------------------------- */
    private void AllReciveEndExec()
    {
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        switch (m_iSubProgress)
        {
            case 0:
                // Rebuilds the filtered list the same way PressItemButton built the selection,
                // using the same filter index, but from the present data as it is now. Comparing
                // the two counts picks the message: 5 selected and 2 still matching gives the
                // success text for that filter, while 5 and 5 gives the "not enough space" text.
                int l_iButtonNo = m_ButtonList.GetSelectIdx();
                List<CAsGetPresentBox> l_CheckPresentData = new List<CAsGetPresentBox>();
                for (int i = 0; i < CParamManager.Instance.m_PresentParam.GetPresentMax(); ++i)
                {
                    CAsGetPresentBox temp = CParamManager.Instance.m_PresentParam.GetPresentData(i);
                    //フィルターに引っかかるデータはやめる
                    switch ((eSORT_FILTER)l_iButtonNo)
                    {
                        case eSORT_FILTER.eALL:
                            //無ければ通る
                            l_CheckPresentData.Add(temp);
                            break;
                        case eSORT_FILTER.eCOS_ACC:
                            if ( isCostumeOrAcc( temp ) )
                            {
                                l_CheckPresentData.Add(temp);
                            }
                            break;
                        case eSORT_FILTER.eITEM:
                            if ( isItem( temp ) )
                            {
                                l_CheckPresentData.Add(temp);
                            }
                            break;
                        case eSORT_FILTER.eMATERIAL:
                            if (isMaterial(temp))
                            {
                                l_CheckPresentData.Add(temp);
                            }
                            break;
                    }
                }
                // The entry counts differ when at least one of the selected presents was received.
                if (m_SaveData.m_SelectPresentParam.Count != l_CheckPresentData.Count)
                {
                    // Only the four eSORT_FILTER values set text. Any other index leaves
                    // m_PopupText as it was.
                    switch ((eSORT_FILTER)l_iButtonNo)
                    {
                        case eSORT_FILTER.eALL:
                            m_PopupText = "受け取りＢＯＸ内の衣装やアイテムを\n一括で受け取りました。";
                            break;
                        case eSORT_FILTER.eCOS_ACC:
                            m_PopupText = "受け取りＢＯＸ内の衣装とアクセを\n一括で受け取りました。";
                            break;
                        case eSORT_FILTER.eITEM:
                            m_PopupText = "受け取りＢＯＸ内のアイテムを\n一括で受け取りました。";
                            break;
                        case eSORT_FILTER.eMATERIAL:
                            m_PopupText = "受け取りＢＯＸ内の素材を\n一括で受け取りました。";
                            break;
                    }
                }
                else
                {
                    m_PopupText = "衣装棚やマイボックスに\n空きが不足していた為、\nアイテムや衣装・アクセを\n受け取ることができませんでした。\n";
                }
                //プレゼント受け取り完了
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;


                m_iSubProgress = m_iSubProgress + 1;

                break;
            // Waits for the player to close the result popup before reloading, so the list under
            // the popup does not change while it is shown.
            case 1:
                if (PopupWindowUpdate())
                {

                    //プレゼントを受け取った状態に再作成
                    m_iSubProgress = m_iSubProgress + 1;
                }
                break;
            // Starts a fresh fetch of the present list and rebuilds the rows when it arrives, then
            // goes to the idol action step.
            case 2:
                PresentDataReload();
                m_iMainProg = (int)eMAIN_PROG.ePROG_IDOL_ACTION;
                break;
        }
    }
    /// <summary>
    /// Single-expansion flow. It asks to spend the configured stone cost, or offers the shop when
    /// stones are short. It then requests one expansion step, reports the new closet size, requests
    /// a receive of the current selection, and ends in PRESENT_END. Declining leads to steps 99 and
    /// 100, which show the "could not receive" message and return to MAIN.
    /// </summary>
    private void PresentClosetCheckExec()
    {
        // Returning here while a request is in flight means the status codes read in later steps
        // belong to the request that step just sent.
        if (m_PresentNetwork.isRequest())
        {
            return;
        }

        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        // Stone count and per-expansion cost are read again every frame, so a purchase made
        // elsewhere changes the branch taken in step 1.
        int l_iMyStarStone = CParamManager.Instance.m_PlayerParam.GetAllStarStoneNum();
        int l_iClosetStarStone = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value;

        switch (m_iSubProgress)
        {
            case 0:
                {
                    // With 10 stones and a cost of 30, l_iAfter is -20 and the shortage message
                    // shows 20. A closet of 50 with a CHARACTER_LACK_UP_NUM of 10 is shown as
                    // growing to 60.
                    int l_iAfter = l_iMyStarStone - l_iClosetStarStone;
                    int l_iClosetUp = pOwnChara.max_closet + CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value;
                    if (l_iMyStarStone >= l_iClosetStarStone)
                    {
                        m_PopupText = m_sIdolName + "の衣装棚の拡張に\nスタークリスタル" + l_iClosetStarStone + "個使用します。\n\n所持スタークリスタル" + l_iMyStarStone + "個→" + l_iAfter + "個\n" + m_sIdolName + "の衣装棚" + pOwnChara.max_closet + "個→" + l_iClosetUp + "個";
                    }
                    else
                    {
                        int l_iCrystalPoint = Mathf.Abs(l_iAfter);
                        m_PopupText = m_sIdolName + "の衣装棚拡張のための\nスタークリスタルが" + l_iCrystalPoint + "個足りません。\nスタークリスタルを購入しますか？";
                    }
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                }
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 1:
                // The OK button means "expand" when stones are enough and "go to shop" when they
                // are not. NO goes to 99 in both cases.
                if (PopupWindowUpdate())
                {
                    //クリスタル足りてる
                    if (l_iMyStarStone >= l_iClosetStarStone)
                    {
                        if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                        {
                            m_iSubProgress = m_iSubProgress + 1;
                        }
                        else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                        {
                            m_iSubProgress = 99;
                        }
                    }
                    //クリスタル足りない
                    else
                    {
                        if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                        {
                            //クリスタル課金画面
                            m_iSceneID = (int)EScene.Shop;
                            m_iMainProg = (int)eMAIN_PROG.ePROG_CHANGE_SCENE;
                        }
                        else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                        {
                            m_iSubProgress = 99;
                        }
                    }
                }
                break;
            case 2:
                // Requests exactly one expansion step for the selected idol; the guard at the top
                // holds step 3 until the request finishes.
                m_PresentNetwork.SetExpandClosetArg(pOwnChara.usr_character_id, 1);
                m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET);
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 3:
                // An empty status-code list counts as success. The message pairs the size captured
                // in PressItemButton with the current max_closet of the selected idol.
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    m_PopupText = m_sIdolName + "の衣装棚を拡張しました。\n" + m_SaveData.m_iBefClosetfNum + "個→" + pOwnChara.max_closet + "個";

                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                    m_iSubProgress = m_iSubProgress + 1;
                }
                else
                {
                    
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 4:
                if (PopupWindowUpdate())
                {
                    // The plain receive request is sent with the present IDs that PressItemButton
                    // passed to SetCheckPresentBoxArg.
                    m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE);
                    m_iSubProgress = m_iSubProgress + 1;
                }

                break;
            case 5:
                // Empty text makes PRESENT_END skip its popup. Any error code returns to MAIN
                // without rebuilding the list.
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    m_PopupText = string.Empty;
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                    m_iMainProg = (int)eMAIN_PROG.ePROG_PRESENT_END;
                }
                else
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 99:
                
                // Steps 99 and 100 are the decline path: show an OK popup, then return to MAIN.
                m_PopupText = m_sIdolName + "の衣装棚の空きがないため\n受け取れませんでした。";
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 100:
                if (PopupWindowUpdate())
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }

                break;
        }
        
        return;
    }
    /// <summary>
    /// Give-one-present flow. After a confirmation popup it sends RECEIVE_EXT and branches on the
    /// first status code. Success goes to PRESENT_END; the done code returns to MAIN; the
    /// closet-over code enters the expansion dialogs at steps 20, 30 and 40; other codes are
    /// logged. A confirmed expansion returns to step 2 to send the receive again.
    /// </summary>
    private void PresentStartCheckExec()
    {
        // Same guard as in the other flows: no step runs while a network request is pending, so
        // step 3 reads the finished RECEIVE_EXT result.
        if (m_PresentNetwork.isRequest())
        {
            return;
        }
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        int l_iMyStarStone = CParamManager.Instance.m_PlayerParam.GetAllStarStoneNum();
        int l_iClosetStarStone = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value;
        switch (m_iSubProgress)
        {
            case 0:
                // Uses only the first selected present. PressItemButton switches to this state
                // only when the selection is not empty, so index 0 exists.
                m_PopupText = m_SaveData.m_SelectPresentParam[0].name + "を\n" + m_sIdolName + "にプレゼントします。\nよろしいですか？\n";
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 1:
                if (PopupWindowUpdate())
                {
                    //正常受取
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSubProgress = m_iSubProgress + 1;
                    }
                    //キャンセル
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                    }
                }
                break;
            case 2:
                m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_EXT);
                m_iSubProgress = m_iSubProgress + 1;

                break;
            case 3:
                // Only the first status code decides the branch; any later codes in the list are
                // ignored.
                List<int> l_StatusCodes = m_PresentNetwork.GetStatusCodes();
                if (l_StatusCodes.Count == 0)
                {
                    m_PopupText = string.Empty;
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                    m_iMainProg = (int)eMAIN_PROG.ePROG_PRESENT_END;
                }
                //成功扱い
                else if(l_StatusCodes[0] == STATUS_CODE_PRESENT_DONE)
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                //受け取った先のコスとアクセの容量オーバー
                else if (l_StatusCodes[0] == STATUS_CODE_PRESENT_CLOSET_OVER)
                {
                    // Checks whether the idol's current costumes plus the selected costumes and
                    // accessories stay within CHARACTER_LACK_UP_LIMIT. If not, the closet cannot
                    // grow enough and the OK-only popup at step 10 explains that.
                    if (ClosetUpLimitReciveCheck())
                    {
                        string l_ErrorMsg = m_PresentNetwork.GetErrorMessage()[0];
                        // The popup text comes from the server's first error message, passed
                        // through CNetworkErrorManager.ReplaceErrorText with the status code.
                        m_PopupText = CNetworkErrorManager.Instance.ReplaceErrorText(l_ErrorMsg, l_StatusCodes[0]);
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;

                        m_iSubProgress = 20;
                    }
                    else
                    {
                        m_PopupText = m_sIdolName + "の衣装棚の空きが\n不足している為、衣装・アクセを\n受け取ることができませんでした。\n\nまた、" + m_sIdolName + "の衣装棚を\n上限まで拡張しても衣装・アクセを\n受け取ることができません。";
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                        // Step 10 is the shared end: wait for the OK popup to close, then return
                        // to MAIN.
                        m_iSubProgress = 10;
                    }
                }
                else
                {
                    Debug.LogError("[PresentStartCheckExec] StatusCode:" + l_StatusCodes[0]);
                    CControlMask.Instance.SetActive(false);
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 10:
                if (PopupWindowUpdate())
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;

            case 20:
                //衣装棚拡張をしますか？ はい
                if (PopupWindowUpdate())
                {
                    //そのまま拡張する処理へ
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        // Number of expansion steps needed to fit the selection; see
                        // GetClosetUpReciveNum for how it is counted.
                        int l_ClosetUpNum = GetClosetUpReciveNum();
                        int l_ClosetUpStarShortageNum = GetClosetUpStarShortageNum(l_ClosetUpNum);
                        // New size after all needed steps. A closet of 50, a step of 10 and 3
                        // steps gives 80.
                        int l_ClosetUpAfter = pOwnChara.max_closet + CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value * l_ClosetUpNum;
                        // Stones left after paying for every step. With 100 stones, a cost of 30
                        // and 3 steps, 10 remain.
                        int l_StorStoneAfeter = l_iMyStarStone - (l_iClosetStarStone * l_ClosetUpNum);
                        //クリスタル所持してる場合
                        if (ClosetUpStarCheck(l_ClosetUpNum))
                        {
                            m_PopupText = m_sIdolName + "の衣装棚を" + l_ClosetUpNum + "回拡張する事で\nプレゼントを受け取ることが\nできるようになります。\n" +
                                m_sIdolName + "の衣装棚を拡張しますか？\n\n" +
                                "所持スタークリスタル" + l_iMyStarStone + "個→" + l_StorStoneAfeter + "個\n" +
                                m_sIdolName + "の衣装棚" + pOwnChara.max_closet + "個→" + l_ClosetUpAfter + "個";
                            // Step 40 asks for final confirmation and sends the expansion. Step
                            // 30, set in the other branch, offers the shop because the stones do
                            // not cover every step.
                            m_iSubProgress = 40;
                        }
                        //所持してない場合
                        else
                        {
                            m_PopupText = "スタークリスタル購入\n\n" + m_sIdolName + "の衣装棚を" + l_ClosetUpNum + "回拡張する事で\nプレゼントを受け取ることが\nできるようになりますが\n" +
                                m_sIdolName + "の衣装棚拡張のための\nスタークリスタルが" + l_ClosetUpStarShortageNum + "個足りません。\nスタークリスタルを購入しますか？";
                            m_iSubProgress = 30;
                        }
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;

                    }
                    //影響範囲が無いため拒否で終了
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_PopupText = m_sIdolName + "の衣装棚の空きがないため\n受け取れませんでした。";
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                        m_iSubProgress = 10;
                    }

                }
                break;
            case 30:
                if (PopupWindowUpdate())
                {
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        // Switching to CHANGE_SCENE leaves this scene; ChangeSceneExec builds the
                        // shop parameters with this scene as the return target.
                        m_iSceneID = (int)EScene.Shop;
                        m_iMainProg = (int)eMAIN_PROG.ePROG_CHANGE_SCENE;
                       
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_PopupText = m_sIdolName + "の衣装棚の空きがないため\n受け取れませんでした。";
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                        m_iSubProgress = 10;
                    }

                }
                break;
            //衣装棚拡張
            case 40:
                if (PopupWindowUpdate())
                {
                    //衣装棚拡張をしますか？ はい
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        // The count is worked out again from current data rather than kept from
                        // step 20, because locals do not persist between Update calls.
                        int l_ClosetUpNum = GetClosetUpReciveNum();

                        m_PresentNetwork.SetExpandClosetArg(pOwnChara.usr_character_id, l_ClosetUpNum);
                        m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET);
                        m_iSubProgress = m_iSubProgress + 1;
                    }
                    //影響範囲が無いため拒否で終了
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_PopupText = m_sIdolName + "の衣装棚の空きがないため\n受け取れませんでした。";
                        m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                        m_iSubProgress = 10;
                    }

                }
                break;
            case 41:
                // Shows the closet size captured before the action next to the current max_closet.
                m_PopupText = m_sIdolName + "の衣装棚を拡張しました。\n" + m_SaveData.m_iBefClosetfNum + "個→" + pOwnChara.max_closet + "個";
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 42:
                //ポップアップ部分
                if (PopupWindowUpdate())
                {
                    // Going back to step 2 sends RECEIVE_EXT again for the same selection, now
                    // that the closet is larger.
                    m_iSubProgress = 2;
                }
                break;
        }
    }
    /* ------------------------------------------------------------------------- *
      *  @brief  一括受け取り処理
       * ------------------------------------------------------------------------- */
    private void AllReciveExec()
    {
        // Bulk-receive flow. After confirming, it sends RECEIVE_EXT for every selected present. A
        // failure code decides whether to offer closet expansion. If the selection fits within the
        // closet limit, it offers the needed steps at 10 or the shop at 20. If not, it offers the
        // remaining possible steps at 30 or the shop at 40. After expanding it retries or sends a
        // plain receive, ending in ALL_RECEIVE_END or MAIN.
        if (m_PresentNetwork.isRequest())
        {
            return;
        }
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        // Recomputed inside each step that needs it, since a local does not survive to the next
        // frame.
        int l_iClosetUpNum = 0;
        int l_iMyStarStone = CParamManager.Instance.m_PlayerParam.GetAllStarStoneNum();
        int l_iClosetStarStone = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value;
        switch (m_iSubProgress)
        {
            case 0:
                // The prompt wording follows the filter the selection was built with; only the
                // four eSORT_FILTER values set text.
                int l_iButtonNo = m_ButtonList.GetSelectIdx();
                switch ((eSORT_FILTER)l_iButtonNo)
                {
                    case eSORT_FILTER.eALL:
                        m_PopupText = "受け取りＢＯＸ内の衣装やアイテムを\nすべて一括で受け取ります。\nよろしいですか？\n";
                        break;
                    case eSORT_FILTER.eCOS_ACC:
                        m_PopupText = "受け取りＢＯＸ内の衣装とアクセを\n一括で受け取ります。\nよろしいですか？\n";
                        break;
                    case eSORT_FILTER.eITEM:
                        m_PopupText = "受け取りＢＯＸ内のアイテムを\n一括で受け取ります。\nよろしいですか？";
                        break;
                    case eSORT_FILTER.eMATERIAL:
                        m_PopupText = "受け取りＢＯＸ内の素材を\n一括で受け取ります。\nよろしいですか？";
                        break;
                }
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                m_iSubProgress = m_iSubProgress + 1;
                break;

            //プレゼント取得警告
            case 1:
                if (PopupWindowUpdate())
                {
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSubProgress = m_iSubProgress + 1;
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                    }

                }
                break;
            //プレゼント取得API
            case 2:
                // Sends the IDs that PressItemButton gave to SetCheckPresentBoxArg. Steps 14 and
                // 34 lead back to a receive after expanding.
                m_PresentNetwork.Request(  (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_EXT );
                m_iSubProgress = m_iSubProgress + 1;

                break;
            //結果チェック
            case 3:
                List<int> l_StatusCodes = m_PresentNetwork.GetStatusCodes();
                if (l_StatusCodes.Count == 0)
                {
                    // On success the list refetch starts before switching; AllReciveEndExec
                    // compares counts on the next frame.
                    PresentDataReload();
                    m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                }
                else
                {
                    // Keeps the first code for step 4. Step 4 runs on a later frame, by which time
                    // another source, CNetworkErrorManager, may hold the player's answer.
                    m_SaveData.m_iStatusCode = l_StatusCodes[0];
                    m_iSubProgress++;
                    
                }
                break;
            //Stattsコード見て処理振り分け
            case 4:
                // For the two capacity codes the step waits on CNetworkErrorManager's popup
                // result: OK goes on to the expansion check, NO rebuilds the rows and ends. Any
                // other result keeps this step running each frame. The box-over codes rebuild and
                // end without asking.
                switch (m_SaveData.m_iStatusCode)
                {
                    //コスアク受け取れないけど、アイテムは受け取れたいつも通りの完了状態
                    case STATUS_CODE_WEAR_OVER_CLOSET:
                        {
                            if (CNetworkErrorManager.Instance.GetPopupResult() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                            {
                                m_iSubProgress++;
                            }
                            else if (CNetworkErrorManager.Instance.GetPopupResult() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                            {
                                //プレゼントを受け取った状態に再作成
                                PresentDataCreate();
                                m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                            }
                        }
                        break;
                        //マイボックスオーバー
                    case STATUS_CODE_PRESENT_BOX_OVER:
                        {
                            PresentDataCreate();
                            m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                            
                        }
                        break;
                        //容量オーバー
                    case STATUS_CODE_ITEM_OVER:
                        {
                            if (CNetworkErrorManager.Instance.GetPopupResult() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                            {
                                m_iSubProgress++;
                            }
                            else if (CNetworkErrorManager.Instance.GetPopupResult() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                            {
                                //プレゼントを受け取った状態に再作成
                                PresentDataCreate();
                                m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                            }
                        }
                        break;
                        //マイボックスオーバー
                    case STATUS_CODE_ITEM_BOX_OVER:
                        {
                            //プレゼントを受け取った状態に再作成
                            PresentDataCreate();
                            m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                        }
                        break;
                        //予期せぬエラー
                    case STATUS_CODE_UNEXPECTED:
                    // Unexpected and unknown codes rebuild the rows from the data already held and
                    // go straight to MAIN, skipping the end popup and idol action.
                    default:
                        {
                            //プレゼントを受け取った状態に再作成
                            PresentDataCreate();
                            m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                            
                        }
                        break;
                }
                
                break;
            //衣装棚拡張可能かチェック
            case 5:
                // Four outcomes. The selection fits within the limit and the stones cover the
                // needed steps: 10. It fits but the stones do not: 20. It cannot fit even at the
                // limit and the stones cover the remaining steps: 30. It cannot fit and the stones
                // do not: 40.
                if (ClosetUpLimitReciveCheck())
                {
                    l_iClosetUpNum = GetClosetUpReciveNum();
                    //クリスタル所持してる場合
                    if (ClosetUpStarCheck(l_iClosetUpNum))
                    {
                        m_iSubProgress = 10;
                    }
                    //所持してない場合
                    else
                    {
                        m_iSubProgress = 20;
                    }
                }
                else
                {
                    l_iClosetUpNum = GetClosetUpCnt();
                    //クリスタル所持してる場合
                    if (ClosetUpStarCheck(l_iClosetUpNum))
                    {
                        m_iSubProgress = 30;
                    }
                    //所持してない場合
                    else
                    {
                        m_iSubProgress = 40;
                    }
                }
                break;
            case 10:
                l_iClosetUpNum = GetClosetUpReciveNum();
                //衣装棚拡張をしますか？ はい、いいえ
                {
                    // The closet size shown here adds a single CHARACTER_LACK_UP_NUM regardless of
                    // l_iClosetUpNum, while the stone figure is multiplied by the count.
                    int l_ClosetUpAfter = pOwnChara.max_closet + CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value;
                    int l_StorStoneAfeter = l_iMyStarStone - (l_iClosetStarStone * l_iClosetUpNum);
                    m_PopupText = m_sIdolName + "の衣装棚を" + l_iClosetUpNum + "回拡張する事で\n残りの衣装・アクセを\nすべて受け取る事ができます。\n" +
                        m_sIdolName + "の衣装棚を拡張しますか？\n\n" +
                        "所持スタークリスタル" + l_iMyStarStone + "個→" + l_StorStoneAfeter + "個\n" +
                        m_sIdolName + "の衣装棚" + pOwnChara.max_closet + "個→" + l_ClosetUpAfter + "個";
                }
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 11:
                if (PopupWindowUpdate())
                {
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSubProgress = m_iSubProgress + 1;
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        PresentDataCreate();
                        m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                    }

                }
                break;
            case 12:
                // Requests all needed steps in one call, with the count recomputed from current
                // data.
                l_iClosetUpNum = GetClosetUpReciveNum();
                m_PresentNetwork.SetExpandClosetArg(pOwnChara.usr_character_id, l_iClosetUpNum);
                m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET);
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 13:
                // On success, shows the size captured in PressItemButton beside the current
                // max_closet; an error returns to MAIN.
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    m_PopupText = m_sIdolName + "の衣装棚を拡張しました。\n" + m_SaveData.m_iBefClosetfNum + "個→" + pOwnChara.max_closet + "個";
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                    m_iSubProgress = m_iSubProgress + 1;

                }
                else
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 14:
                if (PopupWindowUpdate())
                {
                    // Back to step 2 so RECEIVE_EXT runs again for the whole selection after the
                    // expansion.
                    m_iSubProgress = 2;
                }

                break;
            case 20:
                l_iClosetUpNum = GetClosetUpCnt();
                {
                    int l_ClosetUpStarShortageNum = GetClosetUpStarShortageNum(l_iClosetUpNum);
                    m_PopupText = "スタークリスタル購入\n\n" + m_sIdolName + "の衣装棚を" + l_iClosetUpNum + "回拡張する事で\n残りの衣装・アクセをすべて受け取る事ができますが\nスタークリスタルが" + l_ClosetUpStarShortageNum + "個足りません。\nスタークリスタルを購入しますか？";
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                    m_iSubProgress = m_iSubProgress + 1;
                }
                break;
            case 21:
                if (PopupWindowUpdate())
                {
                    //クリスタル課金画面
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSceneID = (int)EScene.Shop;
                        m_iMainProg = (int)eMAIN_PROG.ePROG_CHANGE_SCENE;
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        PresentDataCreate();
                        m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                    }
                }
                break;

            case 30:
                // Uses the steps still allowed before the limit, not the steps needed, because the
                // selection cannot fully fit.
                l_iClosetUpNum = GetClosetUpCnt();
                {
                    int l_ClosetUpStarShortageNum = GetClosetUpStarShortageNum(l_iClosetUpNum);
                    int l_StorStoneAfeter = l_iMyStarStone - (l_iClosetStarStone * l_iClosetUpNum);
                    int l_ClosetUpAfter = pOwnChara.max_closet + CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value * l_iClosetUpNum;
                    // Count left over even at the limit: current costumes plus selected costumes
                    // and accessories minus CHARACTER_LACK_UP_LIMIT. For example, 95 + 10 - 100
                    // gives 5.
                    int l_NotReciveCnt = CParamManager.Instance.m_CostumeParam.GetSelectIdolCostumeMax() + 
                                         m_SaveData.GetReciveCosAccDataCnt( this ) - 
                                         CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_LIMIT.int_value;
                    m_PopupText = m_sIdolName + "の衣装棚は\nあと" + l_iClosetUpNum + "回拡張する事ができますが\n拡張してもすべての衣装・アクセを\n受け取る事ができません。\n" +
                        m_sIdolName + "の衣装棚を拡張しますか？\n\n" +
                        "所持スタークリスタル" + l_iMyStarStone + "個→" + l_StorStoneAfeter + "個\n" +
                        m_sIdolName + "の衣装棚" + pOwnChara.max_closet + "個→" + l_ClosetUpAfter + "個\n" + 
                        "受け取れない衣装・アクセの数 " + l_NotReciveCnt + "個";
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                    m_iSubProgress = m_iSubProgress + 1;
                }
                break;

            case 31:
                if (PopupWindowUpdate())
                {
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSubProgress = m_iSubProgress + 1;
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        PresentDataCreate();
                        m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                    }

                }
                break;
            case 32:
                // Spends every remaining step up to the limit in one expansion request.
                l_iClosetUpNum = GetClosetUpCnt();
                m_PresentNetwork.SetExpandClosetArg(pOwnChara.usr_character_id, l_iClosetUpNum);
                m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET);
                m_iSubProgress = m_iSubProgress + 1;
                break;
            case 33:
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    m_PopupText = m_sIdolName + "の衣装棚を拡張しました。\n" + m_SaveData.m_iBefClosetfNum + "個→" + pOwnChara.max_closet + "個";
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                    m_iSubProgress = m_iSubProgress + 1;

                }
                else
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 34:
                if (PopupWindowUpdate())
                {
                    // Unlike steps 12 to 14, this path sends a plain receive request after the
                    // popup instead of returning to step 2.
                    m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE);
                    m_iSubProgress = m_iSubProgress + 1;
                }

                break;
            case 35:
                // Success ends through ALL_RECEIVE_END and an error returns to MAIN; neither
                // branch rebuilds the rows here.
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    //プレゼント受け取り終了
                    m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                }
                else
                {
                    m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                }
                break;
            case 40:
                // The shortage here is for all remaining steps up to the limit.
                l_iClosetUpNum = GetClosetUpCnt();
                {
                    int l_ClosetUpStarShortageNum = GetClosetUpStarShortageNum(l_iClosetUpNum);
                    m_PopupText = "スタークリスタル購入\n\n" + m_sIdolName + "の衣装棚拡張のための\nスタークリスタルが" + l_ClosetUpStarShortageNum + "個足りません。\nスタークリスタルを購入しますか？\n\n※" + m_sIdolName + "の衣装棚は\nあと" + l_iClosetUpNum + "回拡張する事ができますが、\n拡張してもすべての衣装・アクセを\n受け取る事ができません。";
                    m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
                    m_iSubProgress = m_iSubProgress + 1;
                }

                break;
            case 41:
                if (PopupWindowUpdate())
                {
                    //クリスタル課金画面
                    if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_iSceneID = (int)EScene.Shop;
                        m_iMainProg = (int)eMAIN_PROG.ePROG_CHANGE_SCENE;
                    }
                    else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        PresentDataCreate();
                        m_iMainProg = (int)eMAIN_PROG.ePROG_ALL_RECEIVE_END;
                    }
                }
                break;
        }

        return;
    }
    /* ------------------------------------------------------------------------- *
      *  @brief  アイテム受け取り処理
       * ------------------------------------------------------------------------- */
    void ReciveExec()
    {
        // Flow for one item or material. It sends RECEIVE_EXT at once without asking, shows a
        // fixed success popup and reloads the list. On any error code it skips the popup and
        // returns to MAIN through step 99.
        if (m_PresentNetwork.isRequest() )
        {
            return;
        }
        
        switch (m_iSubProgress)
        {
            case 0:
                // The popup type is set here, but the text is only set in step 1 after the result
                // is known.
                m_PresentNetwork.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_EXT );
                //プレゼント受け取り完了
                m_ePopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
                m_iSubProgress = m_iSubProgress + 1;

                break;
            case 1:
                // Because of the guard above, this runs only after the request from step 0 has
                // finished.
                if (m_PresentNetwork.GetStatusCodes().Count == 0)
                {
                    m_PopupText = "アイテム受け取り\n\nアイテムを受け取りました。";
                    m_iSubProgress = m_iSubProgress + 1;
                }
                else
                {
                    // The mask is released here because no popup will run to release it.
                    CControlMask.Instance.SetActive(false);
                    m_iSubProgress = 99;
                }
                break;


            case 2:
                // Reloading after the popup closes keeps the old rows in place while the message
                // is shown.
                if (PopupWindowUpdate())
                {
                    //プレゼントを受け取った状態に再作成
                    PresentDataReload();
                    m_iSubProgress = 99;
                }
                break;
            case 99:
                // Step 99 is a separate step, so the return to MAIN happens on the following
                // frame.
                m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
                break;
        }

        return;
    }
    /// <summary>
    /// Adds one button per m_FilterList label in array order, so button index i is eSORT_FILTER
    /// value i, then hooks the click callback.
    /// </summary>
    private void SetupList()
    {
        for (int i = 0; i < m_FilterList.Length; ++i)
        {
            m_ButtonList.AddItem(m_FilterList[i]);
        }

        // Every click on the filter list re-runs MenuSort through CallButtonListDone.
        m_ButtonList.SetOnListClickFunc(CallButtonListDone);
    }
    public void CallButtonListDone()
    {
        MenuSort(); 
    }
    /** ソート */
	//-------------------------------------------------------------------------------------------------
    private void MenuSort() {

        // Parks every row under m_TempTree, hidden, then re-parents the rows that pass the
        // selected filter into the grid in m_PresentItem order. It resets their local transform
        // and counts them to decide whether the empty-list marker shows. An index outside
        // eSORT_FILTER leaves every row hidden.
        int selectIdx = m_ButtonList.GetSelectIdx();

        // Moving rows out of the grid first means the grid holds only the filtered rows when it
        // repositions.
        for(int i=0 ; i<m_PresentItem.Count ; ++i ) {
            m_PresentItem[i].m_ItemObj.transform.parent = m_TempTree.transform;
			m_PresentItem[i].m_ItemObj.SetActive(false) ;
		}
        int l_numSort = 0;
        //ソート
        switch ( selectIdx )
        {
            case (int)eSORT_FILTER.eALL:
                for (int i = 0; i < m_PresentItem.Count; i++)
                {
                    // AddChild puts the row under the grid; the local position, rotation and scale
                    // are then reset so the reparent keeps no offset.
                    m_ScrollGrid.AddChild(m_PresentItem[i].m_ItemObj.transform);
                    m_PresentItem[i].m_ItemObj.transform.localPosition = Vector3.zero;
                    m_PresentItem[i].m_ItemObj.transform.localRotation = Quaternion.identity;
                    m_PresentItem[i].m_ItemObj.transform.localScale = Vector3.one;
                    m_PresentItem[i].m_ItemObj.SetActive(true);
                    ++l_numSort;
                }
                break;
            case (int)eSORT_FILTER.eCOS_ACC:
                for (int i = 0; i < m_PresentItem.Count; i++)
                {
                    if (isCostumeOrAcc(m_PresentItem[i].m_PresentParam))
                    {
                        m_ScrollGrid.AddChild(m_PresentItem[i].m_ItemObj.transform);
                        m_PresentItem[i].m_ItemObj.transform.localPosition = Vector3.zero;
                        m_PresentItem[i].m_ItemObj.transform.localRotation = Quaternion.identity;
                        m_PresentItem[i].m_ItemObj.transform.localScale = Vector3.one;
                        m_PresentItem[i].m_ItemObj.SetActive(true);
                        ++l_numSort;
                    }
                }
                break;
            case (int)eSORT_FILTER.eMATERIAL:
                for (int i = 0; i < m_PresentItem.Count; i++)
                {
                    if (isMaterial(m_PresentItem[i].m_PresentParam))
                    {
                        m_ScrollGrid.AddChild(m_PresentItem[i].m_ItemObj.transform);
                        m_PresentItem[i].m_ItemObj.transform.localPosition = Vector3.zero;
                        m_PresentItem[i].m_ItemObj.transform.localRotation = Quaternion.identity;
                        m_PresentItem[i].m_ItemObj.transform.localScale = Vector3.one;
                        m_PresentItem[i].m_ItemObj.SetActive(true);
                        ++l_numSort;
                    }
                }
                break;
           //アイテム
            case (int)eSORT_FILTER.eITEM:
                for (int i = 0; i < m_PresentItem.Count; i++)
                {
                    if (isItem(m_PresentItem[i].m_PresentParam))
                    {
                        m_ScrollGrid.AddChild(m_PresentItem[i].m_ItemObj.transform);
                        m_PresentItem[i].m_ItemObj.transform.localPosition = Vector3.zero;
                        m_PresentItem[i].m_ItemObj.transform.localRotation = Quaternion.identity;
                        m_PresentItem[i].m_ItemObj.transform.localScale = Vector3.one;
                        m_PresentItem[i].m_ItemObj.SetActive(true);
                        ++l_numSort;
                    }
                }
                break;
        }

        // Lays out the rows that were added, after all of them are in place.
        m_ScrollGrid.Reposition();

        m_ScrollView.SetDragAmount(0.0f, 0.0f, false);
        //スクロールビューのDragAmountを合わせずに使用すると、UI.SetRect()が実行された時
        //本来あるべき座標と異なる座標に移動したparentを参照して計算するため、
        //本来ここにあるべきではない処理が処理が走ってしまう
        m_ScrollView.ResetPosition();

        // The marker follows the filtered count, not the total number of presents.
        if (l_numSort > 0)
        {
            m_NoList.SetActive(false);
        }
        else
        {
            m_NoList.SetActive(true);
        }

    }
    /// <summary>
    /// アイテムか判定する関数　消費系判定がない場合アイテムとして判定して返す
    /// </summary>
    /// <param name="a_PresentParam"></param>
    /// <returns></returns>
    bool isItem(CAsGetPresentBox a_PresentParam)
    {
        //ぷれぜんと判定に引っかかったらアイテム判定は判定して抜ける
        if (isCostumeOrAcc(a_PresentParam))
        {
            // Anything that is a costume or accessory is never an item.
            return false;
        }
        //さらに素材かの判定にもひっかかったらだめ
        if (isMaterial(a_PresentParam))
        {
            return false;
        }
        // Anything that is neither a costume nor an accessory nor a material counts as an item,
        // including every reward type other than the two wear types.
        return true;
    }
    /// <summary>
    /// 判定的な関数 コスかアクセどうかを判定する
    /// </summary>
    /// <param name="a_PresentParam"></param>
    /// <returns></returns>
    public bool isCostumeOrAcc(CAsGetPresentBox a_PresentParam)
    {
        // Both comparisons are evaluated; the check passes only when the reward type is one of the
        // two wear types.
        if (a_PresentParam.mst_reward_type_id != REWARD_TYPE_WEAR &
           a_PresentParam.mst_reward_type_id != REWARD_TYPE_WEAR_ACCESSORY)
        {
            return false;
        }
        // Wear whose master part is the material part is reported as material, so each wear reward
        // falls into exactly one of the two wear categories.
        if (isMaterial(a_PresentParam))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// True only for wear rewards, reward type 1 or 2, whose master wear row has WEAR_PART_MATERIAL
    /// as its part.
    /// </summary>
    private bool isMaterial(CAsGetPresentBox a_PresentParam)
    {
        if (a_PresentParam.mst_reward_type_id != REWARD_TYPE_WEAR &
           a_PresentParam.mst_reward_type_id != REWARD_TYPE_WEAR_ACCESSORY)
        {
            return false;
        }
        // The master lookup is reached only for wear rewards, so obj_id is read as a wear master
        // ID.
        CMstWear.CMstWearData l_Mst = CTableManager.Instance.m_MstWear.GetMstWearData( a_PresentParam.obj_id );
        if ( l_Mst.mst_wear_part_id != WEAR_PART_MATERIAL )
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns as soon as the coroutine is started; the rows change on a later frame, when the
    /// fetch completes.
    /// </summary>
    void PresentDataReload()
    {
        StartCoroutine( PresentDataReloadCoroutine() );
    }
    IEnumerator PresentDataReloadCoroutine()
    {
        //プレゼントリストを改めて取得
        m_PresentNetwork.Request((int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_GET_DATA);
        // Input stays masked from the request until the rows are rebuilt.
        CControlMask.Instance.SetActive(true);
        // Polls once per frame until CPresentNetwork reports that no request is pending.
        while (m_PresentNetwork.isRequest())
        {
            yield return null;
        }
        CControlMask.Instance.SetActive(false);
        //プレゼントを受け取った状態に再作成
        PresentDataCreate();
    }
    void PresentDataCreate()
    {
        // Old rows are detached and destroyed at once, so the rebuilt rows can take the same index
        // names in the grid without clashing.
        if (m_PresentItem.Count > 0)
        {
            for (int i = 0; i < m_PresentItem.Count; ++i)
            {
                m_PresentItem[i].m_ItemObj.transform.parent = null;
                m_PresentItem[i].m_ItemObj.SetActive(false);
                DestroyImmediate(m_PresentItem[i].m_ItemObj);
            }
            m_PresentItem.Clear();
        }
        // The counter label shows the number of presents held over the PRESENTBOX_COUNT_MAX config
        // value, for example "12 / 100".
        int l_PresentNum = CParamManager.Instance.m_PresentParam.GetPresentMax();
        int l_MaxNum = CTableManager.Instance.m_MstConfig.mst_config.PRESENTBOX_COUNT_MAX.int_value;
        m_PresentNumLavel.text = l_PresentNum.ToString() + " / " + l_MaxNum.ToString();

        if (l_PresentNum > 0)
        {

            m_NoList.SetActive(false);

            for (int i = 0; i < l_PresentNum; ++i)
            {
                CPresentItem l_NewItems = new CPresentItem();
                CAsGetPresentBox l_Present = CParamManager.Instance.m_PresentParam.GetPresentData(i);
                l_NewItems.m_PresentParam = l_Present;
                l_NewItems.m_ItemObj = GameObject.Instantiate(m_OriginalItem) as GameObject;
                l_NewItems.m_ItemObj.transform.parent = m_ScrollGrid.gameObject.transform;
                l_NewItems.m_ItemObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                // The row name is the data index as text; PressItemButton parses it back with
                // int.Parse, so it must stay a plain integer.
                l_NewItems.m_ItemObj.name = i.ToString();
                UILabel l_Label;
                // FindDeep looks up the named child of the row prefab; the prefab must contain
                // children with these names.
                l_Label = l_NewItems.m_ItemObj.FindDeep( "ItemName" ).GetComponent< UILabel >();
                l_Label.text = l_Present.name + " × " + l_Present.num;

                l_Label = l_NewItems.m_ItemObj.FindDeep( "ItemExp" ).GetComponent< UILabel >();
                l_Label.text = l_Present.message;

                // A nonzero color ID marks the present as wear. Its master row supplies the rarity
                // and genre sprites, and the color master tints the color sprite.
                if (l_Present.mst_wear_color_id != 0)
                {
                    CMstWear.CMstWearData pData = CTableManager.Instance.m_MstWear.GetMstWearData( l_Present.obj_id );
                    l_NewItems.m_ItemObj.FindDeep("ButtonDefParent").SetActive(true);
                    l_NewItems.m_ItemObj.FindDeep("ItemCosParent").SetActive(true);
                    UISprite l_Sprite;
                    l_Sprite = l_NewItems.m_ItemObj.FindDeep( "ItemCosRarity" ).GetComponent< UISprite >();
                    l_Sprite.spriteName = "tex_31mana_01cosbtnrare_0" + pData.mst_wear_rarity_id;
                    
                    l_Sprite = l_NewItems.m_ItemObj.FindDeep( "ItemCosColor" ).GetComponent< UISprite >();
                    l_Sprite.color = CTableManager.Instance.m_MstColor.GetColor(l_Present.mst_wear_color_id);

                    l_Sprite = l_NewItems.m_ItemObj.FindDeep( "ItemCosGenre" ).GetComponent< UISprite >();
                    l_Sprite.spriteName = "tex_07common_attS0" + pData.mst_genre_id;
                    // The genre sprite is hidden when the master's experience value is 0.
                    if (pData.experience == 0)
                    {
                        l_Sprite.enabled = false;
                    }
                    else
                    {
                        l_Sprite.enabled = true;
                    }
                }
                else
                {
                    // Non-wear presents show only the default button group; the costume group
                    // stays as the prefab left it.
                    l_NewItems.m_ItemObj.FindDeep("ButtonDefParent").SetActive(true);
                }
                l_NewItems.m_ItemObj.SetActive(true);
                m_PresentItem.Add(l_NewItems);
            }
        }
        else
        {
            m_NoList.SetActive(true);
        }
        // SetThumbnail indexes m_PresentItem by data index, so it runs before MenuSort. MenuSort
        // then applies the current filter to the fresh rows.
        SetThumbnail();
        MenuSort();
    }

    /* ------------------------------------------------------------------------- *
      *  @brief  開始時の処理
       * ------------------------------------------------------------------------- */
    void StartExec() {
		// Loading sequence: wait while the idol action reports isLoad true, request the character
		// master table, then wait for all tables. Then load thumbnails and build the list, then
		// load the 3D idol, and only then start the intro animation.
		switch( m_iSubProgress ) {
		case 0 :
			//３Ｄモデル
			if( m_IdolAction.isLoad() == true ) {
				break ;
			}
			// The idol name is cached once here and reused in every popup message that names the
			// idol.
			m_sIdolName = CParamManager.Instance.m_IdolParam.GetSelectIdolName(true);
			//エディット用パラメーターリストテーブル
			CTableManager.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CHARACTER ) ;
			++m_iSubProgress ;
			break ;
		case 1 :
			if( CTableManager.Instance.isLoad() == true ) {
				break ;
			}
			++m_iSubProgress ;
			break ;
           
        case 2:
            // LoadThumnail and LoadChara share m_iLoadProg. Each resets it to 0 when done, so they
            // must run one after the other as they do here.
            if (LoadThumnail() == true)
            {
                m_iSubProgress = m_iSubProgress + 1;
            }
            break;
        case 3:
            if ( LoadChara() == true)
            {
                m_iMainProg = (int)eMAIN_PROG.ePROG_SCENE_ANIM_IN;
                break;
            }
            break;
        }
    }

	/* ------------------------------------------------------------------------- *
	 *  @brief  ロード
	 * ------------------------------------------------------------------------- */
	private bool LoadChara()
	{
		// Step 0 fills a character setup from the selected idol's model, color, accessory and
		// action data and attaches it, keeping the actor index. Step 1 polls each frame until the
		// model, motion and morph have loaded, then configures the model and returns true once.
		switch( m_iLoadProg )
		{
		case 0:
            {
                CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
                int l_iResID = pOwnChara.mst_character_id;
                int l_iRarity = pOwnChara.mst_class_id;
                CActorManager l_ActorManager = CActorManager.Instance;
                CCharacter.CSetupParameter l_Param = new CCharacter.CSetupParameter();
                l_Param.Create();
                CCharacter l_Character = l_ActorManager.CreateActorComponent<CCharacter>();
                int[] iAccPartsID = new int[4];
                int[] iModelIDList = CParamManager.Instance.m_IdolParam.GetSelectIdolResourceID();
                int[] iColorIDList = CParamManager.Instance.m_IdolParam.GetIdolWearColorID(pOwnChara.usr_character_id, pOwnChara.mst_class_id);
                // Copies as many model IDs as the idol data provides; the setup's model list must
                // be at least that long.
                for (int i = 0; i < iModelIDList.Length; ++i)
                {
                    l_Param.m_iModelIDList[i] = iModelIDList[i];
                    Debug.Log("[CharacterCreate] ModelID::" + l_Param.m_iModelIDList[i].ToString());
                }
                //リセットはパラメーター内部で
                for (int i = 0; i < l_Param.m_iColorIDList.Length; ++i)
                {
                    // This loop runs over the setup's own color list length, so the color IDs from
                    // GetIdolWearColorID must be at least as long.
                    l_Param.m_iColorIDList[i] = iColorIDList[i];
                }
                iAccPartsID = CParamManager.Instance.m_IdolParam.GetSelectIdolEquipAccessoryPartID();
                l_Param.m_iCategory = 1;
                //アイドルのID
                l_Param.m_iMstIdolID = l_iResID;
                l_Param.m_iVoiceID = m_IdolAction.GetActionList().VoicePackID;
                l_Param.m_iLipID = m_IdolAction.GetActionClassData().LipPackID;
                l_Param.m_iMorphID = m_IdolAction.GetActionClassData().MorphPackID;
                // The class number is zero-based: class ID 1 becomes 0, class ID 3 becomes 2.
                l_Param.m_uiClassNum = (uint)(l_iRarity-1);

            //ミューモーション用変数
                l_Param.m_iMusicMotionID = m_IdolAction.GetActionClassData().MotCtrlID;
                l_Param.m_sAttachNodeName = "CharacterNode";

                l_Character.SetAccPartsID(iAccPartsID);
                // The returned index is the only handle to the idol actor; step 1, Release and
                // m_IdolAction.Setup all use it.
                m_iLoadIdx[0] = l_ActorManager.Attach(l_Character, l_Param);
                ++m_iLoadProg;
            }
			break ;
		case 1:
            {
                CCharacter pCharacter = CActorManager.Instance.GetActor( m_iLoadIdx[0] ) as CCharacter;
                // All three load checks must pass on the same frame before the model is shown.
                if( pCharacter.IsLoadEnd() == true 
                 && pCharacter.GetMotion().IsLoadEnd() == true 
                    && pCharacter.IsLoadMorphEnd() == true )
                {
                    pCharacter.SetActive( true );
                    pCharacter.GetMusicMotion().PlayMotion();
                    CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
                    CCharacterSettingList.CCharaSettingData pSettingData = CTableManager.Instance.m_CharaSettingList.GetSettingData( pOwnChara.mst_character_id );
                    pCharacter.m_EyeController.SetEyeControlValue( CEyeController.eEYE_TYPE.eLEFT, true,
                                                                    pSettingData.EyeData.LeftEye.RightVal, pSettingData.EyeData.LeftEye.LeftVal,
                                                                    pSettingData.EyeData.LeftEye.UpVal, pSettingData.EyeData.LeftEye.DownVal );
                    pCharacter.m_EyeController.SetEyeControlValue( CEyeController.eEYE_TYPE.eRIGHT, true,
                                                                    pSettingData.EyeData.RightEye.RightVal, pSettingData.EyeData.RightEye.LeftVal,
                                                                    pSettingData.EyeData.RightEye.UpVal, pSettingData.EyeData.RightEye.DownVal );

                    // The face and hand morphs start from the action's default data, with the
                    // blend times given.
                    CPresentSettingList.CDefActionData pDefData = m_IdolAction.GetActionClassData().DefActionData;
                    pCharacter.m_MorphFace.Set(pDefData.FaceID, 0.0f);
                    pCharacter.m_MorphHand.Set(pDefData.LeftHandID, pDefData.RightHandID, 0.2f);
                    pCharacter.SetActiveAutoBlink(true);
                    pCharacter.m_EyeController.FollowObject( m_MainCamera, 0.0f, 0 ,true);
                    // The character node is turned by the action's Y rotation; rotation on the
                    // other axes is left at zero.
                    Vector3 l_Rot = new Vector3(0.0f, m_IdolAction.GetActionClassData().YRotValue, 0.0f);
                    Quaternion l_rotResult = Quaternion.Euler(l_Rot);
                    m_CharacterNode.transform.localRotation = l_rotResult;
                    
                    Vector3 l_CameraPos = m_MainCamera.transform.position;

                    // Only the camera's height changes: it is set relative to the head position,
                    // minus a fixed offset, so the camera follows the model's height.
                    l_CameraPos.y = pCharacter.GetHeadPos().y - 0.00336995f;
                    m_MainCamera.transform.position = l_CameraPos;
                    m_IdolAction.Setup(m_iLoadIdx[0]);
                    
                    // Resetting the shared step counter here allows a later load to start from
                    // step 0.
                    m_iLoadProg = 0;
                    return true;
                }
            }
			break ;

		}
		return false ;
	}

	/* ------------------------------------------------------------------------- *
	 *  @brief  シーンアニメーションイン処理
	 * ------------------------------------------------------------------------- */
	void SceneAnimInExec() {
		// Starts the status and back-button intro animations, waits for both, fades, waits for the
		// fade and then unmasks input.
		switch( m_iSubProgress ) {
		case 0 :
			CCommonStatus.Instance.PlayAnimation( true );
			CBackButtonView.Instance.PlayViewAnimation( true ) ;
			++m_iSubProgress ;
			break ;
		case 1 :
			// The step advances only on a frame where both views return true from
			// IsPlayingAnimation.
			if( CBackButtonView.Instance.IsPlayingAnimation() == false ) {
				break ;
			}
			if( CCommonStatus.Instance.IsPlayingAnimation() == false ) {
				break ;
			}
            // After the fade has run, the input mask set in Start is released.
            CFadeManager.Instance.FadeOut(0.2f, 0);
            ++m_iSubProgress;
            break;
        case 2:
            if (CFadeManager.Instance.IsFade() == true)
            {
                break;
            }
            //操作有効
			CControlMask.Instance.SetActive( false ) ;
            m_iMainProg = (int)eMAIN_PROG.ePROG_MAIN;
			break ;
		}
		return ;
	}

    /* ------------------------------------------------------------------------- *
      *  @brief  シーンの動作を行います
      * ------------------------------------------------------------------------- */
    void MainExec() {
        // Idle state. The item and filter buttons act through callbacks, while the back button and
        // menu callbacks only set m_iSceneID, which is picked up here on the next frame.
        if (m_iSceneID != -1)
        {
            m_iMainProg = (int)eMAIN_PROG.ePROG_CHANGE_SCENE;
        }
    }

    /* ------------------------------------------------------------------------- *
     *  @brief  指定のシーンに変更をします。
     * ------------------------------------------------------------------------- */
    void ChangeSceneExec() {
        // Builds creation parameters for the known target scenes and asks CSceneManager to change
        // scene once. Step 1 has no case, so the state stays here doing nothing afterwards. Any
        // other scene ID passes a null template.
        CSceneBase.CCreateSceneParameter template = null;

        switch (m_iSubProgress) {
        case 0:
            // Profile, idol select and shop receive this scene as their back target.
            switch (m_iSceneID)
            {
                case (int)EScene.Profile:
                    template = new CProfile.CProfileCreateParam();
                    var c = (CProfile.CProfileCreateParam)template;
                    c.m_bOutFade = true;
                    ((CProfile.CProfileCreateParam)template).m_iBackSceneID = (int)EScene.Present;
                    break;
                case (int)EScene.IdolSelect:
                    template = new CIdolSelect.CIdolSelectCreateParam();
                    var param = (CIdolSelect.CIdolSelectCreateParam)template;
                    param.m_bOutFade = true;
                    ((CIdolSelect.CIdolSelectCreateParam)template).m_iBackSceneID = (int)EScene.Present;
                    break;
                case (int)EScene.Home:
                    template = new CHome.CHomeCreateParam();
                    var home = (CHome.CHomeCreateParam)template;
                    home.m_bFade = true;
                    break;
                case (int)EScene.Shop:
                    template = new CShop.CShopCreateParam();
                    ((CShop.CShopCreateParam)template).m_iBackSceneID = (int)EScene.Present;
                    break;
            }
                
            // Release is passed as a callback, so thumbnails, the actor and the character table
            // are freed through the scene manager.
            CSceneManager.Instance.ChangeScene( m_iSceneID, template,  true, 0.2f, 0, Release );
            ++m_iSubProgress;
			break;
		}
		return ;
    }
    /* ------------------------------------------------------------------------- *
     *  @brief  更新
     * ------------------------------------------------------------------------- */
    void Update() {
        // The state is captured before the handler runs. A handler that changes m_iMainProg also
        // has m_iSubProgress reset to 0, even if it set a sub step in the same call.
        eMAIN_PROG preProg = (eMAIN_PROG)m_iMainProg;
        m_ExecTable[m_iMainProg]();
        if ( m_iMainProg != (int)preProg )
        {
            m_iSubProgress = 0;
        }

    }

    /// <summary>
    /// Waits for any request in progress, sends the present-list fetch, waits for it to finish,
    /// then moves to START. The sub step of 2 set here is reset to 0 by Update because the main
    /// state changes in the same call.
    /// </summary>
    private void NetworkSceneStartExec()
    {
        switch (m_iSubProgress)
        {
            case 0:
                if ( !m_PresentNetwork.isRequest() )
                {
                    m_PresentNetwork.Request( (int)CPresentNetwork.eREQUEST_TYPE.eREQUEST_GET_DATA );
                    m_iSubProgress = 1;
                }
                break;
            case 1:
                if (!m_PresentNetwork.isRequest())
                {
                    m_iSubProgress = m_iSubProgress + 1;
                    m_iMainProg = (int)eMAIN_PROG.ePROG_START;
                }
                break;
        }

    }
    /* ------------------------------------------------------------------------- *
     *  @brief  サムネイルのロード
     * ------------------------------------------------------------------------- */
    private bool LoadThumnail()
    {
        // With no presents every call jumps to eSETTING, so the list is built empty and the method
        // returns true on that call.
        int l_PresetMax = CParamManager.Instance.m_PresentParam.GetPresentMax();

        if (l_PresetMax <= 0)
        {
            m_iLoadProg = (int)ePROG_LOAD.eSETTING;
        }

        CResourceManager l_Resource = CResourceManager.Instance;

        bool l_isFlag = true;
        int l_LoadID = 0;
        switch (m_iLoadProg)
        {
            // Splits each present's resource ID into the texture list, when sprite_name is empty,
            // or the atlas list, adding each ID once. Presents with resource IDs 5, 5 and 7, all
            // with sprite names, give atlas IDs [5, 7]. IDs of 0 or less are logged and not
            // loaded.
            case (int)ePROG_LOAD.eSTART:
                m_iThumLoadOffset = 0;
                m_iThumLoadID.Clear();
                m_ThumAtlas.Clear();
                m_ThumAtlasNum.Clear();
                m_ThumTexture.Clear();
                m_ThumTextureNum.Clear();
                //プレゼントリストを作成し、サムネイルの読み込み準備
                for (int i = 0; i < l_PresetMax; ++i)
                {
                    CAsGetPresentBox l_Present = CParamManager.Instance.m_PresentParam.GetPresentData(i);
                    l_isFlag = true;
                    //リソースIDが０以外なら作成
                    if (l_Present.resource_id > 0)
                    {
                        //テクスチャの場合
                        if (string.IsNullOrEmpty(l_Present.sprite_name))
                        {
                            for (int j = 0; j < m_ThumTextureNum.Count; ++j)
                            {
                                if (l_Present.resource_id == m_ThumTextureNum[j])
                                {
                                    l_isFlag = false;
                                    break;
                                }
                            }
                            if (l_isFlag == true)
                            {
                                m_ThumTextureNum.Add(l_Present.resource_id);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
                            {
                                if (l_Present.resource_id == m_ThumAtlasNum[j])
                                {
                                    l_isFlag = false;
                                    break;
                                }
                            }
                            if (l_isFlag == true)
                            {
                                m_ThumAtlasNum.Add(l_Present.resource_id);
                            }
                        }

                    }
                    else
                    {
                        //これの出力が出力されたら表示系以外でミスってるため、そこから修正を考える。
                        Debug.LogError("[LoadThumnail] PresentData ResourceID Error:" + l_Present.resource_id);
                    }
                }
                // Atlases are loaded first when there are any; if neither list has entries,
                // loading is skipped and only the error is logged.
                if (m_ThumAtlasNum.Count > 0)
                {
                    m_iLoadProg = (int)ePROG_LOAD.eLOAD_SET;
                }
                else if (m_ThumTextureNum.Count > 0)
                {
                    m_iLoadProg = (int)ePROG_LOAD.eLOAD_TEX_SET;
                }
                else
                {
                    m_iLoadProg = (int)ePROG_LOAD.eSETTING;
                    Debug.LogError("[LoadThumnail]  Thumnail Zero Error");
                }
                break;
            case (int)ePROG_LOAD.eLOAD_SET:
                //ロードリクエスト
                l_LoadID = l_Resource.Load((int)CResourceTable.eResourceKind.eAtlas, m_ThumAtlasNum[m_iThumLoadOffset]);
                m_iThumLoadID.Add(l_LoadID);
                m_iLoadProg = (int)ePROG_LOAD.eLOAD;
                break;
            case (int)ePROG_LOAD.eLOAD:
                // The handle index equals the atlas offset because atlas handles are added first.
                if (l_Resource.IsLoadEnd(m_iThumLoadID[m_iThumLoadOffset]))
                {
                    //ロード完了
                    GameObject l_Temp = l_Resource.GetData(m_iThumLoadID[m_iThumLoadOffset]) as GameObject;
                    m_ThumAtlas.Add(l_Temp.GetComponent<UIAtlas>());
                    ++m_iThumLoadOffset;

                    // After the last atlas, the offset is reset for the texture pass, or the
                    // method goes straight to building when no textures are needed.
                    if (m_iThumLoadOffset < m_ThumAtlasNum.Count)
                    {
                        m_iLoadProg = (int)ePROG_LOAD.eLOAD_SET;
                    }
                    else if (m_ThumTextureNum.Count > 0)
                    {
                        m_iThumLoadOffset = 0;
                        m_iLoadProg = (int)ePROG_LOAD.eLOAD_TEX_SET;
                    }
                    else
                    {
                        m_iLoadProg = (int)ePROG_LOAD.eSETTING;
                    }
                }

                break;
            case (int)ePROG_LOAD.eLOAD_TEX_SET:
                //ロードリクエスト
                //動的確保だからサムネイルの数分Listを足して追加を行う
                l_LoadID = l_Resource.Load((int)CResourceTable.eResourceKind.ePresentTexture, m_ThumTextureNum[m_iThumLoadOffset]);
                // Texture handles are added after every atlas handle, continuing the same list.
                m_iThumLoadID.Add(l_LoadID);
                m_iLoadProg = (int)ePROG_LOAD.eLOAD_TEX;
                break;
            case (int)ePROG_LOAD.eLOAD_TEX:
                // With 2 atlases, texture 0's handle is at index 2 and texture 1's at index 3.
                if (l_Resource.IsLoadEnd(m_iThumLoadID[m_ThumAtlasNum.Count + m_iThumLoadOffset]))
                {
                    //ロード完了
                    Texture l_Temp = l_Resource.GetData(m_iThumLoadID[m_ThumAtlasNum.Count + m_iThumLoadOffset]) as Texture;
                    m_ThumTexture.Add(l_Temp);
                    ++m_iThumLoadOffset;
                    if (m_iThumLoadOffset < m_ThumTextureNum.Count)
                    {
                        m_iLoadProg = (int)ePROG_LOAD.eLOAD_TEX_SET;
                    }
                    else
                    {
                        m_iLoadProg = (int)ePROG_LOAD.eSETTING;
                    }
                }
                break;

            case (int)ePROG_LOAD.eSETTING:
                // Builds the rows, which also applies thumbnails and the filter, then resets the
                // shared step counter for the next loader.
                PresentDataCreate();
                m_iLoadProg = (int)ePROG_LOAD.eSTART;
                return true;
        }
        return false;
    }
    /* ------------------------------------------------------------------------- *
     *  @brief  解放
     * ------------------------------------------------------------------------- */
    public void Release() {
        //このセクションでのサムネイルの開放はUIリストで使われているオブジェクトをDestroyしちゃうから後じゃないとだめ
        ReleaseThumnail();
      
        //使用されるサウンドのファイルは、読み込まれているキューシートの中を検索して再生されるため時間がかかります。
        //再生するサウンドの数が多すぎたり、キューシートの数が増えすぎると処理落ちの原因になるため、適度にSoundManager.DeleteCueSheetで破棄してください。
        CSoundManager.Instance.DeleteCueSheet(m_IdolAction.GetActionList().VoicePackID);

        // Uses the index stored by LoadChara; after Release it is -1 until another attach.
        CActorManager.Instance.Detach( m_iLoadIdx[0] );
        m_iLoadIdx[0] = -1 ;
        m_IdolAction.Release();

		// Releases the character master table requested in StartExec.
		CTableManager.Instance.ReleaseTable(CTableManager.eTABLE_TYPE.eMST_CHARACTER, false);
    }
    /// <summary>
    /// Unloads every handle requested by LoadThumnail and empties the handle list. The atlas,
    /// texture and ID lists keep their contents until the next eSTART clears them.
    /// </summary>
    private void ReleaseThumnail()
    {
        CResourceManager l_Resource = CResourceManager.Instance;
        for (int i = 0; i < m_iThumLoadID.Count; i++)
        {
            // Each handle is unloaded exactly once because the list is cleared after the loop.
            l_Resource.Unload(m_iThumLoadID[i]);
        }
        m_iThumLoadID.Clear();
    }
    /// <summary>
    /// For each present, finds its loaded image by resource ID and puts it on the row's thumbnail
    /// widget. A texture is used as is; an atlas sprite is shown by pointing the UV rectangle at
    /// the sprite and shrinking the widget by the trimmed size.
    /// </summary>
    private void SetThumbnail()
    {
        int m_iPresetMax = CParamManager.Instance.m_PresentParam.GetPresentMax();
        CAsGetPresentBox l_Present = null;
        // m_PresentItem[i] must match present i, which holds when this runs right after
        // PresentDataCreate built the rows from the same data.
        for (int i = 0; i < m_iPresetMax; ++i)
        {
            UITexture l_Temp = m_PresentItem[i].m_ItemObj.FindDeep("ItemThumbnail").GetComponent<UITexture>();
            
            l_Present = CParamManager.Instance.m_PresentParam.GetPresentData(i);
            // The same empty-sprite_name test as in LoadThumnail decides whether to search the
            // texture list or the atlas list.
            if (string.IsNullOrEmpty(l_Present.sprite_name))
            {
                for (int j = 0; j < m_ThumTextureNum.Count; ++j)
                {
                    if (m_ThumTextureNum[j] != l_Present.resource_id)
                    {
                        continue;
                    }
                    // IDs were added once each when loading, so at most one entry matches.
                    l_Temp.mainTexture = m_ThumTexture[j];

                }
            }
            else 
            {
                for (int j = 0; j < m_ThumAtlasNum.Count; ++j)
                {
                    //配列番号で保存しているそれを見つけたら
                    if (m_ThumAtlasNum[j] != l_Present.resource_id)
                    {
                        continue;
                    }
                    UIAtlas tmpAtlas = m_ThumAtlas[j];
                    UISpriteData tmpSpriteData = tmpAtlas.GetSprite(l_Present.sprite_name);
                    // Full sprite size including the trimmed padding, used below to scale the
                    // widget down to the visible part.
                    int tmpOriginalWidth = tmpSpriteData.width + tmpSpriteData.paddingLeft + tmpSpriteData.paddingRight;
                    int tmpOriginalHeight = tmpSpriteData.height + tmpSpriteData.paddingTop + tmpSpriteData.paddingBottom;
                    l_Temp.mainTexture = tmpAtlas.texture;
                    
                    // Atlas sprite coordinates count from the top, while the UV rectangle counts
                    // from the bottom. For a 512-high atlas and a sprite at y 0, height 64, the V
                    // origin is (512 - 64) / 512 = 0.875 and the V size is 0.125.
                    l_Temp.uvRect = new Rect((float)tmpSpriteData.x / (float)tmpAtlas.texture.width,
                    (float)(tmpAtlas.texture.height - (tmpSpriteData.y + tmpSpriteData.height)) / (float)tmpAtlas.texture.height,
                    (float)tmpSpriteData.width / (float)tmpAtlas.texture.width,
                    (float)tmpSpriteData.height / (float)tmpAtlas.texture.height);

                    // The widget keeps the share of its size that the untrimmed sprite would have
                    // had. A width of 100 with an 80-pixel sprite and 20 pixels of padding becomes
                    // 100 * 80 / 100 = 80.
                    l_Temp.width = (int)(l_Temp.width * ((float)tmpSpriteData.width / (float)tmpOriginalWidth));
                    l_Temp.height = (int)(l_Temp.height* ((float)tmpSpriteData.height / (float)tmpOriginalHeight));
                }
            }

        }
    }

    /// <summary>
    /// Drives one popup across frames and returns true on the frame it has closed; callers then
    /// read GetPushButton for the answer. m_iWindowProg is a single shared counter, so only one
    /// popup can run at a time. With empty text it returns true at once without showing anything
    /// and without touching the counter.
    /// </summary>
    private bool PopupWindowUpdate()
    {

        switch (m_iWindowProg)
        {
            //開始
            case 0:
                if (string.IsNullOrEmpty(m_PopupText) == true)
                {
                    return true;
                }

                // Input is masked while the open animation runs and unmasked once the popup is up.
                CControlMask.Instance.SetActive(true);
                m_PopupWindow.PlayViewAnimation(true);
                m_PopupWindow.SetCenter(true);
                m_PopupWindow.Create(m_PopupText,  m_ePopupType );
                ++m_iWindowProg;
                break;

            case 1:
                // Moves on when IsPlayingAnimation returns true, the same test SceneAnimInExec
                // uses.
                if(m_PopupWindow.IsPlayingAnimation() == true )
                {
                    CControlMask.Instance.SetActive(false);
                    ++m_iWindowProg;
                }
                break;

            case 2:
                // Any button other than NONE starts the close animation, with input masked again.
                if (m_PopupWindow.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
                {
                    CControlMask.Instance.SetActive(true);
                    m_PopupWindow.PlayViewAnimation(false);
                    ++m_iWindowProg;
                }

                break;

            case 3:
                if (m_PopupWindow.IsPlayingAnimation() == true)
                {
                    // The counter is reset before returning true, so the next call starts a new
                    // popup.
                    m_iWindowProg = 0;
                    CControlMask.Instance.SetActive(false);
                    return true;
                }
                break;
        }
        return false;
    }
    /// <summary>
    /// Row and header button handler. a_Obj is a row named with its data index, or null for the
    /// header button; a_ButtonObj's name picks the action. Only "All", "Receive" and "Present" can
    /// fill the selection and switch the main state; "Try" only starts a preview.
    /// </summary>
    public void PressItemButton( GameObject a_Obj, GameObject a_ButtonObj )
    {
        int l_ItemNo = -1;
        int l_ProgNo = -1;
        CAsGetPresentBox l_Present = null;

        if (a_Obj != null)
        {
            // int.Parse throws on a name that is not an integer, so row objects must keep the
            // names PresentDataCreate gives them.
            l_ItemNo = int.Parse(a_Obj.name);
            l_Present = CParamManager.Instance.m_PresentParam.GetPresentData(l_ItemNo);
        }
        // Cleared on every press, so a press that selects nothing leaves an empty selection and no
        // state change.
        m_SaveData.m_SelectPresentParam.Clear();
        switch (a_ButtonObj.name)
        {
            // Collects the presents passing the current filter. Exactly one item or material goes
            // to ePROG_RECEIVE, one costume or accessory goes to the give flow, more than one goes
            // to bulk receive, and none changes nothing.
            case "All":
                int l_iButtonNo = m_ButtonList.GetSelectIdx();
                int l_PresetMax = CParamManager.Instance.m_PresentParam.GetPresentMax();
                for (int i = 0; i < l_PresetMax; ++i)
                {
                    l_Present = CParamManager.Instance.m_PresentParam.GetPresentData(i);
                    //フィルターに引っかかるデータはやめる
                    switch ((eSORT_FILTER)l_iButtonNo)
                    {
                        case eSORT_FILTER.eALL:
                            //無ければ通る
                            m_SaveData.m_SelectPresentParam.Add(l_Present);
                            break;
                        case eSORT_FILTER.eCOS_ACC:
                            if (isCostumeOrAcc(l_Present))
                            {
                                m_SaveData.m_SelectPresentParam.Add(l_Present);
                            }
                            break;
                        case eSORT_FILTER.eITEM:
                            if (isItem(l_Present))
                            {
                                m_SaveData.m_SelectPresentParam.Add(l_Present);
                            }
                            break;
                        case eSORT_FILTER.eMATERIAL:
                            if (isMaterial(l_Present))
                            {
                                m_SaveData.m_SelectPresentParam.Add(l_Present);
                            }
                            break;
                    }
                }
                if (m_SaveData.m_SelectPresentParam.Count == 1)
                {
                    if (isItem(m_SaveData.m_SelectPresentParam[0]) || isMaterial(m_SaveData.m_SelectPresentParam[0]))
                    {
                        l_ProgNo = (int)eMAIN_PROG.ePROG_RECEIVE;
                    }
                    else
                    {
                        l_ProgNo = (int)eMAIN_PROG.ePROG_PRESENT_START_CHECK;
                    }
                }
                else if (m_SaveData.m_SelectPresentParam.Count > 1)
                {
                    l_ProgNo = (int)eMAIN_PROG.ePROG_ALL_RECEIVE;
                }

                
                break;
            case "Receive":
                // While DEBUG_isTry is set, this button previews the present instead of receiving
                // it, and the selection stays empty.
                if (DEBUG_isTry)
                {
                    m_CharaPreviewAll.Setup(l_Present.obj_id, l_Present.mst_wear_color_id);
                    m_CharaPreviewAll.StartPreview();
                }
                else
                {
                    //アイテムタイプ
                    m_SaveData.m_SelectPresentParam.Add(l_Present);
                    l_ProgNo = (int)eMAIN_PROG.ePROG_RECEIVE;
                }

                break;
            // A preview does not add to the selection, so the main state is left unchanged.
            case "Try":
                m_CharaPreviewAll.Setup(l_Present.obj_id, l_Present.mst_wear_color_id);
                m_CharaPreviewAll.StartPreview();

                break;
            case "Present":
                // A single present given to the idol goes to the confirmation flow in
                // PresentStartCheckExec.
                m_SaveData.m_SelectPresentParam.Add(l_Present);
                l_ProgNo = (int)eMAIN_PROG.ePROG_PRESENT_START_CHECK;
                break;

        }
        // Everything here runs only when something was selected: mask input, clear the added-wear
        // list that IdolActionExec later reads, record the closet size and send the IDs.
        if (m_SaveData.m_SelectPresentParam.Count > 0)
        {
            //操作不能
            CControlMask.Instance.SetActive(true);
            CParamManager.Instance.m_LocalParam.GetSaveAddWear().Clear();
            // This captured size is the "before" figure in every closet-expanded message.
            m_SaveData.m_iBefClosetfNum = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().max_closet;

            List<string> l_UsrPresentIDs = new List<string>();
            foreach (CAsGetPresentBox checkData in m_SaveData.m_SelectPresentParam)
            {
                l_UsrPresentIDs.Add(checkData.usr_present_id);
            }
            // The receive requests in every flow use these IDs, so they must be set before
            // m_iMainProg changes.
            m_PresentNetwork.SetCheckPresentBoxArg(l_UsrPresentIDs.ToArray());

            // The new state's handler runs on the next Update, and Update resets the sub step to 0
            // because the state changes.
            m_iMainProg = l_ProgNo;
        }
    }

    /// <summary>
    /// Number of whole expansion steps left before CHARACTER_LACK_UP_LIMIT. With a limit of 100, a
    /// closet of 75 and a step of 10, it returns 25 / 10 = 2; the remainder is dropped.
    /// </summary>
    private int GetClosetUpCnt()
    {
        int l_NowClosetNum = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().max_closet;
        //データベースからキャラクターマックスを引っ張る
        int l_ClosetLimit = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_LIMIT.int_value;

        int l_ClosetUpNum = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value;

        int l_ClosetUpAbleNum = l_ClosetLimit - l_NowClosetNum;
        int l_ClosetUpCnt = l_ClosetUpAbleNum / l_ClosetUpNum;
        return l_ClosetUpCnt;
    }
    /// <summary>
    /// True when current costumes plus the selected costumes and accessories fit in the idol's
    /// current closet.
    /// </summary>
    private bool GetClosetFreeCheck()
    {
        

        int l_ReciveNum = m_SaveData.GetReciveCosAccDataCnt( this );
        int l_CurrentCos = CParamManager.Instance.m_CostumeParam.GetSelectIdolCostumeMax() + l_ReciveNum;
        int l_ClosetMax = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().max_closet;
        if (l_CurrentCos <= l_ClosetMax)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns 0 when the selection already fits. Otherwise it returns the smallest n for which n
    /// expansion steps cover the shortfall, found by raising n until (shortfall - 1) / (step * n)
    /// is 0.
    /// </summary>
    private int GetClosetUpReciveNum()
    {
        int l_ClosetUpNum = 0;

        int l_ReciveNum = m_SaveData.GetReciveCosAccDataCnt(this);
        int l_CurrentCos = CParamManager.Instance.m_CostumeParam.GetSelectIdolCostumeMax() + l_ReciveNum;
        int l_ClosetMax = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().max_closet;
        if (l_CurrentCos <= l_ClosetMax)
        {
            return l_ClosetUpNum;
        }
        // With a shortfall of 25 and a step of 10: n = 1 gives 24 / 10 = 2, n = 2 gives 24 / 20 =
        // 1, and n = 3 gives 24 / 30 = 0, so 3 is returned.
        l_ClosetUpNum = 1;
        //足りてない衣装棚
        int l_iSabunCount = l_CurrentCos - l_ClosetMax;
        bool l_isFlag = false;
        while (!l_isFlag)
        {
            int l_ClosetUpCosCnt = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_NUM.int_value;
            int l_cnt = (l_iSabunCount - 1) / (l_ClosetUpCosCnt * l_ClosetUpNum);
            if (l_cnt != 0)
            {
                ++l_ClosetUpNum;
            }
            else
            {
                l_isFlag = true;
            }
        }
        
        return l_ClosetUpNum;
    }
    /// <summary>
    /// True when current costumes plus the selected costumes and accessories stay within
    /// CHARACTER_LACK_UP_LIMIT, meaning enough expansions could make everything fit.
    /// </summary>
    private bool ClosetUpLimitReciveCheck()
    {
        int l_ReciveNum = m_SaveData.GetReciveCosAccDataCnt(this);
        int l_CurrentCos = CParamManager.Instance.m_CostumeParam.GetSelectIdolCostumeMax() + l_ReciveNum;
        int l_ClosetUpLimit = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_LIMIT.int_value;
        if (l_CurrentCos <= l_ClosetUpLimit)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Stones still missing for a_ClosetUpNum expansion steps, or 0 when enough are held. With a
    /// cost of 30 per step, 2 steps and 45 stones held, it returns 60 - 45 = 15.
    /// </summary>
    private int GetClosetUpStarShortageNum(int a_ClosetUpNum)
    {
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        int l_iMyStarStone = CParamManager.Instance.m_PlayerParam.GetAllStarStoneNum();

        int l_iClosetStarStone = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value * a_ClosetUpNum;
        if (l_iMyStarStone >= l_iClosetStarStone)
        {
            return 0 ;
        }
        
        return l_iClosetStarStone - l_iMyStarStone;
    }
    /// <summary>
    /// True when the stones held cover a_ClosetUpNum steps at the configured cost; for 0 steps the
    /// cost is 0, so the result is true.
    /// </summary>
    private bool ClosetUpStarCheck(int a_ClosetUpNum)
    {
        CAsGetMyCharacter pOwnChara = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        int l_iMyStarStone = CParamManager.Instance.m_PlayerParam.GetAllStarStoneNum();

        int l_iClosetStarStone = CTableManager.Instance.m_MstConfig.mst_config.CHARACTER_LACK_UP_USE_STONE.int_value * a_ClosetUpNum;
        if (l_iMyStarStone >= l_iClosetStarStone)
        {
            return true;
        }
        return false;
    }
    
    /* ------------------------------------------------------------------------- *
     *  @brief  戻るボタン
     * ------------------------------------------------------------------------- */
    // 戻るボタン押下
    public void TouchBackButton(CBackButtonView a_Back) {
        // Only requests the change; MainExec acts on it, and only while the scene is in the MAIN
        // state.
        CControlMask.Instance.SetActive(true);
        m_iSceneID =  (int)EScene.Home;
    }

    // シーン移動
    public void ChangeScene(CCommonMenu a_menu) {
        // The scene ID comes from the menu entry and is applied by MainExec like the back
        // button's.
        CControlMask.Instance.SetActive(true);
        m_iSceneID= a_menu.m_SceneID;
        Debug.Log("Change Scene:" + a_menu.m_SceneID);
    }
    
    /* ------------------------------------------------------------------------- *
     *  @brief  ステータスから
     * ------------------------------------------------------------------------- */
    // シーン移動
    public void ChangeStatusScene(CCommonStatus a_status) {

        // Uses the scene ID held by the status view and goes through the same MAIN-state check as
        // the other scene requests.
        CControlMask.Instance.SetActive(true);
        m_iSceneID = a_status.m_SceneID;
        Debug.Log("Change Scene:" + a_status.m_SceneID);

    }
}
