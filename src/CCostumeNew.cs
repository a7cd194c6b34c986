/*
 * Runs the costume editing scene as a state machine stepped once per frame. Update does nothing
 * while m_Network has a request outstanding; otherwise it moves through the start request, panel
 * setup, intro animations and fade, and then rests in eUPDATE. UI callbacks mostly set fields such
 * as m_eProgress, m_ePopupMode, m_iCardSelcet or m_iNextSceneID, and Update acts on them on later
 * frames. Wear selections queue up in two parallel lists, and UpdatePreview drains them, applying
 * only the newest entry to both previews. The popup, ranking and equip flows share m_iSubProgress,
 * which returns to 0 when each flow finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CCostumeNew : CSceneBase {
    /// <summary>
    /// Passed in through CSceneBase.m_CreateParam; when present, FuncSetup takes the starting set
    /// number from the coordinate whose id is m_usr_coordinate_id.
    /// </summary>
    public class CCostumeNewCreateParam : CSceneBase.CCreateSceneParameter {
        public string m_usr_coordinate_id = string.Empty;

        public string[] m_usr_wear_id_list = new string[7];
    }
    private enum eMODE
    {
        eCODE,
        eWEAR
    }
    private enum ePOPUP
    {
        eRANKING,
        eEQUIP,
        eCANCEL,
        eMAX
    }
    /// <summary>
    /// Top-level steps for Update. eNETWORK through eUPDATE run in order by incrementing, so the
    /// order of these values matters. eMAX matches no case in Update, so it halts the machine after
    /// the scene change.
    /// </summary>
    private enum ePROG
    {
        eNETWORK,
        eSETUP,
        eSETUP_WAIT,
        eFADE_WAIT,
        eUPDATE,
        eCHANGE_SCENE,
        ePOPUP,
        eMOVE_WAIT,
        eRANKING,
        eEQUIP,
        eMAX
    }
    public CCostumeNewNetwork m_Network;
    public CCostumeNewCodeCardWindow m_PanelCard;
    public CCostumeNewEquipWindow m_PanelEquip;
    public CCostumeNewWearSelectWindow m_PanelWear;
    public CCharacterPreview m_Preview;
    public CCharacterPreviewAll m_PreviewAll;
    public CPopup m_Popup;
    public UIButton m_CodeChange;
    public UILabel m_CodePoint;
    public Animator m_Anim;
    private bool m_bPlayInit;
    public Animator m_BackAnim;
    public UISprite m_BackTitle;
    public UILabel m_BackText;
    public Animator m_DiffAnim;
    public UILabel m_DiffNum;
    /// <summary>
    /// Icon currently being dragged, set on drag start and cleared on drag end, so the matching
    /// wear can be disabled and then re-enabled in the equip panel.
    /// </summary>
    private CCostumeIcon m_DragIconBase;
    private CCostumeNew.ePROG m_eProgress;
    /// <summary>
    /// Step counter shared by FuncStartNetwork, FuncPopup, FuncRanking and FuncEquip; each flow
    /// expects it to be 0 when entered.
    /// </summary>
    private int m_iSubProgress;
    /// <summary>
    /// Pending preview requests, kept in step with m_SelectMode: every call site adds one entry to
    /// each list, so their counts match and the last entries belong together.
    /// </summary>
    private List<List<CAsWear>> m_SelectList = new List<List<CAsWear>>();
    private List<bool> m_SelectMode = new List<bool>();
    private CCostumeNew.eMODE m_eMode;
    /// <summary>
    /// Target scene; -1 means stay. Any other value makes FuncUpdate return true and starts the
    /// exit fade.
    /// </summary>
    private int m_iNextSceneID = -1;
    private CCostumeNew.ePOPUP m_ePopupMode = CCostumeNew.ePOPUP.eMAX;
    /// <summary>
    /// Card number parsed from the pressed card's name by onRankingButton or onEquipButton, then
    /// read by FuncRanking and FuncEquip.
    /// </summary>
    private int m_iCardSelcet = -1;
    /// <summary>
    /// Resource manager handle for the card binary being sent to ranking; -1 when none is held.
    /// </summary>
    private int m_iLoadRankingIndex = -1;
    private void Start()
    {
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        CMonoSingleton<CCommonStatus>.Instance.SetUseAllStatusView(true);
        CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive(false);
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, 5, 5, false, 0, false, 0);
    }
    private void Update()
    {
        // While a request is pending, every state pauses, so a flow that issues a request resumes
        // only after the response is handled.
        if (this.m_Network.isRequest())
        {
            return;
        }
        switch (this.m_eProgress)
        {
        case CCostumeNew.ePROG.eNETWORK:
            if (this.FuncStartNetwork())
            {
                // Advances to eSETUP only after FuncStartNetwork has issued its request and that
                // request has completed.
                this.m_eProgress++;
            }
            break;
        case CCostumeNew.ePROG.eSETUP:
            if (this.FuncSetup())
            {
                CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(true);
                CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(true);
                this.m_eProgress++;
            }
            break;
        case CCostumeNew.ePROG.eSETUP_WAIT:
            // Waits until IsPlayingAnimation returns true; for the window animator that means its
            // last played state has reached its end, or nothing has been played yet.
            if (this.IsPlayingAnimation())
            {
                CMonoSingleton<CFadeManager>.Instance.FadeOut(0.3f, 0);
                this.m_eProgress++;
            }
            break;
        case CCostumeNew.ePROG.eFADE_WAIT:
            if (!CMonoSingleton<CFadeManager>.Instance.IsFade())
            {
                this.m_BackAnim.Play("CostumeNewBackTitleIn");
                // Input stays blocked by the mask from Start until the intro fade has finished.
                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                this.m_eProgress++;
            }
            break;
        case CCostumeNew.ePROG.eUPDATE:
            if (this.FuncUpdate())
            {
                CMonoSingleton<CFadeManager>.Instance.FadeIn(0.3f, 0);
                this.m_eProgress++;
            }
            break;
        case CCostumeNew.ePROG.eCHANGE_SCENE:
            // Besides the fade, a preview still loading also holds the scene change, because the
            // preview is released just below.
            if (!CMonoSingleton<CFadeManager>.Instance.IsFade() && !this.m_Preview.isLoad())
            {
                // IDs other than the four handled here go to ChangeScene with a null parameter.
                CSceneBase.CCreateSceneParameter cCreateSceneParameter = null;
                if (this.m_iNextSceneID == 15)
                {
                    cCreateSceneParameter = new CProfile.CProfileCreateParam();
                    CProfile.CProfileCreateParam profileParam = (CProfile.CProfileCreateParam)cCreateSceneParameter;
                    profileParam.m_iBackSceneID = 9;
                    profileParam.m_bOutFade = true;
                }
                else if (this.m_iNextSceneID == 8)
                {
                    cCreateSceneParameter = new CIdolSelect.CIdolSelectCreateParam();
                    CIdolSelect.CIdolSelectCreateParam idolSelectParam = (CIdolSelect.CIdolSelectCreateParam)cCreateSceneParameter;
                    idolSelectParam.m_iBackSceneID = 9;
                    idolSelectParam.m_bOutFade = true;
                }
                else if (this.m_iNextSceneID == 7)
                {
                    cCreateSceneParameter = new CManageMain.CManageCreateParam();
                    CManageMain.CManageCreateParam manageParam = (CManageMain.CManageCreateParam)cCreateSceneParameter;
                    manageParam.m_bFade = true;
                }
                else if (this.m_iNextSceneID == 35)
                {
                    cCreateSceneParameter = new CPhotoMode.CPhotoModeCreateParam();
                    CPhotoMode.CPhotoModeCreateParam photoModeParam = (CPhotoMode.CPhotoModeCreateParam)cCreateSceneParameter;
                    // With no selected coordinate, the id is sent as "0".
                    if (this.m_PanelCard.GetSelectCoordinate() != null)
                    {
                        photoModeParam.m_usr_coordinate_id = this.m_PanelCard.GetSelectCoordinate().usr_coordinate_id;
                    }
                    else
                    {
                        photoModeParam.m_usr_coordinate_id = "0";
                    }
                    CAsWear cAsWear = null;
                    // Fills every slot of the photo mode wear id array by position from the equip
                    // panel's next wear list; a null slot becomes "0".
                    for (int i = 0; i < photoModeParam.m_usr_wear_id_list.Length; i++)
                    {
                        cAsWear = this.m_PanelEquip.GetNextWear()[i];
                        if (cAsWear == null)
                        {
                            photoModeParam.m_usr_wear_id_list[i] = "0";
                        }
                        else
                        {
                            photoModeParam.m_usr_wear_id_list[i] = this.m_PanelEquip.GetNextWear()[i].usr_wear_id;
                        }
                    }
                }
                // The preview and the three panels are released before the scene changes, and eMAX
                // then stops any further step.
                this.m_Preview.Release();
                this.m_PanelWear.Release();
                this.m_PanelCard.Release();
                this.m_PanelEquip.Release();
                CMonoSingleton<CSceneManager>.Instance.ChangeScene(this.m_iNextSceneID, cCreateSceneParameter, false, 0f, 0, null);
                this.m_eProgress = CCostumeNew.ePROG.eMAX;
            }
            break;
        case CCostumeNew.ePROG.ePOPUP:
            if (this.FuncPopup())
            {
                // The popup flow itself sets m_eProgress to the next state; this reset only
                // readies the counter for the next flow.
                this.m_iSubProgress = 0;
            }
            break;
        case CCostumeNew.ePROG.eMOVE_WAIT:
            if (this.IsPlayingAnimation())
            {
                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                this.m_eProgress = CCostumeNew.ePROG.eUPDATE;
            }
            break;
        case CCostumeNew.ePROG.eRANKING:
            if (this.FuncRanking())
            {
                this.m_iSubProgress = 0;
            }
            break;
        case CCostumeNew.ePROG.eEQUIP:
            if (this.FuncEquip())
            {
                this.m_iSubProgress = 0;
            }
            break;
        }
    }
    private bool FuncStartNetwork()
    {
        switch (this.m_iSubProgress)
        {
        case 0:
            // Case 1 runs only after Update sees the request as no longer pending, so returning
            // true there means the start response has arrived.
            this.m_Network.Request((int)CCostumeNewNetwork.eREQUEST_TYPE.eREQUEST_START);
            this.m_iSubProgress++;
            break;
        case 1:
            this.m_iSubProgress = 0;
            return true;
        }
        return false;
    }
    private bool FuncSetup()
    {
        // The starting set comes from the create parameter's coordinate when one was passed;
        // otherwise it is the selected idol's current wear set.
        int a_iSetNo = 0;
        if (CSceneBase.m_CreateParam != null)
        {
            CCostumeNew.CCostumeNewCreateParam cCostumeNewCreateParam = (CCostumeNew.CCostumeNewCreateParam)CSceneBase.m_CreateParam;
            a_iSetNo = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCoordinate(cCostumeNewCreateParam.m_usr_coordinate_id).num;
        }
        else
        {
            CAsGetMyCharacter selectIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
            a_iSetNo = selectIdolParam.wear_set_num;
        }
        this.m_PanelCard.SetNow(a_iSetNo);
        this.m_PanelEquip.SetNow(a_iSetNo);
        this.m_PanelEquip.SetCallBack(new CCostumeNewEquipWindow.onIconDrop(this.UpdateDragPreview), new CCostumeNewEquipWindow.onIconDragStart(this.UpdateDragStartFunc), null);
        this.m_PanelEquip.SetDragActive(false);
        this.m_PanelWear.SetNow(CCostumeNewWearSelectWindow.eMODE.eCOSTUME, new CCostumeNewWearSelectWindow.onIconDragStart(this.UpdateDragStartFunc), new CCostumeNewWearSelectWindow.onIconDragEnd(this.UpdateDragEndFunc));
        this.UpdateCodePoint(true);
        // mst_class_id is reduced by 1 before it goes to the preview, so class 1 becomes index 0.
        this.m_Preview.SetClassID(CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1);
        // Seeds the preview queue with the current set and mode false; UpdatePreview applies it on
        // the first eUPDATE frame.
        this.m_SelectMode.Add(false);
        this.m_SelectList.Add(this.m_PanelEquip.GetPrevWear());
        return true;
    }
    private bool FuncUpdate()
    {
        this.UpdatePreview();
        // Rendering goes on every frame in eUPDATE; the state ends only when some callback has set
        // a target scene.
        return this.m_iNextSceneID != -1;
    }
    private bool FuncPopup()
    {
        switch (this.m_iSubProgress)
        {
        // Steps: 0 builds a yes/no popup for m_ePopupMode and plays it in; 1 unmasks input once it
        // is shown; 2 waits for any button, masks input and plays it out; 3 acts on the answer
        // once the out animation is done.
        case 0:
            if (this.m_ePopupMode == CCostumeNew.ePOPUP.eRANKING)
            {
                this.m_Popup.Create("この衣装セットをファン友用に登録しますか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
            }
            else if (this.m_ePopupMode == CCostumeNew.ePOPUP.eEQUIP)
            {
                this.m_Popup.Create("この衣装セットを着てもらいますか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
            }
            else if (this.m_ePopupMode == CCostumeNew.ePOPUP.eCANCEL)
            {
                this.m_Popup.Create("編集がキャンセルされます。\nよろしいですか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
            }
            this.m_Popup.PlayViewAnimation(true);
            this.m_iSubProgress++;
            break;
        case 1:
            if (this.m_Popup.IsPlayingAnimation())
            {
                CMonoSingleton<CControlMask>.Instance.SetActive(false);
                this.m_iSubProgress++;
            }
            break;
        case 2:
            if (this.m_Popup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE)
            {
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                this.m_Popup.PlayViewAnimation(false);
                this.m_iSubProgress++;
            }
            break;
        case 3:
            if (this.m_Popup.IsPlayingAnimation())
            {
                // An OK on ranking or equip hands control to FuncRanking or FuncEquip with input
                // still masked; any other button returns to eUPDATE.
                if (this.m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                {
                    switch (this.m_ePopupMode)
                    {
                    case CCostumeNew.ePOPUP.eRANKING:
                        CMonoSingleton<CControlMask>.Instance.SetActive(true);
                        this.m_eProgress = CCostumeNew.ePROG.eRANKING;
                        break;
                    case CCostumeNew.ePOPUP.eEQUIP:
                        CMonoSingleton<CControlMask>.Instance.SetActive(true);
                        this.m_eProgress = CCostumeNew.ePROG.eEQUIP;
                        break;
                    case CCostumeNew.ePOPUP.eCANCEL:
                        // Cancel returns to code mode: the equip panel drops its edits, and the
                        // previous wear is queued with mode false so the preview shows the
                        // unedited set again.
                        this.m_eMode = CCostumeNew.eMODE.eCODE;
                        this.m_CodeChange.isEnabled = true;
                        this.PlayAnimationWindow(false);
                        this.m_PanelEquip.Cancel();
                        this.m_SelectMode.Add(false);
                        this.m_SelectList.Add(this.m_PanelEquip.GetPrevWear());
                        this.UpdateCodePoint(false);
                        base.StartCoroutine(this.EnumPlayAnimation());
                        CMonoSingleton<CControlMask>.Instance.SetActive(true);
                        this.m_eProgress = CCostumeNew.ePROG.eMOVE_WAIT;
                        break;
                    }
                }
                else
                {
                    CMonoSingleton<CControlMask>.Instance.SetActive(false);
                    this.m_eProgress = CCostumeNew.ePROG.eUPDATE;
                }
                return true;
            }
            break;
        }
        return false;
    }
    private bool FuncRanking()
    {
        // Steps: 0 starts loading the selected card's image as binary; 1 waits for the load, then
        // sends the coordinate id and bytes with the ranking request; 2 runs after that response,
        // frees the binary and sends the follow-up request; 3 refreshes the card and returns to
        // eUPDATE.
        switch (this.m_iSubProgress)
        {
        case 0:
            this.m_iLoadRankingIndex = CMonoSingleton<CCoordinateCardResourceManager>.Instance.LoadBinary(this.m_iCardSelcet, CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);
            this.m_iSubProgress++;
            break;
        case 1:
            if (CMonoSingleton<CCoordinateCardResourceManager>.Instance.isLoadEnd(this.m_iLoadRankingIndex))
            {
                byte[] binary = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetBinary(this.m_iLoadRankingIndex);
                this.m_Network.SetEntryRankingArg(this.m_PanelCard.GetCoordinate(this.m_iCardSelcet).usr_coordinate_id, binary);
                this.m_Network.Request((int)CCostumeNewNetwork.eREQUEST_TYPE.eREQUEST_RANKING);
                this.m_iSubProgress++;
            }
            break;
        case 2:
            // The binary is freed only after the ranking request has completed, because Update
            // holds every state while the request is pending.
            CMonoSingleton<CCoordinateCardResourceManager>.Instance.Release(this.m_iLoadRankingIndex);
            this.m_iLoadRankingIndex = -1;
            this.m_Network.Request((int)CCostumeNewNetwork.eREQUEST_TYPE.eREQUEST_RANKING_AFTER);
            this.m_iSubProgress++;
            break;
        case 3:
            this.m_PanelCard.UpdateCardStatus();
            CMonoSingleton<CControlMask>.Instance.SetActive(false);
            this.m_eProgress = CCostumeNew.ePROG.eUPDATE;
            return true;
        }
        return false;
    }
    private bool FuncEquip()
    {
        switch (this.m_iSubProgress)
        {
        case 0:
            // Sets the idol's main wear set to the chosen card number. Case 1 runs after the
            // response, so UpdateCardStatus sees the new equip state.
            this.m_Network.SetMainWearSetArg(CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().usr_character_id, this.m_iCardSelcet);
            this.m_Network.Request((int)CCostumeNewNetwork.eREQUEST_TYPE.eREQUEST_EQUIP);
            this.m_iSubProgress++;
            break;
        case 1:
            this.m_PanelCard.UpdateCardStatus();
            CMonoSingleton<CControlMask>.Instance.SetActive(false);
            this.m_eProgress = CCostumeNew.ePROG.eUPDATE;
            return true;
        }
        return false;
    }
    private void UpdatePreview()
    {
        // While the preview is loading, queued requests are kept, and the newest is applied on a
        // later frame.
        if (this.m_Preview.isLoad())
        {
            return;
        }
        if (this.m_SelectList.Count == 0)
        {
            return;
        }
        int count = this.m_SelectList.Count;
        // Only the newest list and its mode are used; both queues are then emptied, so older
        // requests made during a load are dropped. For example, three cards tapped during one load
        // cause a single load for the third card.
        List<CAsWear> a_List_ = this.m_SelectList[count - 1];
        int count2 = this.m_SelectMode.Count;
        bool isRequest = this.m_SelectMode[count2 - 1];
        this.m_Preview.Setup(a_List_);
        this.m_Preview.LoadRequest(isRequest);
        this.m_PreviewAll.Setup(a_List_);
        for (int i = count - 1; i >= 0; i--)
        {
            this.m_SelectList.RemoveAt(i);
        }
        for (int j = count2 - 1; j >= 0; j--)
        {
            this.m_SelectMode.RemoveAt(j);
        }
    }
    /// <summary>
    /// Entry point for a changed wear list: it queues the list for the preview, refreshes the wear
    /// panel icons and shows the code point with its difference animation.
    /// </summary>
    public void SetSelectList(List<CAsWear> a_List, bool a_Mode)
    {
        this.m_SelectList.Add(a_List);
        this.m_SelectMode.Add(a_Mode);
        this.m_PanelWear.UpdateIcon(a_List, null);
        this.UpdateCodePoint(true);
    }
    private void UpdateCodePoint(bool a_bAnim = true)
    {
        // The format groups thousands and adds the pt suffix, so 12345 is shown as 12,345pt under
        // a culture that uses commas.
        this.m_CodePoint.text = string.Format("{0:#,0}pt", this.m_PanelEquip.GetCoordinatePoint());
        if (a_bAnim)
        {
            this.PlayAniatinPointDiff(this.m_PanelEquip.GetCoordinatePointDiff());
        }
    }
    private void PlayAniatinPointDiff(int a_iDiff)
    {
        // A positive difference gets a plus sign and one colour set, and a negative one keeps its
        // minus sign from ToString with another set. Zero leaves the label unchanged and plays
        // nothing.
        if (a_iDiff > 0)
        {
            this.m_DiffNum.gradientTop = new Color(1f, 0.262745112f, 0.819607854f);
            this.m_DiffNum.gradientBottom = new Color(1f, 0.6745098f, 0.9882353f);
            this.m_DiffNum.effectColor = new Color(0.7411765f, 0f, 0.180392161f);
            this.m_DiffNum.text = "+" + a_iDiff.ToString();
        }
        else if (a_iDiff < 0)
        {
            this.m_DiffNum.gradientBottom = new Color(0.435294123f, 0.262745112f, 1f);
            this.m_DiffNum.gradientTop = new Color(0.6745098f, 0.7568628f, 1f);
            this.m_DiffNum.effectColor = new Color(0f, 0.2784314f, 0.7411765f);
            this.m_DiffNum.text = a_iDiff.ToString();
        }
        if (a_iDiff != 0)
        {
            // Plays from normalized time 0, so each new difference restarts the animation even if
            // the last one is still running.
            this.m_DiffAnim.Play("CostumeNewCodePointDiff", 0, 0f);
        }
    }
    private bool IsPlayingAnimation()
    {
        // True only when all three report true; the window part is true when its animation has
        // finished or was never started.
        return CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() && CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() && this.IsPlayingAnimationWindow();
    }
    private void PlayAnimationWindow(bool a_bIn)
    {
        if (this.m_Anim == null)
        {
            return;
        }
        if (a_bIn)
        {
            this.m_Anim.Play("CostumeNewCodeToWear");
        }
        else
        {
            this.m_Anim.Play("CostumeNewWearToCode");
        }
        // Marks that m_Anim has been played at least once; until then IsPlayingAnimationWindow
        // does not read the animator. If m_Anim is null the early return leaves the flag false.
        this.m_bPlayInit = true;
    }
    private bool IsPlayingAnimationWindow()
    {
        if (!this.m_bPlayInit)
        {
            return true;
        }
        bool result = false;
        // A normalized time of 1 or more means the current state has played through once.
        if (this.m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            result = true;
        }
        return result;
    }
    private bool IsPlayingAnimationBackTitle()
    {
        bool result = false;
        if (this.m_BackAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            result = true;
        }
        return result;
    }
    private void UpdateDragPreview(List<CAsWear> a_List, bool a_Mode)
    {
        this.SetSelectList(a_List, a_Mode);
        // After a drop, every equip icon disabled by the drag start is enabled again.
        this.m_PanelEquip.SetDisableIcon(null, false);
    }
    private void UpdateDragStartFunc(CCostumeIcon a_Icon)
    {
        this.m_DragIconBase = a_Icon;
        this.m_DragIconBase.SetMaskVisible(true);
        if (this.m_DragIconBase.m_Wear != null)
        {
            // Empty icons carry no wear, so only icons with wear disable the same wear in the
            // equip panel while dragging.
            this.m_PanelEquip.SetDisableIcon(this.m_DragIconBase.m_Wear, true);
        }
    }
    private void UpdateDragEndFunc(CCostumeIcon a_Icon)
    {
        // Only undoes a drag start that was recorded; it ignores the icon passed in and restores
        // the stored one.
        if (this.m_DragIconBase != null)
        {
            if (this.m_DragIconBase.m_Wear != null)
            {
                this.m_PanelEquip.SetDisableIcon(this.m_DragIconBase.m_Wear, false);
            }
            this.m_DragIconBase.SetMaskVisible(false);
            this.m_DragIconBase = null;
        }
    }
    public void onSelectCard(GameObject a_Card)
    {
        // Card GameObjects are named with their card number; int.Parse throws if a name is not
        // numeric.
        int num = int.Parse(a_Card.name.ToString());
        // Tapping the card that is already selected changes nothing and queues no preview.
        if (num != this.m_PanelCard.GetSelect())
        {
            this.m_PanelCard.SelectCursor(num);
            this.m_PanelEquip.SetNow(num);
            this.UpdateCodePoint(false);
            // Mode true is passed to the preview's LoadRequest, while setup and cancel queue
            // false.
            this.m_SelectMode.Add(true);
            this.m_SelectList.Add(this.m_PanelEquip.GetPrevWear());
        }
    }
    public void onRankingButton(GameObject a_Card)
    {
        int num = int.Parse(a_Card.name.ToString());
        this.m_iCardSelcet = num;
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        this.m_ePopupMode = CCostumeNew.ePOPUP.eRANKING;
        // Switching to ePOPUP relies on m_iSubProgress being 0, which holds because every finished
        // flow leaves it at 0.
        this.m_eProgress = CCostumeNew.ePROG.ePOPUP;
    }
    public void onEquipButton(GameObject a_Card)
    {
        int num = int.Parse(a_Card.name.ToString());
        this.m_iCardSelcet = num;
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        this.m_ePopupMode = CCostumeNew.ePOPUP.eEQUIP;
        this.m_eProgress = CCostumeNew.ePROG.ePOPUP;
    }
    public void onChangeButton()
    {
        // Enters wear editing: code cards are locked by disabling the change button, and equip
        // icons become drop targets.
        this.m_eMode = CCostumeNew.eMODE.eWEAR;
        this.m_CodeChange.isEnabled = false;
        this.m_PanelEquip.SetDragActive(true);
        this.m_PanelWear.UpdateIcon(this.m_PanelEquip.GetPrevWear(), null);
        this.PlayAnimationWindow(true);
        // The window animation and the banner coroutine run together; eMOVE_WAIT unmasks input
        // once IsPlayingAnimation reports the window animation done.
        base.StartCoroutine(this.EnumPlayAnimation());
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        this.m_eProgress = CCostumeNew.ePROG.eMOVE_WAIT;
    }
    private IEnumerator EnumPlayAnimation()
    {
        this.m_BackAnim.Play("CostumeNewBackTitleTextOut");
        // Waits one frame after Play so that the animator state read below is the text-out state
        // rather than the one before it.
        yield return null;
        while (!this.IsPlayingAnimationBackTitle())
        {
            yield return null;
        }
        // The banner is swapped while its text is out, with content chosen by the mode set before
        // this coroutine started.
        if (this.m_eMode == CCostumeNew.eMODE.eWEAR)
        {
            this.m_BackTitle.spriteName = "tex_31mana_bgtxt_02";
            this.m_BackText.text = "変更したい部位の衣装をドラッグでセットしてください";
        }
        else
        {
            this.m_BackTitle.spriteName = "tex_31mana_bgtxt_01";
            this.m_BackText.text = "編集したい衣装セットを選択して下さい";
        }
        this.m_BackAnim.Play("CostumeNewBackTitleTextIn");
        yield break;
    }
    public void onShootButton()
    {
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        this.m_iNextSceneID = 35;
    }
    public void TouchBackButton()
    {
        if (this.m_eMode == CCostumeNew.eMODE.eWEAR)
        {
            // Compares the original and edited sets slot by slot; an item added, removed or
            // swapped for another usr_wear_id counts as a change. nextWear is indexed up to
            // prevWear's count.
            List<CAsWear> prevWear = this.m_PanelEquip.GetPrevWear();
            List<CAsWear> nextWear = this.m_PanelEquip.GetNextWear();
            bool flag = false;
            int count = prevWear.Count;
            for (int i = 0; i < count; i++)
            {
                if (prevWear[i] == null)
                {
                    if (nextWear[i] != null)
                    {
                        flag = true;
                        break;
                    }
                }
                else
                {
                    if (nextWear[i] == null)
                    {
                        flag = true;
                        break;
                    }
                    if (prevWear[i].usr_wear_id != nextWear[i].usr_wear_id)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            // Edits ask for confirmation through the cancel popup; with no edits, the mode returns
            // to code selection at once.
            if (flag)
            {
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                this.m_ePopupMode = CCostumeNew.ePOPUP.eCANCEL;
                this.m_eProgress = CCostumeNew.ePROG.ePOPUP;
            }
            else
            {
                this.m_eMode = CCostumeNew.eMODE.eCODE;
                this.m_CodeChange.isEnabled = true;
                this.PlayAnimationWindow(false);
                base.StartCoroutine(this.EnumPlayAnimation());
                CMonoSingleton<CControlMask>.Instance.SetActive(true);
                this.m_eProgress = CCostumeNew.ePROG.eMOVE_WAIT;
            }
        }
        else if (this.m_eMode == CCostumeNew.eMODE.eCODE)
        {
            // From code mode, back leaves the scene to ID 7 through the normal eUPDATE exit.
            CMonoSingleton<CControlMask>.Instance.SetActive(true);
            this.m_iNextSceneID = 7;
        }
    }
    public void ChangeScene(CCommonMenu a_menu)
    {
        Debug.Log("Change Scene:" + a_menu.m_SceneID);
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        // Only records the target; the exit fade starts once Update reaches eUPDATE.
        this.m_iNextSceneID = a_menu.m_SceneID;
    }
    public void ChangeStatusScene(CCommonStatus a_status)
    {
        Debug.Log("Change Scene:" + a_status.m_SceneID);
        CMonoSingleton<CControlMask>.Instance.SetActive(true);
        this.m_iNextSceneID = a_status.m_SceneID;
    }
}
