/*
 * Fetches the challenge list, sending only the session. On code 10000 it replaces the stored
 * challenge parameters with the returned entries.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// チャレンジリストを取る
/// </summary>
public class CAsGetChallengeListRequest  : CRequestBase
{
	/// <summary>
	/// チャレンジリスト問い合わせのリクエストを作成
	/// </summary>
	/// <returns>作成されたリクエスト</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("ChallengeService.getChallengeList", param);
    }

	/// <summary>
	/// 成功時
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // データ取得
        object[] values = a_result.value as object[];
        // A value that is not an array returns before the code is read, so the old list is kept.
        // An empty array on 10000 clears the list.
        if (values == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:          // 成功したよ
                {
                    CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.ChallengeParamClear();
                    // The foreach casts each element to CAsGetChallengeList before it is added.
                    foreach (CAsGetChallengeList challengeList in values)
                    {
                        CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.AddChallengeParam(challengeList);
                    }
                }
                break;

            default:
                break;
        }

	}
}
