/*
 * Holds one event-list entry for a festival icon, shows its name, and gives its event ID when the
 * icon is selected.
 */
using UnityEngine;

public class CEventIcon : MonoBehaviour
{
	[SerializeField]
	private UILabel m_Label;
	private CAsGetEventList m_EventList;

	public void Setup( CAsGetEventList a_EventList )
	{
		m_EventList = a_EventList;
		m_Label.text = m_EventList.name;
		m_Label.MakePixelPerfect();
	}

	public int GetEventID()
	{
		return m_EventList.mst_event_id;
	}
}
