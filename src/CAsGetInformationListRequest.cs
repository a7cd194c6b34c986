/*
 * Fetches the notice list, sending only the session. On code 10000 it clears the stored
 * information entries and adds each returned one to the notice parameters.
 */
using UnityEngine;
using Ucss;

public class CAsGetInformationListRequest : CRequestBase
{
	/// <summary>
	/// お知らせ一覧取得のリクエストを作成して返す
	/// </summary>
    /// <returns>作成したやつ</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("InformationService.getInformationList", param);
    }
    
	/// <summary>
	/// 帰ってきた時の処理
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		// データ取得
		object[] values = a_result.value as object[];

		// Unlike the area list request, a non-array value returns before anything is cleared, so
		// the previous notices stay.
		if (values == null)
		{
			return;
		}

		switch(a_result.code)
		{
		case 10000:
			{
				CMonoSingleton<CParamManager>.Instance.m_NoticeParam.InformationParamClear();
				foreach(CAsGetInformationList informationList in values)
				{
					CMonoSingleton<CParamManager>.Instance.m_NoticeParam.AddInformationParam(informationList);
				}
			}
			break;
			
		default: 
			break;
		}
	}
}
