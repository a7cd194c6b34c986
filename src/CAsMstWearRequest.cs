/*
 * Downloads the wear catalog and rebuilds the costume catalog in the costume parameters from the
 * returned array.
 */
using UnityEngine;
using Ucss;

public class CAsMstWearRequest : CRequestBase
{
    public CAsMstWearRequest () : base()
    {

    }
    
    public override AMFRequest GetRequest()
    {
		object[] pParams = new object[]{GetSession()};

        return new AMFRequest("WearService.getWearCatalog", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        object[] typeobjList = a_result.value as object[];

        if (typeobjList == null) { return ; }
        if (a_result.code != 10000) { return ;}

        // Cleared only after the array and code checks pass; an empty array leaves the catalog
        // empty, and the foreach cast requires every element to be a CAsMstWear.
        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.ClearCotumeCatalogParam();

        foreach (CAsMstWear objS in typeobjList)
        {
            CMonoSingleton<CParamManager>.Instance.m_CostumeParam.AddCotumeCatalogParam(objS);
        }

    }
}
