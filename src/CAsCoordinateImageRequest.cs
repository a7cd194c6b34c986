/*
 * Requests coordinate images for the IDs set through SetArg. On code 10000 it replaces the stored
 * image list with the returned entries. IsDummyUser inspects only the first requested ID.
 */
using Ucss;

/// <summary>
/// コーディネート画像を取得するリクエスト
/// </summary>
public class CAsCoordinateImageRequest : CRequestBase
{
    private string[] usr_player_coordinate_id_list = null;

    /// <summary>
    /// 作成
    /// </summary>
    /// <returns></returns>
    public override AMFRequest GetRequest()
    {
		object[] param = new object[] { GetSession(), usr_player_coordinate_id_list };
        return new AMFRequest("CoordinateService.getCoordinateImage", param);
    }

    /// <summary>
    /// 必要な値をセット
    /// </summary>
	public void SetArg(string[] a_usr_player_coordinate_id_list)
	{
		usr_player_coordinate_id_list = a_usr_player_coordinate_id_list;
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
		object[] values = a_result.value as object[];
		if (values == null)
		{
			return;
		}

        switch (a_result.code)
        {
            case 10000:
				{
					// The old images are cleared before any are added, so the stored list matches
					// the latest reply. The foreach casts each element to CAsCoordinateImage.
					CMonoSingleton<CParamManager>.Instance.m_CostumeParam.ClearCoordinateImage();

					foreach (CAsCoordinateImage value in values)
					{
                        CMonoSingleton<CParamManager>.Instance.m_CostumeParam.AddCoordinateImage(value);
					}
				}
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// ダミーユーザーのキャプチャを要求したかどうかチェックする
	/// </summary>
	/// <returns>ダミーユーザーに対して要求していたならtrue</returns>
	public bool IsDummyUser()
	{
		// Parses the text before the first underscore of the first ID as an integer. For example,
		// "0_12" gives 0 and returns true, while "5_3" returns false.
		string[] sTmp = usr_player_coordinate_id_list[0].Split('_');
		return int.Parse(sTmp[0]) == 0;
	}
}
