/*
 * Renames one of a character's wear sets and refreshes the costume lists from the reply. SetArg
 * stores the character id, set number and new name, which GetRequest sends in that order after the
 * session.
 */
using UnityEngine;
using Ucss;


public class CChangeWearSetNameRequest : CRequestBase
{
    
    private string			usr_character_id = null;
    private int				wear_set_num = new int();
	private string			name = null;
    
    public CChangeWearSetNameRequest () : base()
    {
        
    }
    
    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[] { GetSession(),
                                          usr_character_id,
                                          wear_set_num,
                                          name
        };
        
        return new AMFRequest("WearService.changeWearSetName", pParams, string.Empty);
    }
    
    public void SetArg(string a_usr_character_id, int a_wear_set_num, string a_name)
    {
		usr_character_id 		= a_usr_character_id;
		wear_set_num			= a_wear_set_num;
		name					= a_name;
    }
    
    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        // The reply is read as a CAsGetWearList, the same type the wear list request uses, so its
        // wear and material lists replace the stored ones.
        CAsGetWearList objT = a_result.value as CAsGetWearList;
		
		if (objT == null)	return ;
		
		if (a_result.code != 10000)	return ;
        
        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCostumeParam(
                                                            objT.wear_list, 
                                                            objT.material_list);

    }
}
