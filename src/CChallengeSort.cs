/*
 * Holds the labels for the challenge sort popup in three categories: what to show, which field to
 * sort by, and the sort direction. m_CategoryList is indexed by eSORT_CATEGORY values, and each
 * label's position matches the value of the enum of the same kind. SetUpSort builds one popup
 * entry per category, and SearchIndex turns a chosen label back into its index.
 */
using UnityEngine;

public class CChallengeSort
{
    //-------------------------------------------------------
    // ソート項目文字列.
    //-------------------------------------------------------
	static string[] m_FilterList =
	{
		"すべて",
		"未達成",
		"報酬未受取",
		"報酬受取済",
	};
	static string[] m_StatusList =
	{
    	"チャレンジ名",
		"達成条件",
		"報酬内容",
		"進捗状況",
	};
    static string[] m_SortList = 
	{
    	"昇順",
	    "降順",
    };

    /// <summary>
    /// Category titles, in eSORT_CATEGORY order.
    /// </summary>
    private string[] m_SortCategoryName = { "表示対象", "ソート対象", "並び順" };

    //-------------------------------------------------------
    // セットアップ.
    //-------------------------------------------------------
    public CPopupSort.PopupInitParam[] SetUpSort()
	{
        // One entry per category, each starting at option 0.
        CPopupSort.PopupInitParam[] param = new CPopupSort.PopupInitParam[(int)eSORT_CATEGORY.eMAX];

        for (int i = 0; i < (int)eSORT_CATEGORY.eMAX; ++i)
        {
            param[i] = new CPopupSort.PopupInitParam(m_SortCategoryName[i], m_CategoryList[i], 0, true);
        }

        return param;
    }
    //-------------------------------------------------------
    // ソート項目のindexを検索.
    //-------------------------------------------------------
    public int SearchIndex(eSORT_CATEGORY a_category, string a_str)
    {
		// An unmatched label falls back to 0, the first option, instead of signalling an error.
		int ret = 0;

		for (int i = 0; i < m_CategoryList[(int)a_category].Length; ++i)
        {
			if (a_str == m_CategoryList[(int)a_category][i])
            {
				ret = i;
            	break;
            }
        }

        return ret;
    }
    /// <summary>
    /// The row order must match eSORT_CATEGORY: filter, status, order.
    /// </summary>
    string[][] m_CategoryList = new string[3][]
    {
		m_FilterList,
        m_StatusList,
        m_SortList
    };

    //-------------------------------------------------------
    // ソートパラメータ.
    //-------------------------------------------------------
    public enum eSORT_CATEGORY
	{
        eFILTER = 0,
        eSTATUS,
        eSORT,
        eMAX,
    }
    //-------------------------------------------------------
    // ソート項目.
    //-------------------------------------------------------
    public enum eSORT_FILTER
	{
        /// <summary>
        /// These values match m_FilterList positions; for example eNOT_RECEIVE is 2, which is
        /// "報酬未受取".
        /// </summary>
        eALL = 0,
        eNOT_ACHIEVED,
		eNOT_RECEIVE,
        eCLEAR,
        eMAX,
    }
    public enum eSORT_STATUS
	{
        eNAME = 0,
		eACHIEVE,
		eREWARD,
        ePROGRESS,
        eMAX,
    }
    public enum eSORT_ORDER
	{
        eUP = 0,
        eDOWN,
        eMAX,
    }
}
