/*
 * Collects the labels and enum values for a sort popup with up to three categories and turns them
 * into CPopupSort init parameters. A caller adds items to each category with the Add...NameList
 * methods, registers categories with AddCategoryNameList and AddCategoryList in the same order,
 * and then calls SetUpSort. Each CCostumeNewListSortData keeps labels and their enum values side
 * by side, so a menu position can be turned back into an enum value with GetIdxConvNum.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CCostumeNewListSort {
	public enum eSORT_CATEGORY {
		eCOSTYPE = 0,
		eSTATUS,
		eUPDOWN,
		eMAX,
	}

	public enum eSORT_COS_TYPE {
		eALL = 0,
		eFULL_BODY,
		eTOPS,
		eBOTTOMS,
		eACC_ALL,
		eACC_HEAD_FULL,
		eACC_HEAD,
		eACC_FACE,
		eACC_EAR,
		eACC_ARM,
		eACC_BACK,
		eACC_HIP,
		eMAX,
		eLIST_MAX			= eMAX,
	}

	public enum eSORT_STATUS {
		eCOS_NAME = 0,
		eSKILL,
		eSKILL_LV,
		eRARE,
		eGENRE,
		eCOS_LV,
		eGRADE,
		eMAX,
		eLIST_MAX			= eMAX - 1,				// commonList と合わせるため
	}

	public enum eSORT_UP_DOWN {
		eUP = 0,
		eDOWN,
		eMAX,
	}

	// プルダウンメニューの名前
	private string[] m_SortCategoryName = new string[]
	{
		"部位",
		"ステータス",
		"並び順",
	};

	// プルダウンメニューの中身
	private List<string []> m_CategoryList = new List<string[]>();
	// プルダウンメニューの変換テーブル
	private List<int> m_CategoryConvIdxList = new List<int>();

	private CCostumeNewListSortData m_SortCategoryNameList = new CCostumeNewListSortData();
	/// <summary>
	/// One item list per category, indexed by eSORT_CATEGORY; the constructor fills every element.
	/// </summary>
	private CCostumeNewListSortData [] m_SortNameList = new CCostumeNewListSortData[(int)eSORT_CATEGORY.eMAX];

	/// <summary>
	/// The label arrays are indexed by enum value, so their order must match the enum declarations.
	/// </summary>
	private string[] m_CosTypeName = new string[(int)eSORT_COS_TYPE.eMAX]
	{
		"すべて",
		"セット",
		"トップス",
		"ボトムス",
		"アクセ：全部",
		"アクセ：頭全体",
		"アクセ：頭",
		"アクセ：顔",
		"アクセ：耳",
		"アクセ：腕",
		"アクセ：胸・背",
		"アクセ：腰",
	};

	private string[] m_StatusName = new string[(int)eSORT_STATUS.eMAX]
	{
		"衣装名",
		"スキル",
		"スキルLv",
		"レアリティ",
		"ジャンル",
		"衣装Lv",
		"グレードアップ数",
	};


	private string[] m_UpDownName = new string[(int)eSORT_UP_DOWN.eMAX]
	{
		"昇順",
		"降順",
	};

	public CCostumeNewListSort() {
		for (int i = 0; i < m_SortNameList.Length; i++) {
			m_SortNameList[i] = new CCostumeNewListSortData();
		}
	}

	public class CCostumeNewListSortData {
		public List<string> m_NameList = new List<string>();
		public List<int> m_ConvIdxList = new List<int>();

		public CCostumeNewListSortData() {
		}

		public void AddSortCategoryName(string a_ItemName, int a_iType) {
			this.m_NameList.Add(a_ItemName);
			this.m_ConvIdxList.Add(a_iType);
		}

		public void ListClear() {
			this.m_NameList.Clear();
			this.m_ConvIdxList.Clear();
		}

		//-- change index to convert number.
		public int GetIdxConvNum(int a_iIdx) {
			int ret = -1;

			// A position past the end gives -1, while a negative position makes the indexer throw.
			// E.g. with only eTOPS and eACC_ALL added, position 1 returns 4.
			if (a_iIdx < m_ConvIdxList.Count) {
				ret = m_ConvIdxList[a_iIdx];
			}
			return ret;
		}

		public int SearchIndex(string a_str) {
			int ret = 0;
			// The loop does not stop at a match, so the last equal label wins, and 0 is returned
			// when nothing matches, the same as a match at position 0.
			for (int i = 0; i < m_NameList.Count; ++i) {
				if (m_NameList[i] == a_str) {
					ret = i;
				}
			}
			return ret;
		}

		public string SearchIndexToString(int a_Index) {
			string ret = m_NameList[a_Index];
			return ret;
		}
	}

	public void AddCategoryList(eSORT_CATEGORY a_Category) {
		// ToArray takes a snapshot, so a category's items must all be added before it is
		// registered here; later additions do not reach the popup.
		m_CategoryList.Add(m_SortNameList[(int)a_Category].m_NameList.ToArray());
		m_CategoryConvIdxList.Add((int)a_Category);
	}

	public void AddCategoryNameList(eSORT_CATEGORY a_eType) {
		int iType = (int)a_eType;
		m_SortCategoryNameList.AddSortCategoryName(m_SortCategoryName[iType], iType);
	}

	public void AddCosTypeNameList(eSORT_COS_TYPE a_eType) {
		int iType = (int)a_eType;
		m_SortNameList[(int)eSORT_CATEGORY.eCOSTYPE].AddSortCategoryName(m_CosTypeName[iType], iType);
	}

	public void AddStatusNameList(eSORT_STATUS a_eType) {
		int iType = (int)a_eType;
		m_SortNameList[(int)eSORT_CATEGORY.eSTATUS].AddSortCategoryName(m_StatusName[iType], iType);
	}

	public void AddUpDownNameList(eSORT_UP_DOWN a_eType) {
		int iType = (int)a_eType;
		m_SortNameList[(int)eSORT_CATEGORY.eUPDOWN].AddSortCategoryName(m_UpDownName[iType], iType);
	}

	/// <summary>
	/// Resets both registration lists and every category's items, so the menu can be rebuilt from
	/// scratch.
	/// </summary>
	public void ClearCategoryList() {
		m_CategoryList.Clear();
		m_SortCategoryNameList.ListClear();
		m_CategoryConvIdxList.Clear();
		
		foreach (CCostumeNewListSortData a in m_SortNameList) {
			a.ListClear();
		}
	}

	public CPopupSort.PopupInitParam[] SetUpSort() {
		if (m_CategoryList.Count <= 0) {
			return null;
		}

		// Entry i pairs the i-th category name with the i-th item list, so AddCategoryNameList and
		// AddCategoryList must be called the same number of times and in the same order.
		CPopupSort.PopupInitParam[] SortParam = new CPopupSort.PopupInitParam[m_CategoryList.Count];

		//sortParamの初期化かける
		for (int i = 0; i < m_CategoryList.Count; i++) {
			SortParam[i] = new CPopupSort.PopupInitParam(m_SortCategoryNameList.m_NameList[i], m_CategoryList[i], 0, true);
		}

		return SortParam;
	}

	public int SearchIndex(eSORT_CATEGORY a_category, string a_str) {
		int ret = m_SortNameList[(int)a_category].SearchIndex(a_str);
		return ret;
	}

	public string SearchIndexToString(eSORT_CATEGORY a_category, int a_Index) {
		string ret = m_SortNameList[(int)a_category].SearchIndexToString(a_Index);
		return ret;
	}

	//-- change index to convert number.
	public int GetIdxConvNum(eSORT_CATEGORY a_category, int a_Index) {
		return m_SortNameList[(int)a_category].GetIdxConvNum(a_Index);
	}

	//-- get num from category type
	public int SearchCategoryIdx(eSORT_CATEGORY a_Type) {
		// Returns the popup position of a category, or -1 when it was not registered.
		int ret = -1;
		for (int i = 0; i < m_CategoryConvIdxList.Count; ++i) {
			if (m_CategoryConvIdxList[i] == (int)a_Type) {
				ret = i;
				break;
			}
		}
		return ret;
	}
}
