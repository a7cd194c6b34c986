/*
 * Fetches the shop's item-store list, sending only the session. On code 10000 it resets the stored
 * list and adds each returned entry to the shop parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// ショップ情報を取る
/// </summary>
public class CAsGetItemStoreListRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("ShopService.getItemStoreList", param);
    }
    
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // データ取得
        object[] values = a_result.value as object[];

        
        switch (a_result.code)
        {
            case 10000:
                {
                    // 設定する前に一旦クリアする
                    CMonoSingleton<CParamManager>.Instance.m_ShopParam.ResetItemStoreListData();

                    // The reset comes first and the array check second, so a 10000 reply with no
                    // array leaves an empty store list. Other codes keep the old list.
                    if (values != null)
                    {
                        foreach (CAsGetItemStoreList itemStoreList in values)
                        {
                            CMonoSingleton<CParamManager>.Instance.m_ShopParam.AddItemStoreListData(itemStoreList);
                        }
                    }
                }
                break;

            default:
                break;
        }
	}
}
