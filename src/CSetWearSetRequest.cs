/// <summary>
/// Sends a wear set number, detail number and wear ID to WearService.setWearSet. On a
/// CAsGetWearList reply with a kStatusNormal code, it replaces the cached costume and material
/// lists.
/// </summary>
public class CSetWearSetRequest : CRequestBase
{
	public CSetWearSetRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// SetArg takes set number, wear ID, detail number, but the arguments go out as set number,
		// detail number, wear ID.
		object[] args = new object[] 
		{
			GetSession(),
			wear_set_num,
			wear_set_detail_num,
			usr_wear_id,
		};

		const string Job = "WearService.setWearSet";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(int a_wear_set_num, string a_usr_wear_id, int a_wear_set_detail_num)
	{
		this.wear_set_num		= a_wear_set_num;
		this.usr_wear_id		= a_usr_wear_id;
		this.wear_set_detail_num	= a_wear_set_detail_num;
	}

	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsGetWearList param = a_result.value as CAsGetWearList;
		if (param == null)
		{
			CDebug.Verify(false);
			return;
		}

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

		// 服情報の更新・保存
		CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCostumeParam(param.wear_list, param.material_list);
	}


	private int wear_set_num;
	private string usr_wear_id;
	private int wear_set_detail_num;
}
