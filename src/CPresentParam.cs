/*
 * Holds present-box entries in arrival order. AddPresentData appends an entry, and GetPresentData
 * reads one by position from 0 to GetPresentMax() - 1. Initialize and PresentDataAllClear both
 * empty the list.
 */
using System.Collections.Generic;

//==============================================================
/** 
 * プレゼントパラメータクラス
*/
public class CPresentParam
{
	//==============================================================
	private List< CAsGetPresentBox >		m_PresentParam = new List< CAsGetPresentBox >();

	//==============================================================
	public CPresentParam()
	{
	}

	//==============================================================
	public void Initialize()
	{
		m_PresentParam.Clear();
	}

	public CAsGetPresentBox GetPresentData( int a_iNum )
	{
		// An index out of range throws ArgumentOutOfRangeException.
		return m_PresentParam[a_iNum];
	}

	public void AddPresentData( CAsGetPresentBox a_Param )
	{
		m_PresentParam.Add( a_Param );
	}

	public int GetPresentMax()
	{
		return m_PresentParam.Count;
	}

	public void PresentDataAllClear()
	{
		m_PresentParam.Clear();
	}
}
