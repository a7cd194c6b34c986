/*
 * Fetches the coordinate list, sending only the session. On code 10000 it hands the reply's
 * coordinate list and wear list together to the costume parameters in one call.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// コーディネイト一覧をうるやつ
/// </summary>
public class CAsGetCoordinateRequest : CRequestBase
{
	/// <summary>
	/// コーディネイト一覧取得リクエストを作成する
	/// </summary>
	/// <returns>作成されたリクエスト</returns>
    public override AMFRequest GetRequest()
    {
        object[] param = new object[] { GetSession() };
        return new AMFRequest("CoordinateService.getCoordinateList", param);
    }

	/// <summary>
	/// 帰ってきたとき
	/// </summary>
	/// <returns>empty</returns>
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        // A reply of another type ends Success before the code is checked, leaving the stored
        // coordinates as they were.
        CAsGetCoordinate getCoordinate = a_result.value as CAsGetCoordinate;

        if (getCoordinate == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:
                CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCoordinateParam(getCoordinate.coordinate_list, getCoordinate.wear_list);
                break;

            default:
                break;
        }

	}
}
