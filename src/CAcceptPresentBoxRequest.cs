/*
 * Builds a present-box accept call from the session and the public log_live_id, which callers set
 * before GetRequest runs. The reply is cast to an array of present-box entries, but no client
 * state is changed.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// プレゼントボックスを受け取る
/// </summary>
public class CAcceptPresentBoxRequest : CRequestBase
{
	public string log_live_id;

    /// <summary>
    /// プレゼントボックスのリクエストを 作成して返す
    /// </summary>
    /// <returns>作成したプレゼントボックステーブルのリクエスト</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession(), log_live_id };
        return new AMFRequest("PresentboxService.acceptPresentBox", param);
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsGetPresentBox[] items = a_result.value as CAsGetPresentBox[];

        if (items == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:

                break;
        }
    }
}
