/*
 * Fetches the stone sale list and replaces the shop's stored sale entries with it, logging each
 * entry as it is added.
 */
using UnityEngine;
using Ucss;

public class CAsGetStoneSaleListRequest : CRequestBase
{
    public CAsGetStoneSaleListRequest() : base(){}

    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]{
            GetSession(),
        };

        return new AMFRequest("ShopService.getStoneSaleList", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        object[] typeobjList = a_result.value as object[];

        if (a_result.code != 10000)
        {
            return ;
        }

        // The list is reset whenever the code is 10000, even if the value is not an array, which
        // leaves the shop list empty.
        CMonoSingleton<CParamManager>.Instance.m_ShopParam.ResetStoneSaleListData();

        if (typeobjList != null)
        {
            // The foreach casts each element explicitly, so every element must be a
            // CAsGetStoneSaleList or the loop throws InvalidCastException.
            foreach (CAsGetStoneSaleList objS in typeobjList)
            {
                CMonoSingleton<CParamManager>.Instance.m_ShopParam.AddStoneSaleListData(objS);
                Debug.Log("ID:" + objS.mst_stone_store_id +
                               " Product:"+objS.product_id +
                               " Res:"+objS.resource_id +
                               " Icon:"+objS.sprite_name);
            }
        }
    }
}
