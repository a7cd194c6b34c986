/*
 * Puts the wears given to SetArg on a character and reports selected result codes through
 * ErrorCallback; Success itself does nothing.
 */
using System;
using Ucss;

public class CAsPresentWearRequest : CRequestBase 
{	
	private int		usr_character_id = new int();
	private int[]	usr_wear_id = null;

    public Action<int> ErrorCallback;

	public CAsPresentWearRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			usr_character_id,
			usr_wear_id,
		};
		
		return new AMFRequest("WearService.setWearToIdol", pParams, string.Empty);
 	}
	
	public void SetArg(int a_usr_character_id, int[] a_usr_wear_id)
	{
		usr_character_id 		= a_usr_character_id;
		usr_wear_id				= a_usr_wear_id;
	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
	}
	
    public override void EndCallBack(int a_iID, string a_sTransaction)
    {
        // Only codes 30700, 30702 and 10000 reach ErrorCallback; every other code goes straight to
        // the base handling, which runs in all cases after the callback.
        switch (a_iID)
        {
            case 30700:
            case 30702:
            case 10000:
                ErrorCallback(a_iID);
                break;
        }
        base.EndCallBack(a_iID, a_sTransaction);
    }
}
