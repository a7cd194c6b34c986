/*
 * Keeps notice data from the server: a list of information entries, one latest-notice object and
 * one target object. Entries are appended in arrival order and read back by position. Initialize
 * empties the list and replaces both single objects with new ones. After Initialize their getters
 * return non-null until a setter stores something else.
 */
using System.Collections.Generic;

//==============================================================
/** 
 * お知らせパラメータクラス
*/
public class CNoticeParam
{
	//==============================================================
    const int	kNOTICE_MAX = 5;

	//==============================================================
	private List< CAsGetInformationList >	m_InformationParam = new List< CAsGetInformationList >();
	private CAsGetNewInformation			m_NewNoticeParam = new CAsGetNewInformation();
	private CAsGetTarget					m_TargetParam = new CAsGetTarget();

	//==============================================================
	public CNoticeParam()
	{
	}

	public void Initialize()
	{
		m_InformationParam.Clear();
		// Fresh objects, not null, so callers can read fields right after a reset.
		m_NewNoticeParam = new CAsGetNewInformation();
		m_TargetParam = new CAsGetTarget();
	}

	public CAsGetNewInformation GetNewNoticeParam()
	{
		return m_NewNoticeParam;
	}

	public void SetNewNoticeParam( CAsGetNewInformation a_Param )
	{
		m_NewNoticeParam = a_Param;
	}

	public CAsGetInformationList GetInformationParam( int a_iNum )
	{
		// a_iNum must lie in 0 to GetInformationMax() - 1, or List throws
		// ArgumentOutOfRangeException.
		return m_InformationParam[a_iNum];
	}

	public void AddInformationParam( CAsGetInformationList a_Param )
	{
		// Appends with no duplicate check, so the same entry can appear twice.
		m_InformationParam.Add( a_Param );
	}

	public void InformationParamClear()
	{
		m_InformationParam.Clear();
	}

	public int GetInformationMax()
	{
		return m_InformationParam.Count;
	}

	public CAsGetTarget GetTargetParam()
	{
		return m_TargetParam;
	}
	
	public void SetTargetParam( CAsGetTarget a_Param )
	{
		m_TargetParam = a_Param;
	}
}
