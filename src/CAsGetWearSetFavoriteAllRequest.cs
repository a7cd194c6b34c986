/*
 * Requests all favorite wear sets with only the session as argument; Success checks that the reply
 * is a CAsGetWearSetFavoriteAll and that the code is 10000 and changes no shared state.
 */
using UnityEngine;
using Ucss;

public class CAsGetWearSetFavoriteAllRequest : CRequestBase
{
    public CAsGetWearSetFavoriteAllRequest() : base()
    {
        
    }
    
    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]
        {
            GetSession(),
        };
        return new AMFRequest("WearService.getWearSetFavoriteAll", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsGetWearSetFavoriteAll pAsGetWearSetQueList = a_result.value as CAsGetWearSetFavoriteAll;
        
        if (pAsGetWearSetQueList == null) { return ; }
        if (a_result.code != 10000) { return ; }
    }
}
