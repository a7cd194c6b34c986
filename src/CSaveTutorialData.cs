/*
 * Save data that tracks tutorial IDs. m_Data holds every ID recorded, and m_DataDiff holds only
 * those added by Add since the last Clear. Both adders ignore duplicates.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

//***************************************
//						ｾｰﾌﾞﾃﾞｰﾀ（ユーザー）
// 保存するｸﾗｽ　jsonの保存出来るのは　Basic型プロパティとString型プロパティとArray型プロパティのみ
//***************************************

/// <!-- データ -->
public class CSaveTutorialData : CSaveParameter
{
	/// <summary>
	/// This int hides the inherited string version. Code that works through a CSaveParameter
	/// reference, such as the stamp in GetJsonData, sees the inherited field instead.
	/// </summary>
	public int version;
	public List<int> m_Data		= null;
	public List<int> m_DataDiff = null;

	public CSaveTutorialData()
	{
		m_Data = new List<int>();
		m_DataDiff = new List<int>();
	}

	
	public void ClearAll(){
		m_Data.Clear();
		m_DataDiff.Clear();
	}
	/// <summary>
	/// Adds to m_Data alone, so the ID never appears in m_DataDiff.
	/// </summary>
	public void AddAll(int a_iID){
		if( m_Data.Contains(a_iID) == false ){
			m_Data.Add(a_iID);
		}
	}

	public void Clear(){
		m_DataDiff.Clear();
	}
	public void Add(int a_iID){
		if( m_Data.Contains(a_iID) == false ){
			m_Data.Add(a_iID);
			m_DataDiff.Add(a_iID);
		}
	}
	public bool Contains(int a_iID){
		bool bResult = false;
		if( m_Data.Contains(a_iID) == true ){
			bResult = true;
		}
		return bResult;
	}
}
