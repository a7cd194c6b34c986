/*
 * Holds the label tables for the costume catalog sort popup's four categories: idol, costume type,
 * status and order. SetNow rebuilds the idol name list from the current idol parameters, keeping a
 * fixed label at index 0, and then rebuilds the category list. SetUpSort calls SetNow and returns
 * one popup parameter per category, each starting at index 0. SearchIndex turns a label back into
 * its index within a category.
 */
using System.Collections.Generic;
using UnityEngine;

//*****************************************************************************
//* ソートクラス
//*****************************************************************************
public class CCosCatalogSort
{
	//**************************************************
	//!< @brief ソートポップアップのカテゴリ名
	//**************************************************
	string[] m_SortCategoryName = new string[]{
		"アイドル名",
		"部位",
		"ステータス",
		"並び順",
	};

	//**************************************************
	//!< @brief カテゴリ情報
	//**************************************************
	List<string[]> m_CategoryList = new List<string[]>();
	
	//**************************************************
	//!< @brief アイドル名文字列
	//!<	「ソートなし」は0要素目に入れとく
	//**************************************************
	static List<string> m_IdolList = new List<string>();

	//**************************************************
	//!< @brief 衣装タイプリスト
	//**************************************************
	static string[] m_CosTypeList = new string[]{
		"すべて",
		"セット",
		"トップス",
		"ボトムス",
		"アクセ：頭全体",
		"アクセ：頭",
		"アクセ：顔",
		"アクセ：耳",
		"アクセ：腕",
		"アクセ：胸・背",
		"アクセ：腰",
	};

	//**************************************************
	//!< @brief ステータスリスト
	//**************************************************
	static string[] m_StatusList = new string[]{
		"カタログNo",
		"衣装名",
		"レアリティ",
		"ジャンル",
	};

	//**************************************************
	//!< @brief 昇順降順リスト
	//**************************************************
	static string[] m_UpDownList = new string[]{
		"昇順",
		"降順",
	};

	//**************************************************
	//!< @brief 今のところを設定する
	//**************************************************
	public void SetNow()
	{
		// m_IdolList is static and shared by every instance. Clearing it first keeps repeated
		// calls from stacking names.
		m_IdolList.Clear();
		m_IdolList.Add("ソートなし");
		
		// Idol i lands at index i + 1, with last and first name joined without a separator.
		for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax(); ++i)
		{
			CAsGetMyCharacter Param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(i);

			// フルネームにする
			string Name = Param.last_name + Param.first_name;

			m_IdolList.Add (Name);
		}
		
		// カテゴリをクリア
		m_CategoryList.Clear();

		// カテゴリリストを作り直す
		m_CategoryList.Add(m_IdolList.ToArray());
		// The add order must match eSORT_CATEGORY. The idol list is copied by ToArray, while the
		// three static arrays are added by reference.
		m_CategoryList.Add(m_CosTypeList);
		m_CategoryList.Add(m_StatusList);
		m_CategoryList.Add(m_UpDownList);
	}

	//**************************************************
	//!< @brief ソートポップアップのデータを作成する
	//**************************************************
	public CPopupSort.PopupInitParam[] SetUpSort()
	{
		// パラメーター作る
		CPopupSort.PopupInitParam[] Param = new CPopupSort.PopupInitParam[(int)eSORT_CATEGORY.eMAX];

		// 最新のリストを作成
		SetNow();
		
		// 今のリストを使って作成
		for (int i = 0; i < (int)eSORT_CATEGORY.eMAX; i++)
		{
			// Both arrays share index i and have four entries, matching eMAX. The initial
			// selection is 0.
			Param[i] = new CPopupSort.PopupInitParam(m_SortCategoryName[i], m_CategoryList[i], 0, true);
		}

		return Param;
	}

	//**************************************************
	//!< @brief 文字列からインデックスを返す
	//**************************************************
	public int SearchIndex(eSORT_CATEGORY a_category, string a_str)
	{
		// A label that is not found returns 0, the same as the first entry. SetNow must have run
		// first, or indexing the empty m_CategoryList throws ArgumentOutOfRangeException.
		int iRet = 0;
		
		//カテゴリに入っている文字列から探索
		for (int i = 0; i < m_CategoryList[(int)a_category].Length; ++i)
		{
			// 一緒の文字を見つけたら終わり
			if (a_str == m_CategoryList[(int)a_category][i])
			{
				iRet = i;
				break;
			}
		}

		return iRet;
	}

	// ソートカテゴリ
	public enum eSORT_CATEGORY
	{
		eIDOL,
		eCOSTYPE,
		eSTATUS,
		eSORT,
		
		eMAX
	};

	//**************************************************
	//!< @brief ソートの段タイプ
	//**************************************************
	public enum eSORT_COS_TYPE
	{
		/// <summary>
		/// The 11 values line up with the 11 entries of m_CosTypeList.
		/// </summary>
		eALL = 0,
		eFULLBODY,
		eTOPS,
		eBOTTOMS,
		eACC_HEAD_FULL,
		eACC_HEAD,
		eACC_FACE,
		eACC_EAR,
		eACC_ARM,
		eACC_BACK,
		eACC_HIP,

		eMAX,
	};

	//**************************************************
	//!< @brief ステータスタイプ
	//**************************************************
	public enum eSORT_STATUS
	{
		/// <summary>
		/// The 4 values line up with m_StatusList.
		/// </summary>
		eCATALOG_NO = 0,
		eCOS_NAME,
		eRARE,
		eGENRE,

		eMAX,
	};

	//**************************************************
	//!< @brief 並び順
	//**************************************************
	public enum eSORT_UP_DOWN
	{
		/// <summary>
		/// The 2 values line up with m_UpDownList.
		/// </summary>
		eUP = 0,
		eDOWN,

		eMAX,
	};
}
