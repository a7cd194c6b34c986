/*
 * Pairs an item ID with the number used; both default to 0.
 */
using UnityEngine;

public class CUseItemListData 
{
	public int m_ID = 0;
	public int m_UseNum = 0;

	public CUseItemListData()
	{
		m_ID = 0;
		m_UseNum = 0;
	}

	public CUseItemListData(int a_id,int a_use)
	{
		m_ID = a_id;
		m_UseNum = a_use;
	}

}
