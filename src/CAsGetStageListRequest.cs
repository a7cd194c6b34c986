/*
 * Requests the stage list for one area and rebuilds the shared area stage data from the reply.
 * SetArg stores the area id that GetRequest sends after the session, and Success acts only on a
 * non-null result with code 10000.
 */
using UnityEngine;
using Ucss;

public class CAsGetStageListRequest : CRequestBase
{
    private int mst_area_id = new int();


    public CAsGetStageListRequest()
        : base()
    {
    }

    public override AMFRequest GetRequest()
    {
      object[] pParams = new object[]
        {
            GetSession(),
            mst_area_id,
        };
      return new AMFRequest("ActivityCheerService.getStageList", pParams, string.Empty);
    }

    public void SetArg(int a_mst_area_id)
    {
        mst_area_id = a_mst_area_id;
    }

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

        // Clearing happens only after both checks pass, so a failed reply leaves the previous
        // stage list in place.
        CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.ClearStageList();
        
        object[] obj_list = a_result.value as object[];

        if(obj_list != null)
        {
            for(int i = 0; i < obj_list.Length; ++i)
            {
                // Elements of any other type are skipped instead of failing the whole list.
                CAsGetStageList data = obj_list[i] as CAsGetStageList;

                if(data != null)
                {
                    CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.AddStageData(data);
                }
            }
        }
        
    }
}
