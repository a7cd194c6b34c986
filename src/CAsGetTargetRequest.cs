/*
 * Asks the information service for the player's target data and, when the reply is a CAsGetTarget
 * with code 10000, hands it to the notice parameters.
 */
using Ucss;

public class CAsGetTargetRequest : CRequestBase 
{
	public CAsGetTargetRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]{GetSession()};
		
		return new AMFRequest("InformationService.getTarget", pParams, string.Empty);
 	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetTarget pAsGetTarget = a_result.value as CAsGetTarget;
		if(pAsGetTarget == null)	return ;
		
		if(a_result.code != 10000)	return ;
		
        CMonoSingleton<CParamManager>.Instance.m_NoticeParam.SetTargetParam(pAsGetTarget);
	}
}
