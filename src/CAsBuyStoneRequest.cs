/*
 * Sends an Android purchase check with the session, a receipt and a signature, both set through
 * their setters before GetRequest. On code 10000 it stores the returned purchase data in the shop
 * parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// きちんと課金されてるかチェック
/// </summary>
public class CAsBuyStoneRequest : CRequestBase
{
    string m_BuyStoneReceipt;
	string m_BuyStoneSignature;

    public override AMFRequest GetRequest()
    {
        // The parameters go in the order session, receipt, signature. A receipt or signature that
        // was never set is sent as null.
        object[] param = new object[] { GetSession(),m_BuyStoneReceipt, m_BuyStoneSignature };
        return new AMFRequest("ShopService.buyStoneAndroid", param);
    }

    public void SetBuyStoneReceipt(string a_Receipt)
    {
        m_BuyStoneReceipt = a_Receipt;
    }

	public void SetBuyStoneSignature(string a_Signature)
	{
		m_BuyStoneSignature = a_Signature;
	}

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsBuyStone buyStone = a_result.value as CAsBuyStone;

        if (buyStone == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:

                CMonoSingleton<CParamManager>.Instance.m_ShopParam.SetBuyStoneData(buyStone);
                break;

            default:
                break;
        }
    }
}
