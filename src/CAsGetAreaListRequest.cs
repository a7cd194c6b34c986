/*
 * Fetches the area list, sending only the session. On code 10000 it clears the stored areas and
 * adds each returned area entry to the area-stage parameters.
 */
using UnityEngine;
using Ucss;

public class CAsGetAreaListRequest : CRequestBase
{
    /// <summary>
    /// エリア一覧取得のリクエストを作成して返す
    /// </summary>
	 /// <returns>作成したやつ</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("ActivityCheerService.getAreaList", param);
    }
    
	/// <summary>
	/// 帰ってきた時の処理
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		if (a_result == null)
		{
			return;
		}

		switch(a_result.code)
		{
		case 10000:
			{
                // 一旦クリア
				CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.ClearAreaList();

				// The clear has already run at this point, so a 10000 reply without an array
				// leaves the area list empty rather than keeping the old one.
				object[] values = a_result.value as object[];
				if (values == null)
				{
					break;
				}

				// エリア情報を格納する
                for (int i = 0; i < values.Length; i++ )
                {
                    // Elements of another type are skipped by the as-cast instead of stopping the
                    // loop.
                    CAsGetAreaList areaData = values[i] as CAsGetAreaList;
                    if (areaData != null)
                    {
                        CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.AddAreaData(areaData);
                    }
                }
			}
			break;
			
		default: 
			break;
		}
	}
}
