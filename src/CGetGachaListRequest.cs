/*
 * Fetches the gacha list and, when the reply is a CAsGetGachaList with code 10000, stores it
 * through SetGachaListParam. Any other reply leaves the gacha parameters unchanged.
 */
using Ucss;

public class CGetGachaListRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("GachaService.getGachaList", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetGachaList cAsGetGachaList = a_result.value as CAsGetGachaList;
		if (cAsGetGachaList == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_GachaParam.SetGachaListParam(cAsGetGachaList);
	}
}
