/*
 * Fetches photo backgrounds, sending only the session. On code 10000 it clears the stored
 * backgrounds and adds each returned entry to the costume parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// 写真背景をとる
/// </summary>
public class CAsGetPhotoBackgroundRequest : CRequestBase
{
	/// <summary>
	/// 写真背景取得リクエストを作成して返す
	/// </summary>
	/// <returns>作成したリクエスト</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("CoordinateService.getPhotoBackground", param);
    }

	/// <summary>
	/// 帰ってきたとき
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		// データ取得
		object[] values = a_result.value as object[];
		// A non-array value returns before the code is read, so the stored backgrounds stay. An
		// empty array on 10000 empties them.
		if (values == null)
		{
			return;
		}
        switch (a_result.code)
        {
            case 10000:          // 成功したよ
                {
					CMonoSingleton<CParamManager>.Instance.m_CostumeParam.ClearPhotoBackGround();
					foreach (CAsGetPhotoBackground value in values)
					{
                        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.AddPhotoBackGround(value);
					}
                }
                break;

            default:
                break;
        }
	}
}
