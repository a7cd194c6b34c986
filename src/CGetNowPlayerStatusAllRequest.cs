/*
 * Fetches the full current player status. On a CAsGetNowPlayerStatusAll reply with code 10000, it
 * stores the status in the player parameters and passes max stamina, current stamina and seconds
 * until the next heal to the stamina counter.
 */
using Ucss;

public class CGetNowPlayerStatusAllRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("PlayerService.getNowPlayerStatusAll", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetNowPlayerStatusAll cAsGetNowPlayerStatusAll = a_result.value as CAsGetNowPlayerStatusAll;
		if (cAsGetNowPlayerStatusAll == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam(cAsGetNowPlayerStatusAll);
		CMonoSingleton<CGenkiCount>.Instance.SetStaminaData(cAsGetNowPlayerStatusAll.max_stamina, cAsGetNowPlayerStatusAll.stamina, cAsGetNowPlayerStatusAll.next_heal_seconds);
	}
}
