/*
 * Drives the costume list window. It seeds and saves the thumbnail sort order, keeps the
 * selected-count and sell-value labels current every frame, shows the shelf fill count, and runs a
 * multi-step sell flow. Update runs SellModeProc before SelectLabelUpdate, so the flow reads
 * selection totals computed on the previous frame. OnSellClick arms the flow, and SellModeProc
 * then steps m_iSubProgress through popup checks for locked or equipped costumes, a sell
 * confirmation, the coin cap and the star crystal cap before sending the sell request through
 * CCostumeListNetwork and refreshing the list. SetNow prepares the window for use, and Release
 * writes the sort order back to save data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CCostumeList : CWindowBase {
    [SerializeField]
    private CCostumeThumbList m_CostumeThumbList;
    [SerializeField]
    private CCostumeListNetwork m_CostumeListNetwork;
    [SerializeField]
    private UILabel m_SelectNumLabel;
    [SerializeField]
    private UILabel m_SellCoinLabel;
    [SerializeField]
    private UISprite m_ShelfIcon;
    [SerializeField]
    private UILabel m_ShelfNum;
    [SerializeField]
    private CPopup m_PopupWindow;

    /// <summary>
    /// Names and user wear IDs of the selected costumes, rebuilt from scratch by SelectLabelUpdate
    /// every frame and handed out as copies by the getters below.
    /// </summary>
    private List<string> m_SelectCosName = new List<string>();
    private List<string> m_SelectCosID = new List<string>();
    /// <summary>
    /// True while the sell flow runs; only OnSellClick sets it, and only the final step of
    /// SellModeProc clears it.
    /// </summary>
    private bool m_bSellMode = false;
    /// <summary>
    /// Current step of SellModeProc; its integer values follow eSELL_PROG order, so 8 is
    /// eNET_START_SELL and 11 is eEND.
    /// </summary>
    private int m_iSubProgress = 0;
    private string m_LockWarning = string.Empty;
    /// <summary>
    /// Confirmation text rebuilt on each pass through step 2 from the current selection count,
    /// total value and rarity.
    /// </summary>
    private string m_SellWarining = string.Empty;
    private string m_RareWarning = string.Empty;
    private string m_CoinWarning = string.Empty;
    private string m_PieceWarning = string.Empty;
    private string m_ShelfWarning = string.Empty;
    /// <summary>
    /// Count of selected icons as of the last SelectLabelUpdate; it gates OnSellClick and the
    /// empty-selection check in step 2.
    /// </summary>
    private int m_iSelectCosCnt = 0;

    /// <summary>
    /// Ordinals 0 to 11 match the literal case numbers in SellModeProc; reaching eEND (11) resets
    /// the flow to step 0.
    /// </summary>
    public enum eSELL_PROG {
        eLOCK_SET_CHECK,        // ロックされている衣装をチェックする
        eLOCK_SET_DISP,         // ロックされている衣装を表示
        eRARE_CHECK,            // レア以上を売全しようとしているのでチェックする
        eSELL_CHECK_DISP,       // 売却確認表示
        eCOIN_MAX_CHECK,        // コインがオーバーしてしまうのでチェックする
        eCOIN_MAX_DISP,         // コインがオーバーするメッセージ
        ePIECE_MAX_CHECK,       // もち切れないかをチェック
        ePIECE_MAX_DISP,        // もち切れないメッセージ
        eNET_START_SELL,        // 売却
        eNET_UPDATE,            // 更新受信
        eSELL_END,              // 売却終了
        eEND,
    };

    public enum eMOVE_PROG {
        eSHELF_CHECK,       // アイドルの衣装棚が含まれているかをチェック
        eSHELF_DISP,        // アイドル衣装棚が含まれているというメッセージの表示
        eMOVE_NONE_CHECK,   // 選択衣装がない
        eMOVE_NONE,         // 選択衣装がないメッセージ表示
        eEND,
    }

    /// <summary>
    /// eSTART aliases eSELL (0), so eMAX, which follows eSTART, gets the value 1.
    /// </summary>
    public enum eVIEW_TYPE {
        eSELL = 0,
        eLOCK_SET,
        eCOSTUME,

        eSTART = eSELL,
        eMAX,
    }

    // Use this for initialization
    void Start () {
        // Fixed popup texts; m_PieceWarning is a format string whose {0} is filled in step 6.
        m_LockWarning  = "選択状態の衣装に「ロックされている衣装」\nまたは「衣装セットに登録されている衣装」\nが含まれています。\n\nこれらの衣装の選択状態を解除して\n売却処理を続行しますか？";
        m_RareWarning  = "※売却対象に★★以上の衣装が含まれています。\n「はい」を選ぶとキャンセルはできません。";
        m_CoinWarning  = "コインの所持数が上限に到達する為、\n売却を実行しても全てのコインを受け取る事が\nできません。\n\nこのまま売却を行ってもよろしいですか？";
        m_ShelfWarning = "選択状態の衣装に「アイドル用衣装棚」の\n衣装が含まれています。\n※衣装の移動は「共用衣装棚」からしか行えません。\n\n衣装の選択状態を解除して移動処理を続行しますか？";
        m_PieceWarning = "スタークリスタルの最大所持数は\n「{0}個」です。\n持ち切れない分は受け取りBOXに送りました。\n\n※受け取りBOXは新しい順に\n50個まで表示されます。\n50個を超えた分は見えているものを\n受け取ることで順次表示されます。";
    }

    /// <summary>
    /// Seeds the thumbnail list with the sort indices stored in user data, builds the list and
    /// zeroes the labels; Release writes those indices back, which keeps the sort across visits.
    /// </summary>
    public void SetNow() {
        m_CostumeThumbList.SetIconViewType( CCostumeIcon.eVIEW_TYPE.eSTART );
        m_CostumeThumbList.ClearDefaultIdx();
        
        // Loads the saved user data before reading it, so cosListSort holds what Release last
        // saved.
        CMonoSingleton<CSaveDataManager>.Instance.Load< CUserParameter >(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CUserParameter param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        for(int i = 0;i < param.cosListSort.Length;i++) {
            m_CostumeThumbList.AddDefaultIdx(param.cosListSort[i]);
        }
        
        // Setup runs only after every saved index has been added, so the list is built in the
        // saved order.
        m_CostumeThumbList.Setup();
        m_SelectNumLabel.text = "0";
        m_SellCoinLabel.text = "0枚";
        
        UpdateShelfNum();
    }

    /// <summary>
    /// The order matters: the sell flow sees m_iSelectCosCnt from the previous frame, and the
    /// labels then pick up any deselection the flow made this frame.
    /// </summary>
    void Update () {
        SellModeProc();
        SelectLabelUpdate();
    }

    /// <summary>
    /// Advances the sell flow by at most one step per frame. Each popup step repeats until
    /// GetPushButton reports OK or NO, and NO always jumps to eEND. The control mask is turned off
    /// before a popup opens and back on when the popup closes.
    /// </summary>
    void SellModeProc() {
        if(m_bSellMode == false) {
		    return;
        }
        switch(m_iSubProgress) {
        case 0:
            {
                // 売却チェック
                int setProg = (int)eSELL_PROG.eRARE_CHECK;
                // If any selected icon is locked (lock_state 1) or equipped, the yes/no warning
                // opens. The break only leaves the foreach, and if no such icon is found the flow
                // goes straight to step 2.
                foreach( CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList() ) {
		            if( icon.SelectState == true ) {
                        if( icon.m_Wear.lock_state == 1 ||
                            icon.m_bEquip == true ) {
                            CMonoSingleton<CControlMask>.Instance.SetActive(false);
                            m_PopupWindow.Create( m_LockWarning, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
                            m_PopupWindow.PlayViewAnimation(true);
                            setProg = (int)eSELL_PROG.eLOCK_SET_DISP;
                            break;
                        }
		            }
	            }
                m_iSubProgress = setProg;
            }
            break;
        case 1: // ロックされている衣装を表示とその応答処理
        {
	            int nextProg    = 0;
	            bool canNext    = false;
	            // OK deselects every locked or equipped costume and continues to the summary,
	            // which can leave the selection empty; step 2 handles that case. If no button is
	            // pressed, this step repeats next frame.
	            if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
		            foreach( CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList() ) {
			            if( icon.SelectState == true ) {
				            if( icon.m_Wear.lock_state == 1 ||
				                icon.m_bEquip == true ) {
					            icon.SelectState = false;
				            }
			            }
		            }
		            canNext = true;
		            nextProg = (int)eSELL_PROG.eRARE_CHECK;
	            }
	            else if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO) {
		            canNext = true;
		            nextProg = (int)eSELL_PROG.eEND;
	            }
	
	            if(canNext == true) {
		            m_iSubProgress = nextProg;
		
		            CMonoSingleton<CControlMask>.Instance.SetActive(true);
		            m_PopupWindow.PlayViewAnimation(false);
	            }
        }
            break;
        case 2: // 売却確認のメッセージ表示
            // Proceeds only on a frame where the popup reports IsPlayingAnimation as true;
            // otherwise it waits.
            if(m_PopupWindow.IsPlayingAnimation() == true) {
                // An empty selection, for example after step 1 deselected everything, shows an OK
                // popup and skips to step 10 without selling.
                if(m_iSelectCosCnt == 0) {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_PopupWindow.Create("選択されている衣装がありません。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                    m_PopupWindow.PlayViewAnimation(true);
                    m_iSubProgress = 10;
                }else{
                    // 売却前チェック表示
                    bool bRare = false;
                    // Recounts from the icons instead of using m_iSelectCosCnt; sellVal is the sum
                    // of CalcSellWear over the selected costumes.
                    int cnt = 0;
                    int sellVal = 0;
                    int starNum = 0;

                    foreach (CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList()) {
                        if (icon.SelectState == true) {
                            ++cnt;
                            sellVal += CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcSellWear(icon);
                            starNum += icon.m_Wear.stone_crumb;
                            // Any rarity id above 1 appends the rare warning; for example,
                            // selected ids 1, 1 and 2 set bRare.
                            if (icon.m_Wear.mst_wear_rarity_id > 1) { // 第２ランク
                                bRare = true;
                            }
                        }
                    }
                    m_SellWarining = "売却を行います。よろしいですか？\n\n";
                    m_SellWarining += "売却する衣装の数：" + cnt.ToString() + "\n";

                    m_SellWarining += "売却総額：" + CMonoSingleton<CParamManager>.Instance.m_PlayerParam.NumToCommaNumConv(sellVal) + "枚\n";

                    if (bRare == true) {
                        m_SellWarining += "\n" + m_RareWarning;
                    }

                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    m_PopupWindow.Create(m_SellWarining, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
                    m_PopupWindow.PlayViewAnimation(true);
                    m_iSubProgress = 3;
                }
            }
            break;
        case 3: // 売却最終確認とその応答処理を行う
            {       
                int nextProg = 0;
                bool flag = false;

                // OK moves on to the coin cap check; NO ends the flow without selling.
                if( m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
                    flag = true;
                    nextProg = (int)eSELL_PROG.eCOIN_MAX_CHECK;
                    
                } else if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO) {
                    flag = true;
                    nextProg = (int)eSELL_PROG.eEND;
                }
                if(flag) {
                    m_iSubProgress = nextProg;
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_PopupWindow.PlayViewAnimation(false);
                }
            }
            break;
        case 4: // コインがオーバーしてしまうで一応チェック
            if(m_PopupWindow.IsPlayingAnimation() == true) {
                // コインがオーバーするかチェック
                int sellVal = 0;
                foreach (CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList()) {
                    if (icon.SelectState == true) {
                        sellVal += CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcSellWear(icon);
                    }
                }
                // Warns when the payout would push coins past COIN_MAX. With 990 held, 20 from the
                // sale and a cap of 1000, the total of 1010 exceeds the cap and the yes/no popup
                // opens; a total of exactly 1000 goes straight to step 6.
                if (sellVal + CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num > CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.COIN_MAX.int_value) {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false); 
                    m_PopupWindow.Create(m_CoinWarning, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
                    m_PopupWindow.PlayViewAnimation(true);
                    m_iSubProgress = 5;
                } else {
                    m_iSubProgress = 6;
                }
            }
            break;
        case 5: // コインオーバーのメッセージと応答
            {
    	        int nextProg    = 0;
	            bool canNext    = false;
	            // OK continues to the star crystal check even though some coins will not be
	            // received.
	            if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
		            canNext     = true;
                    nextProg    = (int)eSELL_PROG.ePIECE_MAX_CHECK;
	            } else if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO) {
		            canNext     = true;
                    nextProg    = (int)eSELL_PROG.eEND;
	            }
	            if(canNext == true) {
		            CMonoSingleton<CControlMask>.Instance.SetActive(true);
		            m_iSubProgress = nextProg;
		            m_PopupWindow.PlayViewAnimation(false);
	            }
            }
            break;
        case 6: // ★がオーバーしてしまうのでそのチェック
            if(m_PopupWindow.IsPlayingAnimation() == true) {
                // スタークリスタルの数がオーバーするかチェック
                int stone = 0;
                foreach (CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList()) {
                    if (icon.SelectState == true) {
                        stone += icon.m_Wear.stone_crumb;
                    }
                }
                // Sums stone_crumb over the selected costumes and asks CheckStoneMax whether the
                // resulting crystals would pass the cap; if not, the flow moves straight to
                // sending the request.
                if(CheckStoneMax(stone) == true) {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    var mstdata = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config;
                    // Only {0} appears in m_PieceWarning, so the text shows STONE_MAX_NUM.
                    string warn = String.Format(m_PieceWarning, mstdata.STONE_MAX_NUM.int_value, mstdata.PRESENTBOX_COUNT_MAX.int_value);
                    m_PopupWindow.Create(warn , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
                    m_PopupWindow.PlayViewAnimation(true);
                    m_iSubProgress = 7;
                } else {
                    m_iSubProgress = 8;
                }
            }
            break;
        case 7: // 上限オーバーのメッセージと応答
            {
                int nextProg = 0;
                bool canNext = false;
                // OK goes on to send the sell request; NO ends the flow without selling.
                if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
                    canNext = true;
                    nextProg = (int)eSELL_PROG.eNET_START_SELL;
                } else if (m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO) {
                    canNext = true;
                    nextProg = (int)eSELL_PROG.eEND;
                }
                if (canNext == true) {
                    CMonoSingleton<CControlMask>.Instance.SetActive(true);
                    m_iSubProgress = nextProg;
                    m_PopupWindow.PlayViewAnimation(false);
                }
            }
            break;
        case 8: // 売却リクエスト発信
            {
                // 衣装IDの配列を作る
                List<string> targetId = new List<string>();
                // Collects the usr_wear_id of each selected icon in list order. The array must be
                // stored on the network object before Request is called, because the request sends
                // that stored argument.
                foreach( CCostumeIcon icon in m_CostumeThumbList.GetCostumeIconList() ) {
                    if( icon.SelectState == true ) {
                        targetId.Add( icon.m_Wear.usr_wear_id );
                    }
                }

                m_CostumeListNetwork.SetSellWearArg( targetId.ToArray() );
                m_CostumeListNetwork.Request( (int)CCostumeListNetwork.eREQUEST_TYPE.eREQUEST_SELL );

                 // Moves on at once; step 9 polls until the request finishes.
                 m_iSubProgress = (int)eSELL_PROG.eNET_UPDATE;
            }
            break;
        case 9: // 更新設定
            // This step repeats while isRequest is true. Afterwards it clears the selection,
            // re-sorts the list and refreshes the shelf count before showing the completion popup.
            if( m_CostumeListNetwork.isRequest() == false ) {
                // 選択衣装を選択解除
                m_CostumeThumbList.SelectIconRelease();

                SortProc();
                UpdateShelfNum();

                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                m_PopupWindow.Create( "売却が完了しました！", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
                m_PopupWindow.PlayViewAnimation(true);
                m_iSubProgress = 10;
            }
            break;
        case 10:    // 売却終了確認メッセージ
            // Both the completion popup and the empty-selection popup end here; OK refreshes the
            // player status display before the flow ends.
            if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
                CMonoSingleton<CPlayerStatus>.Instance.SetNow();
                
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                m_PopupWindow.PlayViewAnimation(false);
                m_iSubProgress = (int)eSELL_PROG.eEND;
            }
            break; 
        case 11:
                // Resets to step 0 so the next OnSellClick starts again from the lock check.
                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                m_bSellMode = false;
                m_iSubProgress = 0;
            break;
        }
    }

    // ★の最大値を超えているかチェック
    private bool CheckStoneMax(int a_iAddPiece) {
        // Returns true when the crystals gained would exceed STONE_MAX_NUM. New crumbs plus the
        // held count of the item with master id 3 are integer-divided by STAR_CRYSTAL_CRUMB_NUM.
        // With 7 new crumbs, 5 held and a rate of 10, 12/10 gives 1, so 99 owned against a cap of
        // 99 returns true. A missing item counts as 0 held.
        CAsItem item = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataFromMstID(3);
        int addStar = a_iAddPiece;
        if (item != null) {
            addStar += item.num;
        }
        int iCalcNum = addStar / CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.STAR_CRYSTAL_CRUMB_NUM.int_value;
        int allStarNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
        if (allStarNum + iCalcNum > CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.STONE_MAX_NUM.int_value) {
            return true;
        }
        return false;
    }

    public void OnSellClick() {
        // Starts the flow only when the previous frame's label update found at least one selected
        // costume; the mask stays on until a popup or step 11 turns it off.
        if(m_iSelectCosCnt > 0) {
            CMonoSingleton<CControlMask>.Instance.SetActive(true);
            m_bSellMode = true;
        }
    }

    public void OnIconClick( GameObject a_Obj ) {
        // Plays a sound effect, then toggles the clicked icon's selection; the count and total
        // pick up the change in the next SelectLabelUpdate.
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8 , 1, false, 0, false, 0);
        a_Obj.GetComponent<CCostumeIcon>().SelectState = !a_Obj.GetComponent<CCostumeIcon>().SelectState;
    }

    public void SelectLabelUpdate () {
        // Rebuilds the selection lists, the count and the coin label from the icons on every
        // frame; the coin total is the sum of CalcSellWear, shown comma-formatted.
        int sellVal = 0;

        m_iSelectCosCnt = 0;
  
        m_SelectCosName.Clear();
        m_SelectCosID.Clear();
        
        foreach(CCostumeIcon costume in m_CostumeThumbList.GetCostumeIconList()) {
            if( costume.SelectState == true ) {
                string name = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeName( costume.m_Wear );
                m_SelectCosName.Add( name );
                m_SelectCosID.Add( costume.m_Wear.usr_wear_id );

                sellVal += CMonoSingleton<CParamManager>.Instance.m_CostumeParam.CalcSellWear(costume);
                ++m_iSelectCosCnt;
            }
        }

        m_SelectNumLabel.text = m_iSelectCosCnt.ToString();
        m_SellCoinLabel.text = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.NumToCommaNumConv(sellVal) + "枚";
    }

    public string[] GetSelectCostumeName() {
        // ToArray returns a new array, so callers cannot modify the stored list.
        return m_SelectCosName.ToArray();
    }

    public string[] GetSelectCostumeID() {
        return m_SelectCosID.ToArray();
    }

    public int GetSelectCostumeCnt() {
        // Asks the thumbnail list directly, so the result can differ from m_iSelectCosCnt until
        // the next Update.
        return m_CostumeThumbList.GetSelectCnt();
    }

    public void AllSelectCursorHide() {
        m_CostumeThumbList.AllSelectCursorHide();
    }

    // ソートの実行
    public void SortProc() {
        m_CostumeThumbList.OnSortOKClick();
    }

    // 棚表示の数を更新
    public void UpdateShelfNum() {
        string ownerUID = m_CostumeThumbList.GetShelfUser();
        string countStr = string.Empty;
        string maxStr = string.Empty;
        // Owner "0" shows the total from GetMaterialAllMax against an unlimited maximum; any other
        // owner shows that idol's shelf count against its max_closet. Each branch also sets its
        // own icon sprite and outline color.
        if (ownerUID == "0") {
            countStr = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialAllMax().ToString();
            maxStr = "∞";
            m_ShelfIcon.spriteName = "tex_31mana_boxctn_001";
            m_ShelfNum.effectColor = new Color( 0.32156864f, 0.56078434f, 1.0f );
        }
        else {
            countStr = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetShelfCount(ownerUID).ToString();
            maxStr = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(ownerUID).max_closet.ToString();
            m_ShelfIcon.spriteName = "tex_31mana_boxctn_002";
            m_ShelfNum.effectColor = new Color( 1.0f , 0.45490196f, 0.7137255f);
        }

        // Displayed as count/max, for example 12/30.
        m_ShelfNum.text = countStr + "/" + maxStr;
    }

    public void Release() {
        // Copies the popup sort index into each existing cosListSort slot, saves user data and
        // then releases the thumbnail list; SetNow reads these indices back.
        var playerParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        for(int i = 0;i < playerParam.cosListSort.Length;i++) {
            playerParam.cosListSort[i] = m_CostumeThumbList.m_PopupSort.GetPopupSortListIndex( i );
        }
        CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

        m_CostumeThumbList.Release();
    }
}
