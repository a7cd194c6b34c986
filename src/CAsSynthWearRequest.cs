/*
 * Synthesizes a source wear with material wears and applies the result: the new coin total, the
 * synthesis outcome and the refreshed costume lists. SetArg supplies the source id and material
 * ids that GetRequest sends after the session.
 */
using UnityEngine;
using Ucss;

public class CAsSynthWearRequest : CRequestBase 
{	
	private string source_usr_wear_id = null;
	private string[] material_usr_wear_id = null;
	
	public CAsSynthWearRequest() : base()
	{	
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			source_usr_wear_id,
			material_usr_wear_id,
		};
		
		return new AMFRequest("WearService.synthWear", pParams, string.Empty);
 	}
	
	public void SetArg(string a_source_usr_wear_id, string[] a_material_usr_wear_id)
	{
		source_usr_wear_id		= a_source_usr_wear_id;
		material_usr_wear_id	= a_material_usr_wear_id;
	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsSynthWear objT = a_result.value as CAsSynthWear;
		
		if (objT == null)	return ;
		
		if (a_result.code != 10000)	return ;

        // The coin count is set directly on the stored player object instead of going through
        // SetPlayerParam.
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num =
                                                                                        objT.coin_num;
        // The synthesis flag, next experience and after-state are handed over together before the
        // wear and material lists are replaced.
        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetSynthWearResult(objT.synth_flg,
                                                                                objT.next_experience,
                                                                                objT.after_synth_state);

        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCostumeParam(
                                                            objT.wear_list, 
                                                            objT.material_list);

	}
}
