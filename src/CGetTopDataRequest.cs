/*
 * Fetches top data for the event in mst_event_id and stores it as the event parameters' m_TopData.
 */
using Ucss;

public class CGetTopDataRequest : CRequestBase
{
	public int mst_event_id = default(int);

	public override AMFRequest GetRequest()
	{
		object[] param = new object[2]
		{
			GetSession(),
			mst_event_id
		};
		return new AMFRequest("EventService.getTopData", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object value = a_result.value;
		if (value == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		// A non-null value of another type becomes null through the as cast, and that null is
		// stored.
		CAsGetEventTopData data = value as CAsGetEventTopData;
		CMonoSingleton<CParamManager>.Instance.m_EventParam.m_TopData = data;
	}
}
