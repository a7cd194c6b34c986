/*
 * Asks whether newer notices exist, sending only the session. On code 10000 with a
 * CAsGetNewInformation reply, it stores the reply as the new-notice state in the notice
 * parameters, and other codes or types change nothing.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// お知らせの新しい分が存在するかを取る。
/// </summary>
public class CAsGetNewInformationRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("PlayerService.getNewInformation", param);
    }
    
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        CAsGetNewInformation getNewInformation = a_result.value as CAsGetNewInformation;

        if (getNewInformation == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:

                CMonoSingleton<CParamManager>.Instance.m_NoticeParam.SetNewNoticeParam(getNewInformation);
                break;

            default:
                break;
        }
	}
}
