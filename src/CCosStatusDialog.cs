/*
 * Shows the detail dialog for one costume. SetNow copies the icon chosen in m_BaseIcon into the
 * dialog's own icon. It then fills the labels, skills, part badge and background from the
 * costume's master records, and rebuilds two grids: one of color swatches and one of the
 * characters listed as wearing it. The character grid uses per-character icon atlases that
 * LoadIcon must finish loading first; LoadIcon is polled until it returns true, and
 * ReleaseIconData unloads the atlases. Two pages switch between skill rows and description text.
 * Closing starts the hide animation, and Update then releases the icon once IsPlayingAnimation
 * returns true.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCosStatusDialog : CWindowBaseExtension
{
    /// <summary>
    /// Pairs a user character ID with the load handle of its icon atlas and, once loaded, the atlas
    /// itself; LoadIcon fills these and GetIconData looks them up.
    /// </summary>
    private class CIconData
    {
        public string m_CharacterID;
        public int m_iLoadID;
        public UIAtlas m_Atlas;
    }

    [SerializeField]
    private CCostumeIcon	m_Icon 		        = null;
    /// <summary>
    /// Source icon the caller sets before SetNow; its wear record, resource ID and sprite name are
    /// copied into m_Icon.
    /// </summary>
    [HideInInspector]
    public CCostumeIcon     m_BaseIcon          = null;
    [SerializeField]
    private UILabel	        m_CatalogNo 		= null;
    [SerializeField]
    private UILabel	        m_NameLabel 		= null;
    [SerializeField]
    private UILabel	        m_LvLabel 		    = null;
    [SerializeField]
    private UISprite        m_RaritySprite      = null;
    [SerializeField]
    private UILabel	        m_InfoTitle 		= null;
    [SerializeField]
    private UILabel	        m_InfoLabel 		= null;
    /// <summary>
    /// One row per skill slot, each with child labels "Name" and "Text"; only slots 0 to 2 have
    /// skill fields, so any further row shows the no-skill text.
    /// </summary>
    [SerializeField]
    private GameObject[]    m_SkillInfo        = null;
    [SerializeField]
    private UISprite        m_GenreIcon         = null;
    [SerializeField]
    private UILabel	        m_ParamTension 	    = null;
    [SerializeField]
    private UILabel	        m_ParamPerformance 	= null;
    [SerializeField]
    private UILabel         m_PageNo			= null;
    [SerializeField]
    private UISprite        m_BackImage         = null;
    [SerializeField]
    private UILabel         m_PartName          = null;

    public  UIGrid          m_IdolListGrid      = null;
    public  GameObject      m_IdolListBase      = null;
    public  UIGrid          m_ColorListGrid     = null;
    public  GameObject      m_ColorListBase     = null;

    /// <summary>
    /// True shows the skill page and false the description page; OnCancelClick resets it to true so
    /// each opening starts on skills.
    /// </summary>
    private bool            m_bSkillPage        = true;
    /// <summary>
    /// Set by OnCancelClick so Update can finish the close once IsPlayingAnimation returns true.
    /// </summary>
    private bool            m_bEndAnim          = false;
    [HideInInspector]
    public bool             m_bVisible          = false;


    private CMstWear.CMstWearData  m_MstWearData   = null;
    private CAsMstWear          m_AsMstWear        = null;

    List<GameObject>            m_IdolListObj       = new List<GameObject>();
    List<GameObject>            m_ColorListObj      = new List<GameObject>();

    /// <summary>
    /// Step of the LoadIcon state machine (0 allocate, 1 start a load, 2 wait for it, 3 done);
    /// m_iLoadOffset is the character index being loaded.
    /// </summary>
    private int                 m_iLoadProgress     = 0;
    private int                 m_iLoadOffset       = 0;
    /// <summary>
    /// Set only when LoadIcon reaches its final step; CreateCharaList refuses to build the list
    /// without it.
    /// </summary>
    private bool                m_bLoadIcon         = false;
    private CCosStatusDialog.CIconData[]  m_IconData  = null;


    public delegate void onCloseDialog();
    /// <summary>
    /// Invoked from OnCancelClick right after the close animation starts, not when it ends.
    /// </summary>
    public onCloseDialog        closeDialogFunc;

    public delegate void onIdolButton(GameObject a_Obj);
    /// <summary>
    /// Receives the clicked character entry, whose object name CreateCharaList sets to the user
    /// character ID.
    /// </summary>
    public onIdolButton         IdolButtonFunc;

    /// <summary>
    /// Badge text indexed directly by mst_wear_part_id in SetNow, so valid part IDs run 0 to 11;
    /// entry 0 is empty.
    /// </summary>
    private readonly string[]   m_PartNameList = new string[]
    {
        "",
        "★　素材　★",
        "★ セット ★",
        "★トップス★",
        "★ボトムス★",
        "★ 頭全体 ★",     
        "★　 頭 　★",
        "★　 顔　 ★",
        "★　 耳　 ★",
        "★　 腕　 ★",
        "★ 胸・背 ★",
        "★　 腰　 ★",
    };

    // ---------------------------------------------
    void Update()
    {
        // Clears the flag in the same step, so the icon is released once per close.
        if (m_bEndAnim && IsPlayingAnimation())
        {
            m_bVisible = false;
            m_bEndAnim = false;

            m_Icon.ReleaseIcon();
        }
    }

    // ---------------------------------------------
    public void SetNow()
    {
        // The same m_Icon is reused for every costume shown, so the previous icon is released
        // before it is reconfigured; the view type is set to none before SetNow(true) so no detail
        // is drawn on it.
        m_Icon.ReleaseIcon();

        m_Icon.m_MstWear            = m_BaseIcon.m_MstWear;
        m_Icon.m_iIconResourceID    = m_BaseIcon.m_iIconResourceID;
        m_Icon.m_IconSpriteName     = m_BaseIcon.m_IconSpriteName;
        m_Icon.m_ViewType           = CCostumeIcon.eVIEW_TYPE.eNONE;    // 詳細は表示しない
        m_Icon.SetNow(true);

        // Every label below reads this wear record. m_MstWearData is the costume parameter record
        // for the same mst_wear_id, and both are dereferenced throughout the rest of SetNow.
        m_AsMstWear         = m_Icon.m_MstWear;

        m_MstWearData       = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear(m_AsMstWear.mst_wear_id);
        
        m_ParamTension.text       = m_AsMstWear.tension.ToString();
        m_ParamPerformance.text    = m_AsMstWear.performance.ToString();

        // The catalog prefix depends on the wear part, and the catalog number is appended to it.
        m_CatalogNo.text    = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCatalogNoPrefix(m_AsMstWear.mst_wear_part_id) + m_AsMstWear.catalog_no;
        m_NameLabel.text    = m_MstWearData.name;
        int iLv = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMaxLvInitValue(m_AsMstWear.mst_wear_id);
        m_LvLabel.text      = "Max Lv " + iLv.ToString();
        // The rarity ID is zero-padded to two digits, so rarity 5 selects sprite
        // "tex_31mana_raretex_05"; MakePixelPerfect then sizes the sprite to its source.
        m_RaritySprite.spriteName = "tex_31mana_raretex_" + string.Format("{0:D2}", m_AsMstWear.mst_wear_rarity_id);
        m_RaritySprite.MakePixelPerfect();

        // Master text stores line breaks as a backslash followed by n, and Replace turns them into
        // real newlines; skill details below get the same treatment.
        m_InfoLabel.text = m_MstWearData.description.Replace("\\n", "\n");

        // スキル
        for (int i = 0; i < m_SkillInfo.Length; ++i)
        {
            // Each slot takes its name from the matching skill_name field. An empty or null name,
            // or a slot index above 2, falls back to CDefine.kSKILL_NONE with empty detail text.
            // Otherwise the level is appended and the detail is fetched by that slot's skill ID,
            // so skill_name_2 "X" with skill_level_2 3 shows "X Lv3".
            string strSkillName = "";
            string strText = "";
            switch (i)
            {
                case 0:
                    strSkillName = m_AsMstWear.skill_name_1;
                    break;
                case 1:
                    strSkillName = m_AsMstWear.skill_name_2;
                    break;
                case 2:
                    strSkillName = m_AsMstWear.skill_name_3;
                    break;
            }
            if (string.IsNullOrEmpty(strSkillName))
            {
                m_SkillInfo[i].FindDeep("Name", true).GetComponent<UILabel>().text = CDefine.kSKILL_NONE;
                strSkillName = CDefine.kSKILL_NONE;
            }
            if (strSkillName != CDefine.kSKILL_NONE)
            {
                switch (i)
                {
                    case 0:
                        strSkillName += " Lv" + m_AsMstWear.skill_level_1;
                        strText = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(m_AsMstWear.mst_skill_id_1).detail.Replace("\\n", "\n");
                        break;
                    case 1:
                        strSkillName += " Lv" + m_AsMstWear.skill_level_2;
                        strText = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(m_AsMstWear.mst_skill_id_2).detail.Replace("\\n", "\n");
                        break;

                    case 2:
                        strSkillName += " Lv" + m_AsMstWear.skill_level_3;
                        strText = CMonoSingleton<CTableManager>.Instance.m_MstSkillDetail.GetMstSkillDetail(m_AsMstWear.mst_skill_id_3).detail.Replace("\\n", "\n");
                        break;
                }
            }
            m_SkillInfo[i].FindDeep("Name", true).GetComponent<UILabel>().text = strSkillName;
            m_SkillInfo[i].FindDeep("Text", true).GetComponent<UILabel>().text = strText;
        }

        // The genre ID is appended without padding, so genre 3 gives "tex_07common_attS03".
        m_GenreIcon.spriteName = "tex_07common_attS0" + m_MstWearData.mst_genre_id;

        m_PartName.text = m_PartNameList[m_AsMstWear.mst_wear_part_id];
        // Part 1 gets a green badge and no background sprite. Parts 2, 3 and 4 get pink with a
        // part-specific background and vertical position. Every other part gets orange and one
        // shared background.
        if (m_AsMstWear.mst_wear_part_id == 1)      // 素材
        {
            m_PartName.effectColor = new Color(60.0f / 255.0f, 170.0f / 255.0f, 80.0f / 255.0f);  // 緑
            m_BackImage.spriteName = null;
        }
        else if (m_AsMstWear.mst_wear_part_id == 2 || m_AsMstWear.mst_wear_part_id == 3 || m_AsMstWear.mst_wear_part_id == 4)   // セット、トップ、ボトム
        {
            m_PartName.effectColor = new Color(1.0f, 116.0f / 255.0f, 182.0f / 255.0f);  // ピンク

            if (m_AsMstWear.mst_wear_part_id == 2)
            {
                m_BackImage.spriteName = "tex_31mana_cos_003";
                m_BackImage.MakePixelPerfect();
                m_BackImage.transform.localPosition = new Vector3(247.0f, -500.0f, 0.0f);
            }
            else if (m_AsMstWear.mst_wear_part_id == 3)
            {
                m_BackImage.spriteName = "tex_31mana_cos_001";
                m_BackImage.MakePixelPerfect();
                m_BackImage.transform.localPosition = new Vector3(247.0f, -423.0f, 0.0f);
            }
            else if (m_AsMstWear.mst_wear_part_id == 4)
            {
                m_BackImage.spriteName = "tex_31mana_cos_002";
                m_BackImage.MakePixelPerfect();
                m_BackImage.transform.localPosition = new Vector3(247.0f, -317.0f, 0.0f);
            }
        }
        else                                            // 小物全般
        {
            m_PartName.effectColor = new Color(1.0f, 140.0f / 255.0f, 0.0f);  // オレンジ色
            m_BackImage.spriteName = "tex_31mana_cos_004";
            m_BackImage.MakePixelPerfect();
            m_BackImage.transform.localPosition = new Vector3(247.0f, -327.0f, 0.0f);
        }

        // Redraws the page from the current m_bSkillPage, then rebuilds both grids;
        // CreateCharaList needs LoadIcon to have completed beforehand.
        UpdatePage();

        CreateColorList();
        CreateCharaList();
    }

    // ---------------------------------------------
    private void CreateColorList()
    {
        // Previous swatches are detached from the grid, hidden and destroyed at once, so the
        // Reposition at the end lays out only the new ones.
        if (m_ColorListObj.Count > 0)
        {
            for (int i = 0; i < m_ColorListObj.Count; ++i)
            {
                m_ColorListObj[i].transform.parent = null;
                m_ColorListObj[i].SetActive(false);
                GameObject.DestroyImmediate(m_ColorListObj[i]);
            }
            m_ColorListObj.Clear();
        }
        // Swatches come only from the first entry of wear_resource_list; with no resource record
        // the grid is left empty but still repositioned.
        CCostumeParam.stMstWearResource resource = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWearResource(m_AsMstWear.mst_wear_id);
        if (resource != null)
        {
            int iSize = resource.wear_resource_list[0].wear_color_resource.Length;
            for (int i = 0; i < iSize; i++)
            {
                GameObject obj = Instantiate(m_ColorListBase);
                obj.SetActive(true);
                obj.transform.parent = m_ColorListGrid.gameObject.transform;
                obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                
				int iColorID = resource.wear_resource_list[0].wear_color_resource[i].mst_wear_color_id;
                Color color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(iColorID);
				// A fully transparent color shows the NoColor marker instead of a tinted sprite;
				// ownership then toggles only NoHave, and Have stays hidden. Any other alpha tints
				// the Color sprite and shows either Have or NoHave.
				if (color.a == 0.0f)
				{
                    obj.FindDeep("Color", true).SetActive(false);
                    obj.FindDeep("NoColor", true).SetActive(true);
                    obj.FindDeep("Have", true).SetActive(false);
                    if (GetColorPossession(iColorID) == false)
                    {
                        obj.FindDeep("NoHave", true).SetActive(true);
                    }
                    else
                    {
                        obj.FindDeep("NoHave", true).SetActive(false);
                    }
                }
                else
                {
                    obj.FindDeep("Color", true).SetActive(true);
                    obj.FindDeep("Color", true).GetComponent<UISprite>().color = color;
                    obj.FindDeep("NoColor", true).SetActive(false);
                    if (GetColorPossession(iColorID) == false)
                    {
                        obj.FindDeep("Have", true).SetActive(false);
                        obj.FindDeep("NoHave", true).SetActive(true);
                    }
                    else
                    {
                        obj.FindDeep("Have", true).SetActive(true);
                        obj.FindDeep("NoHave", true).SetActive(false);
                    }
                }
                m_ColorListObj.Add(obj);
            }
        }
        m_ColorListGrid.Reposition();
    }

    // ---------------------------------------------
    private void CreateCharaList()
    {
        // Each entry reads its sprite from GetIconData, so the atlases from a completed LoadIcon
        // are required.
        if (m_bLoadIcon == false)
        {
            Debug.LogError("Icon is not loaded.");
            return;
        }

        // Old entries are cleared before the early returns below, so a material part or a costume
        // nobody wears leaves the grid empty.
        if (m_IdolListObj.Count > 0)
        {
            for (int i = 0; i < m_IdolListObj.Count; ++i)
            {
                m_IdolListObj[i].transform.parent = null;
                m_IdolListObj[i].SetActive(false);
                GameObject.DestroyImmediate(m_IdolListObj[i]);
            }
            m_IdolListObj.Clear();
        }

        if (m_AsMstWear.mst_wear_part_id == 1)      // 素材
        {
            return;
        }
        if (m_AsMstWear.usr_character_id == null)   // 誰も装備していない
        {
            return;
        }

        // Every entry uses the currently selected idol's class, with sprite index 6 + (class - 1):
        // class 1 uses sprite 6 of each atlas and class 3 uses sprite 8.
        int selectClassID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;

        int iSize = m_AsMstWear.usr_character_id.Length;
        for (int i = 0; i < iSize; i++)
        {
            GameObject obj = Instantiate(m_IdolListBase);
            obj.SetActive(true);
            obj.transform.parent = m_IdolListGrid.gameObject.transform;
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // The object name is the user character ID, and this object is what IdolButtonFunc
            // receives through OnIdolClick.
            obj.name = m_AsMstWear.usr_character_id[i];
            obj.GetComponent<UISprite>().atlas = GetIconData(m_AsMstWear.usr_character_id[i]).m_Atlas;
            obj.GetComponent<UISprite>().spriteName = GetIconData(m_AsMstWear.usr_character_id[i]).m_Atlas.spriteList[6 + (selectClassID - 1)].name;

            m_IdolListObj.Add(obj);
        }
        m_IdolListGrid.Reposition();
    }

    // ---------------------------------------------
    private CCosStatusDialog.CIconData GetIconData(string a_usr_character_id)
    {
        // Searches the loaded entries by user character ID; with no match it logs an error and
        // returns the first entry, so m_IconData must be loaded and non-empty.
        for (int i = 0; i < m_IconData.Length; ++i)
        {
            if (m_IconData[i].m_CharacterID == a_usr_character_id)
            {
                return m_IconData[i];
            }
        }
        Debug.LogError("usr_character_id error.");
        return m_IconData[0];
    }

    // ---------------------------------------------
    // 指定カラーIDの色が所持してるかどうかを調べる
    private bool GetColorPossession(int a_iColor)
    {
        // Returns true only when the costume's owned color list contains the ID; a null list
        // counts as owning nothing.
        if (m_AsMstWear.wear_color_list == null)
        {
            return false;
        }

        for (int i = 0; i < m_AsMstWear.wear_color_list.Length; i++)
        {
            if (m_AsMstWear.wear_color_list[i] == a_iColor)
            {
                return true;
            }
        }
        return false;
    }

    // ---------------------------------------------
    public void OnCancelClick()
    {
        // Flags Update to release the icon when the close animation check passes, and resets the
        // page so the next opening starts on skills.
        m_bEndAnim = true;
        m_bSkillPage = true;
        PlayAnimation(false);

        if (closeDialogFunc != null)
        {
            closeDialogFunc();
        }
    }

    // ---------------------------------------------
    public void OnPageClick()
    {
        // Switches between the two pages; rows and labels change immediately.
        m_bSkillPage = !m_bSkillPage;
        UpdatePage();
    }

    // ---------------------------------------------
    public void OnIdolClick(GameObject a_Obj)
    {
        if (IdolButtonFunc != null)
        {
            IdolButtonFunc(a_Obj);
        }
    }

    // ---------------------------------------------
    private void UpdatePage()
    {
        // The skill page shows every skill row and hides the description title and text; the
        // second page does the reverse.
        if (m_bSkillPage)
        {
            m_PageNo.text = "1p / 2p";
            m_InfoTitle.enabled = false;
            m_InfoLabel.enabled = false;
            for (int i = 0; i < m_SkillInfo.Length; ++i)
            {
                m_SkillInfo[i].SetActive(true);
            }
        }
        else
        {
            m_PageNo.text = "2p / 2p";
            m_InfoTitle.enabled = true;
            m_InfoLabel.enabled = true;
            for (int i = 0; i < m_SkillInfo.Length; ++i)
            {
                m_SkillInfo[i].SetActive(false);
            }
        }
    }

    // ---------------------------------------------
    public bool LoadIcon()
    {
        // With no idols it reports completion at once, without allocating entries or setting
        // m_bLoadIcon, so CreateCharaList will return early.
        if (CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax() == 0)
        {
            return true;
        }

        // Each call advances at most one step and returns false until done, so callers poll it.
        // For two idols the sequence is allocate, load 0, wait, load 1, wait, then the done step
        // returns true: at least six calls.
        switch (m_iLoadProgress)
        {
            case 0:
                m_IconData = new CIconData[CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax()];
                for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax(); ++i)
                {
                    m_IconData[i] = new CIconData();
                }
                m_iLoadOffset = 0;
                m_iLoadProgress++;
                break;
            case 1:
                {
                    CAsGetMyCharacter _Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(m_iLoadOffset);
                    m_IconData[m_iLoadOffset].m_CharacterID = _Param.usr_character_id;
                    m_IconData[m_iLoadOffset].m_iLoadID = CMonoSingleton<CResourceManager>.Instance.Load(eResourceDirType.eATLAS, _Param.mst_2d_assetbundle_id);
                    m_iLoadProgress++;
                }
                break;
            case 2:
                // Stays here until the resource manager reports the handle finished. It then
                // stores the loaded object's UIAtlas and starts the next index, or moves to the
                // done step after the last one.
                if (CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_IconData[m_iLoadOffset].m_iLoadID))
                {
                    GameObject resourceAtlas = CMonoSingleton<CResourceManager>.Instance.GetData(m_IconData[m_iLoadOffset].m_iLoadID) as GameObject;
                    m_IconData[m_iLoadOffset].m_Atlas = resourceAtlas.GetComponent<UIAtlas>();

                    m_iLoadOffset++;
                    if (m_iLoadOffset == CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax())
                    {
                        m_iLoadProgress++;
                    }
                    else
                    {
                        m_iLoadProgress = 1;
                    }
                }
                break;
            case 3:
                // Remains in this step, so further calls keep returning true without loading
                // again.
                m_bLoadIcon = true;
                return true;
        }
        return false;
    }

    // ---------------------------------------------
    public void ReleaseIconData()
    {
        // The null guard makes a repeated call do nothing; otherwise each stored load handle is
        // unloaded once.
        if (m_IconData == null)
        {
            return;
        }

        for (int i = 0; i < m_IconData.Length; ++i)
        {
            CMonoSingleton<CResourceManager>.Instance.Unload(m_IconData[i].m_iLoadID);
        }

        m_IconData = null;
    }
}
