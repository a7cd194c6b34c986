/*
 * Fetches the player's item list, sending only the session. On code 10000 with a CAsGetItemList
 * reply, it passes the whole object to the player parameters in one call.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// itemリストをとる
/// </summary>
public class CAsGetItemListRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("PlayerService.getItemList", param);
    }
    
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // データ取得
        CAsGetItemList itemList = a_result.value as CAsGetItemList;

        // Any other value type returns before the code is looked at.
        if (itemList == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:
                {
                    CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetItemListData(itemList);
                }
                break;

            default:
                break;
        }
	}
}
