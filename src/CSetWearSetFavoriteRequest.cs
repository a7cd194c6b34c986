/// <summary>
/// Sends a character ID, wear set number and favorite state, in the order SetArg takes them, to
/// WearService.setWearSetFavorite. Success requires a CAsGetWearList value and then a kStatusNormal
/// code. When both hold, it replaces the costume and material lists in CParamManager's costume
/// parameter with the reply's lists.
/// </summary>
public class CSetWearSetFavoriteRequest : CRequestBase
{
	public CSetWearSetFavoriteRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			usr_character_id,
			wear_set_num,
			favorite_state,
		};

		const string Job = "WearService.setWearSetFavorite";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(string a_usr_character_id, int a_wear_set_num, int a_favorite_state)
	{
		this.usr_character_id	= a_usr_character_id;
		this.wear_set_num		= a_wear_set_num;
		this.favorite_state		= a_favorite_state;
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

	private string usr_character_id;
	private int wear_set_num;
	private int favorite_state;
}
