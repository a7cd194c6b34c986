/*
 * Asks the shop service for this month's amount, sending only the session. On code 10000 with a
 * reply object, it stores the reply in the shop parameters, while other codes or a missing object
 * leave that data as it was.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// 今月の課金額を問い合わせる
/// </summary>
public class CAsGetAmountThisMonthRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("ShopService.getAmountThisMonth", param);
    }
    
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        CAsGetAmountThisMonth getAmountThisMonth = a_result.value as CAsGetAmountThisMonth;

        if (getAmountThisMonth == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:

                CMonoSingleton<CParamManager>.Instance.m_ShopParam.SetAmoutThisMonthData(getAmountThisMonth);
                break;

            default:
                break;
        }
	}
}
