/// <summary>
/// Sends a list of wear IDs and a character ID, both stored by SetArg beforehand, to
/// WearService.moveCloset, and refreshes the cached costume data from the reply. Success first
/// requires a CAsGetWearList value and then a kStatusNormal code. Only when both hold does it
/// replace the costume and material lists in CParamManager's costume parameter.
/// </summary>
public class CMoveClosetRequest : CRequestBase
{
	public CMoveClosetRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			usr_wear_id,
			usr_character_id,
		};

		const string Job = "WearService.moveCloset";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(string[] a_usr_wear_id, string a_usr_character_id)
	{
		// The array is kept by reference, so changes the caller makes before GetRequest show up in
		// the request.
		this.usr_wear_id = a_usr_wear_id;
		this.usr_character_id = a_usr_character_id;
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

	private string[] usr_wear_id;
	private string usr_character_id;
}
