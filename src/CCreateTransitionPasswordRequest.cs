/*
 * Asks the account service to create a transition password, sending only the session, and for a
 * CAsCreateTransitionPassword reply with code 10000 hands the whole reply to the login parameters.
 */
using Ucss;

public class CCreateTransitionPasswordRequest : CRequestBase 
{
	
	public CCreateTransitionPasswordRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
		};
		
		return new AMFRequest("AccountService.createTransitionPassword", pParams, string.Empty);
 	}
	

	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsCreateTransitionPassword pAsCreateTransitionPassword = a_result.value as CAsCreateTransitionPassword;
		if(pAsCreateTransitionPassword == null)	return ;
		
		if(a_result.code != 10000)	return ;

		CMonoSingleton<CParamManager>.Instance.m_LoginParam.SetTransitionPassword( pAsCreateTransitionPassword );

    }
}
