/*
 * Opens an area for the area id given to SetArg and reports the server's error flag to the caller
 * through ErrorCallback.
 */
using System;
using UnityEngine;
using Ucss;

public class CAsOpenAreaRequest : CRequestBase
{
    private int mst_area_id = new int();
    public Action<int> ErrorCallback;
    
    public CAsOpenAreaRequest():base()
    {
        
    }
    
    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[] { GetSession(),
                                            mst_area_id
        };
        return new AMFRequest("ActivityCheerService.openArea", pParams, string.Empty);
    }
    
    public void SetArg(int a_mst_area_id)
    {
        mst_area_id = a_mst_area_id;
    }
    
    /// <summary>
    /// A null result or any code other than 10000 returns without invoking the callback, so the
    /// caller gets no report in those cases.
    /// </summary>
    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        if(a_result == null)
        {
            return;
        }
        
        if(a_result.code != 10000)
        {
            return ;
        }

        CAsOpenArea objT = a_result.value as CAsOpenArea;
        
        // The flag comes from the CAsOpenArea reply, and ErrorCallback must be assigned before the
        // response arrives.
        ErrorCallback(objT.error_flg);
    }
}
