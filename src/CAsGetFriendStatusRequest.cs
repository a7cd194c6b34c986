/*
 * Fetches friend status, sending only the session. On code 10000 with a CAsGetFriendStatus reply,
 * it stores the reply in the friend parameters, and in every other case nothing changes.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// フレンド状態を取得するリクエスト
/// </summary>
public class CAsGetFriendStatusRequest : CRequestBase
{
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("FriendService.getFriendStatus", param);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsGetFriendStatus status = a_result.value as CAsGetFriendStatus;

        if (status == null )
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:
                CMonoSingleton<CParamManager>.Instance.m_FriendParam.SetFriendStatus(status);
                break;

            default:
                break;
        }
    }
}
