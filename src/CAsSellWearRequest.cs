/*
 * Sells the wears given to SetArg and applies the reply to the player's coin and stone counts, two
 * item counts and the costume lists.
 */
using UnityEngine;
using Ucss;

public class CAsSellWearRequest : CRequestBase
{
    private string[] usr_wear_id = null;

    public CAsSellWearRequest() : base()
    {	
    }
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			usr_wear_id,
		};
		
		return new AMFRequest("WearService.sellWear", pParams, string.Empty);
 	}
	
	public void SetArg(string[] a_usr_wear_id)
	{
		usr_wear_id = a_usr_wear_id;
	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsSellWear objT = a_result.value as CAsSellWear;
		
		if (objT == null)	return ;
		
		if (a_result.code != 10000)	return ;


        // The player object is fetched, patched with the new coin and free stone counts, and
        // stored back through SetPlayerParam.
        CAsGetNowPlayerStatusAll objAll = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
        objAll.coin_num = objT.coin_num;
        objAll.free_stone_num = objT.free_stone_num;
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam(objAll);

        // Item entries 3 and 2 receive the stone crumb and free stone counts from the reply.
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetItemListDataNum(3, objT.stone_crumb_num);
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetItemListDataNum(2, objT.free_stone_num);

        // SetCostumeParam runs once per returned wear with the full lists each time, so an empty
        // wear_list leaves the costume lists unchanged.
        foreach (CAsWear objW in objT.wear_list)
        {
            CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCostumeParam(
                                                        objT.wear_list, 
                                                        objT.material_list);

        }
        
	}
}
