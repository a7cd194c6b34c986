/*
 * Holds the list of events received and the ID of the selected event, and finds that event by
 * matching the ID against the list; Initialize empties all three fields.
 */
using UnityEngine;
using System.Collections.Generic;

//==============================================================
/**
 * イベントパラメータクラス
 * 開催中のイベント一覧と、選択中のイベントを持ちます
*/
public class CEventParam
{
	//==============================================================
	public List<CAsGetEventList>	m_EventList			= new List<CAsGetEventList>();	// イベント一覧
	/// <summary>
	/// 0 means none is selected; GetEventData then returns null unless some list entry itself has
	/// mst_event_id 0.
	/// </summary>
	public int						m_SelectMstEventID	= 0;							// 選択中のイベントID(0:無し)
	public CAsGetEventTopData		m_TopData			= null;							// イベントトップの情報

	//==============================================================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		m_EventList.Clear();
		m_SelectMstEventID = 0;
		m_TopData = null;
	}

	/// <summary>
	/// 選択中のイベント(一覧に無ければ null)
	/// </summary>
	public CAsGetEventList GetEventData()
	{
		// The first entry with a matching ID wins, so a later duplicate is never returned.
		foreach ( CAsGetEventList data in m_EventList ) {
			if ( data.mst_event_id == m_SelectMstEventID ) {
				return data;
			}
		}
		return null;
	}
}
