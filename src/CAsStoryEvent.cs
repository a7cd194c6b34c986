/*
 * Serializable pairing of an event ID with its display name.
 */
using System;

[Serializable]
public class CAsStoryEvent
{
	public int mst_event_id;		// ｲﾍﾞﾝﾄID
	public string name;				// 名称

	public CAsStoryEvent()
	{
		mst_event_id = 0;
		name = string.Empty;
	}
}
