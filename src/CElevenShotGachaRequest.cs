/*
 * Draws the eleven-shot gacha for the gacha id currently selected in the gacha parameters and
 * stores the result there.
 */
using UnityEngine;
using Ucss;

public class CElevenShotGachaRequest : CRequestBase
{
    public CElevenShotGachaRequest() : base()
    {
    }

    public override AMFRequest GetRequest()
    {
        // The selected gacha id is read when the request is built, so it must be set before
        // GetRequest runs.
        object[] pParams = new object[]
        {
            GetSession(),
            CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId,
        };
        return new AMFRequest("GachaService.elevenShotGacha", pParams, string.Empty);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsElevenShotGacha pAsElevenShotGacha = a_result.value as CAsElevenShotGacha;
        
        if (pAsElevenShotGacha == null) {return ;}
        if (a_result.code != 10000) { return; }

        // The tracking event is sent before the result is stored, and only for a
        // CAsElevenShotGacha reply with code 10000.
        CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.GACHA11);

        CMonoSingleton<CParamManager>.Instance.m_GachaParam.SetElevenGacharuParam(pAsElevenShotGacha);
    }
}
