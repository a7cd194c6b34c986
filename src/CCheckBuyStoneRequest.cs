/*
 * Asks the shop service to check a stone purchase for the store entry id set with
 * SetMstStoneStoreID; Success leaves all state unchanged.
 */
using UnityEngine;
using Ucss;

public class CCheckBuyStoneRequest : CRequestBase
{
	private string m_MstStoneStoreID = null;
	
	public CCheckBuyStoneRequest() : base()
	{
		
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
            m_MstStoneStoreID,
		};
		
		return new AMFRequest("ShopService.checkBuyStone", pParams, string.Empty);
 	}
	
	public void SetMstStoneStoreID(string a_MstID)
	{
        m_MstStoneStoreID = a_MstID;
	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{

    }
}
