/*
 * Fetches the player's wear list with only the session as argument and, for a CAsGetWearList reply
 * with code 10000, replaces the costume parameters with its wear and material lists.
 */
using Ucss;

public class CAsGetWearListRequest : CRequestBase 
{
	public CAsGetWearListRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]{GetSession()};
		
		return new AMFRequest("WearService.getWearList", pParams, string.Empty);
 	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetWearList objT = a_result.value as CAsGetWearList;
		
		if (objT == null)	return ;
		
		if (a_result.code != 10000)	return ;

        
        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCostumeParam(
                                                            objT.wear_list,
                                                            objT.material_list);
	}
}
