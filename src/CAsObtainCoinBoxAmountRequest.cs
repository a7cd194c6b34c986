/*
 * Collects the amount from a coin box and writes the resulting coin total into the player
 * parameters.
 */
using UnityEngine;
using Ucss;

public class CAsObtainCoinBoxAmountRequest : CRequestBase
{
  	public CAsObtainCoinBoxAmountRequest() : base()
    {
    }
    
    public override AMFRequest GetRequest()
    {
      // Uses the id of the first coin box in the player's list, so that list must hold at least
      // one entry when the request is built, or the indexing throws.
      int get_coin_num = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coinbox_list[0].id;

      object[] pParams = new object[]
        {
            GetSession(),get_coin_num
        };
      return new AMFRequest("PlayerService.obtainCoinBoxAmount", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsObtainCoinBoxAmount pAsObtainCoinBoxAmount = a_result.value as CAsObtainCoinBoxAmount;
		
		if(pAsObtainCoinBoxAmount == null)	return ;
		
		if(a_result.code != 10000)	return ;
        
        // Overwrites the coin count with the server's after_coin_num instead of adding to it.
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num = pAsObtainCoinBoxAmount.after_coin_num;

    }
}
