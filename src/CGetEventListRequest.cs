/*
 * Fetches the event list and, on code 10000, replaces the event parameters' m_EventList with the
 * returned entries.
 */
using Ucss;

public class CGetEventListRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("ActivityService.getEventList", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object[] array = a_result.value as object[];
		if (array == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_EventParam.m_EventList.Clear();
		object[] array2 = array;
		// The foreach casts each element to CAsGetEventList. Because the list is cleared first, an
		// empty array leaves it empty.
		foreach (CAsGetEventList param in array2)
		{
			CMonoSingleton<CParamManager>.Instance.m_EventParam.m_EventList.Add(param);
		}
	}
}
