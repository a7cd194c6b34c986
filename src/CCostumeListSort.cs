/*
 * Builds the option lists for a costume list's sort popup. Callers fill the per-category option
 * lists (shelf, costume type, status, order) through the Add…NameList methods. They then register
 * categories with AddCategoryNameList and AddCategoryList in matching order, and SetUpSort pairs
 * titles with option lists to make CPopupSort.PopupInitParam entries. Every option keeps a
 * parallel conversion index, so a selected position can be mapped back to an enum value or, for
 * shelves, to an idol character ID. ClearCategoryList resets everything before a rebuild.
 */
using System.Collections.Generic;

// @params :   CCostumeList.cs用 ソート情報格納クラス

//
// データ定義
//

public class CCostumeListSort
{
    #region enum

    /// <summary>
    /// Values index m_SortNameList and m_SortCategoryName, and eMAX sizes m_SortNameList, so a new
    /// category needs a matching title string.
    /// </summary>
    public enum eSORT_CATEGORY
    {
        eSHELF = 0,         // 衣装棚
        eCOSTYPE,           // 衣装タイプ
        eSTATUS,            // ステータス
        eUPDOWN,            // 昇順降順
        eACCESSORY,         // アクセサリーカテゴリ積み込み

        eMAX,
    }

    /// <summary>
    /// Values index m_CosTypeName directly in AddCosTypeNameList, so the enum and the array must
    /// keep the same order.
    /// </summary>
    public enum eSORT_COS_TYPE
    {
        // 更新する場合はCCostumeListWindow.csのCOSTUME_CATEGORYも更新してください
        eALL = 0,       // すべて
        eFULL_BODY,     // セット
        eTOPS,          // トップス
        eBOTTOMS,       // ボトムス
        eACC_ALL,       // アクセサリーすべて
        eACC_HEAD_FULL, // 頭全体
        eACC_HEAD,      // 頭
        eACC_FACE,      // 顔
        eACC_EAR,       // 耳
        eACC_ARM,       // 腕
        eACC_BACK,      // 胸・背
        eACC_HIP,       // 腰
        eMATERIAL,      // 強化素材

        eMAX,
        eLIST_MAX = eMAX
    }

    /// <summary>
    /// Values index m_StatusName directly in AddStatusNameList.
    /// </summary>
    public enum eSORT_STATUS
    {
        eCOS_NAME = 0,		// 衣装名
        eSKILL,				// スキル名
        eSKILL_LV,			// スキルレベル
        eRARE,				// レアリティ
        eGENRE,				// ジャンル
        eCOS_LV,            // レベル
        eGRADE,				// グレードアップ数

        eMAX,
        eLIST_MAX = eGRADE,
    }

    public enum eSORT_UP_DOWN
    {
        eUP,		        // 昇順
        eDOWN,			    // 降順

        eMAX
    }

    #endregion

    #region private member

    private string[] m_SortCategoryName = new string[] {
        "衣装棚",
        "部位",
        "ステータス",
        "並び順",
        "アクセサリーカテゴリ"
    };

    /// <summary>
    /// Copies of each registered category's option names, in registration order;
    /// m_CategoryConvIdxList holds the eSORT_CATEGORY value at the same position.
    /// </summary>
    private List<string[]> m_CategoryList = new List<string[]>();
    private List<int> m_CategoryConvIdxList = new List<int>();
    /// <summary>
    /// Popup titles, one per registered category; SetUpSort pairs title i with m_CategoryList[i].
    /// </summary>
    private CCostumeListSortData m_SortCategoryNameList = new CCostumeListSortData();
    /// <summary>
    /// One option list per eSORT_CATEGORY, all created in the constructor so the Add methods never
    /// meet a null slot.
    /// </summary>
    private CCostumeListSortData[] m_SortNameList = new CCostumeListSortData[(int)eSORT_CATEGORY.eMAX];

    /// <summary>
    /// Character IDs parallel to the shelf options, with "0" standing for the my-box entry.
    /// </summary>
    private List<string> m_ShelfIdolID = new List<string>();

    private string[] m_StatusName = new string[] {
        "衣装名",
        "スキル",
        "スキルLv",
        "レアリティ",
        "ジャンル",
        "衣装Lv",
        "グレードアップ数",
    };

    private string[] m_UpDownName = new string[] {
        "昇順",
        "降順"
    };

    private string[] m_CosTypeName = new string[] {
        // 更新する場合はCCostumeListWindow.csのCOSTUME_CATEGORYも更新してください
        "すべて",
        "セット",
        "トップス",
        "ボトムス",
        "アクセ：すべて",
        "アクセ：頭全体",
        "アクセ：頭",
        "アクセ：顔",
        "アクセ：耳",
        "アクセ：腕",
        "アクセ：胸・背",
        "アクセ：腰",
        "強化素材",
    };

    #endregion

    //======================================================================
    #region public member

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CCostumeListSort()
    {
        // 初期化
        for (int i = 0; i < m_SortNameList.Length; ++i)
        {
            m_SortNameList[i] = new CCostumeListSortData();
        }
    }

    public void AddCategoryList(eSORT_CATEGORY a_Category)
    {
        // ToArray copies the names as they are now, so a category's options must be added before
        // this call; later additions do not reach the popup.
        m_CategoryList.Add(m_SortNameList[(int)a_Category].m_NameList.ToArray());
        m_CategoryConvIdxList.Add((int)a_Category);
    }

    public void AddCategoryNameList(eSORT_CATEGORY a_eType)
    {
        int Index = (int)a_eType;
        // Must be called in the same order as AddCategoryList, because SetUpSort matches titles
        // and option lists by position.
        m_SortCategoryNameList.AddSortCategoryName(m_SortCategoryName[Index], Index);
    }

    public void AddStatusNameList(eSORT_STATUS a_eType)
    {
        int Index = (int)a_eType;
        m_SortNameList[(int)eSORT_CATEGORY.eSTATUS].AddSortCategoryName(m_StatusName[Index], Index);
    }

    public void AddUpDownNameList(eSORT_UP_DOWN a_eType)
    {
        int Index = (int)a_eType;
        m_SortNameList[(int)eSORT_CATEGORY.eUPDOWN].AddSortCategoryName(m_UpDownName[Index], Index);
    }

    public void AddCosTypeNameList(eSORT_COS_TYPE a_eType)
    {
        int Index = (int)a_eType;
        m_SortNameList[(int)eSORT_CATEGORY.eCOSTYPE].AddSortCategoryName(m_CosTypeName[Index], Index);
    }

    public void AddShelfNameListAllIdol(bool isIncludeMyBox)
    {
        // With the my-box entry, that entry gets conversion index 0 and idol i gets i + 1. Without
        // it the idol shelves still start at 1, so each conversion index is one more than its list
        // position.
        if (isIncludeMyBox)
        {
            m_SortNameList[(int)eSORT_CATEGORY.eSHELF].AddSortCategoryName("マイボックス", 0);
            m_ShelfIdolID.Add("0");
        }
        for (int i = 0; i < CParamManager.Instance.m_IdolParam.GetIdolMax(); ++i)
        {
            CAsGetMyCharacter kIdol = CParamManager.Instance.m_IdolParam.GetIdolParam(i);
            string IdolName = kIdol.last_name + kIdol.first_name;
            m_SortNameList[(int)eSORT_CATEGORY.eSHELF].AddSortCategoryName(IdolName + "の衣装棚", i + 1);
            m_ShelfIdolID.Add(kIdol.usr_character_id);
        }
    }
    // 現在選択中アイドルのみ
    public void AddShelfNameListSelectIdol()
    {
        CAsGetMyCharacter kIdol = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        string IdolName = kIdol.last_name + kIdol.first_name;
        // Conversion index 0 here is the same value AddShelfNameListAllIdol gives the my-box
        // entry, so callers must know which builder filled the list.
        m_SortNameList[(int)eSORT_CATEGORY.eSHELF].AddSortCategoryName(IdolName + "の衣装棚", 0);
        m_ShelfIdolID.Add(kIdol.usr_character_id);
    }

    public void AddShelfNameListIdolByID(string a_usr_character_id)
    {
        CAsGetMyCharacter kIdol = CParamManager.Instance.m_IdolParam.GetIdolParam(a_usr_character_id);
        string IdolName = kIdol.last_name + kIdol.first_name;
        m_SortNameList[(int)eSORT_CATEGORY.eSHELF].AddSortCategoryName(IdolName + "の衣装棚", 0);
        m_ShelfIdolID.Add(kIdol.usr_character_id);

    }

    /// <summary>
    /// Reads by list position, not by conversion index; a position at or past the end gives an
    /// empty string.
    /// </summary>
    public string GetSheldIdolID(int a_iShelf)
    {
        string strRet = string.Empty;
        if (m_ShelfIdolID.Count > a_iShelf)
        {
            strRet = m_ShelfIdolID[a_iShelf];
        }
        return strRet;
    }

    /// <summary>
    /// Clears every list together so the parallel lists stay aligned, including the shelf idol ID
    /// list.
    /// </summary>
    public void ClearCategoryList()
    {
        m_CategoryList.Clear();
        m_SortCategoryNameList.ListClear();
        m_CategoryConvIdxList.Clear();
        m_ShelfIdolID.Clear();
        foreach (CCostumeListSortData tmpdata in m_SortNameList)
        {
            tmpdata.ListClear();
        }
    }

    public CPopupSort.PopupInitParam[] SetUpSort()
    {
        // Returns null, not an empty array, when no category is registered.
        if (m_CategoryList.Count <= 0)
        {
            return null;
        }

        CPopupSort.PopupInitParam[] Param = new CPopupSort.PopupInitParam[m_CategoryList.Count];

        for (int i = 0; i < m_CategoryList.Count; ++i)
        {
            // Every option list starts with selection 0; this needs at least as many titles as
            // categories, or the title index goes out of range.
            Param[i] = new CPopupSort.PopupInitParam(m_SortCategoryNameList.m_NameList[i], m_CategoryList[i], 0, true);
        }

        return Param;
    }


    public int SearchIndex(CCostumeListSort.eSORT_CATEGORY a_category, string a_str)
    {
        int iRet = m_SortNameList[(int)a_category].SearchIndex(a_str);
        return iRet;
    }

    public string SearchIndexToString(CCostumeListSort.eSORT_CATEGORY a_category, int a_Index)
    {
        string strRet = m_SortNameList[(int)a_category].SearchIndexToString(a_Index);
        return strRet;
    }

    public int GetIdxConvNum(CCostumeListSort.eSORT_CATEGORY a_category, int a_Index)
    {
        return m_SortNameList[(int)a_category].GetIdxConvNum(a_Index);
    }

    /// <summary>
    /// Gives the popup position of a category (the first match in registration order), or -1 when
    /// it was never registered.
    /// </summary>
    public int SearchCategoryIdx(eSORT_CATEGORY a_Type)
    {
        int iRet = -1;
        for (int i = 0; i < m_CategoryConvIdxList.Count; ++i)
        {
            if (m_CategoryConvIdxList[i] == (int)a_Type)
            {
                iRet = i;
                break;
            }
        }
        return iRet;
    }

    #endregion

    //======================================================================
    #region データ構造

    public class CCostumeListSortData
    {
        public List<string> m_NameList = new List<string>();
        public List<int> m_ConvIdxList = new List<int>();

        // コンストラクタ
        public CCostumeListSortData()
        {
        }

        /// <summary>
        /// Name and conversion index are appended together, so position i in both lists describes
        /// the same option.
        /// </summary>
        public void AddSortCategoryName(string a_ItemName, int a_iType)
        {
            m_NameList.Add(a_ItemName);
            m_ConvIdxList.Add(a_iType);
        }

        public void ListClear()
        {
            m_NameList.Clear();
            m_ConvIdxList.Clear();
        }

        /// <summary>
        /// Returns -1 for a position past the end.
        /// </summary>
        public int GetIdxConvNum(int a_iIdx)
        {
            int iRet = -1;
            if (a_iIdx < m_ConvIdxList.Count)
            {
                iRet = m_ConvIdxList[a_iIdx];
            }
            return iRet;
        }

        /// <summary>
        /// Returns the last matching position; with no match it returns 0, which looks the same as
        /// a match on the first entry.
        /// </summary>
        public int SearchIndex(string a_str)
        {
            int iRetIndex = 0;
            for (int i = 0; i < m_NameList.Count; i++)
            {
                if (m_NameList[i] == a_str)
                {
                    iRetIndex = i;
                }
            }

            return iRetIndex;
        }
        /// <summary>
        /// No bounds check here; an out-of-range index throws from the List indexer.
        /// </summary>
        public string SearchIndexToString(int a_Index)
        {
            string SearchStr;
            SearchStr = m_NameList[a_Index];
            return SearchStr;
        }

    }
    #endregion
}
