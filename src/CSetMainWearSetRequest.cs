/// <summary>
/// Sends a character ID and wear set number, stored by SetArg, to CharacterService.setMainWearSet.
/// Success ignores the reply and its code. It fetches the cached character by usr_character_id,
/// sets its wear_set_num to the requested number and stores it back with SetIdolParam.
/// </summary>
public class CSetMainWearSetRequest : CRequestBase
{
	public CSetMainWearSetRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			usr_character_id,
			wear_set_num,
		};

		const string Job = "CharacterService.setMainWearSet";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(string a_usr_character_id, int a_wear_set_num)
	{
		this.usr_character_id	= a_usr_character_id;
		this.wear_set_num		= a_wear_set_num;
	}

	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// アイドルのメインセットを更新
		CAsGetMyCharacter param = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(usr_character_id);
		param.wear_set_num = wear_set_num;
		CMonoSingleton<CParamManager>.Instance.m_IdolParam.SetIdolParam(usr_character_id, param);
	}

	private string usr_character_id;
	private int wear_set_num;
}
