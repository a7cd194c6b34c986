/*
 * Fetches the present box with the session and a flag set through SetArg. On code 10000 it clears
 * the stored presents and adds each returned entry to the present parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// プレゼントボックスをゲットするリクエスト
/// </summary>
public class CAsGetPresentBoxRequest : CRequestBase
{
    /// <summary>
    /// Sent as the second argument. It stays 0 unless SetArg is called, and the SetArg summary
    /// gives 1 as the value for all.
    /// </summary>
    private int m_iAllFlag = 0;

    /// <summary>
    /// 作成
    /// </summary>
    /// <returns></returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession(),m_iAllFlag };

		Debug.Log(param);

        return new AMFRequest("PresentboxService.getPresentBox", param);
    }

    /// <summary>
    /// GetPresentBoxがほしいっていうから全部のデータ上げるね！
    /// </summary>
    /// <param name="a_iAllFlag">全部もらうなら1を入れ(1=all)</param>
    public void SetArg(int a_iAllFlag)
    {
        m_iAllFlag = a_iAllFlag;
    }

    /// <summary>
    /// PresentBoxのリスト取れたよー
    /// </summary>
    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        // データ取得
        object[] values = a_result.value as object[];

        switch (a_result.code)
        {
            case 10000:          // 成功したよ
                {
                    // 一旦プレゼントパラメータを初期化
                    CMonoSingleton<CParamManager>.Instance.m_PresentParam.PresentDataAllClear();

                    // The clear comes before the array check, so a 10000 reply with no array
                    // leaves no presents. Other codes keep the old presents.
                    if (values != null)
                    {
                        foreach (CAsGetPresentBox l_value in values)
                        {
                            CMonoSingleton<CParamManager>.Instance.m_PresentParam.AddPresentData(l_value);
                        }
                    }
                }
                break;

            default:
                break;
        }
    }
}
