/*
 * Asks the player service to heal stamina and stores the returned heal data in the player
 * parameters. SetUseStone must be called before GetRequest, because the stored value is read when
 * the request is built; if it is never set, 0 is sent.
 */
using UnityEngine;
using Ucss;

public class CAsHealStaminaRequest : CRequestBase
{
    private string m_CharacterID;
    private int m_UseStone;
    
    public CAsHealStaminaRequest() : base()
    {

    }

    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]
        {
            GetSession(),
            m_UseStone,
        };
        return new AMFRequest("PlayerService.healStamina", pParams, string.Empty);
    }
	
	//--------------------------------------------
	// Argment
	//--------------------------------------------
	
	public void SetUseStone( int a_iStoneUse )
	{
		m_UseStone = a_iStoneUse;
	}
	
	//--------------------------------------------
	// Response
	//--------------------------------------------
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsHealStamina pAsHealStamina = a_result.value as CAsHealStamina;
		if(pAsHealStamina == null)	return ;
		
		if( a_result.code != 10000)		return ;
		
        // Reached only for a CAsHealStamina reply with code 10000.
        CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetHealStaminaData( pAsHealStamina );
	}
}
