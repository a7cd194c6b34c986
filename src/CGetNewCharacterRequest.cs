/*
 * Fetches newly obtained characters. On code 10000, it clears the idol parameters' new-character
 * entries, then adds each returned entry.
 */
using Ucss;

public class CGetNewCharacterRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("CharacterService.getNewCharacter", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object[] array = a_result.value as object[];
		if (array == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_IdolParam.NewIdolParamClear();
		object[] array2 = array;
		// The foreach casts every element to CAsGetNewCharacter.
		foreach (CAsGetNewCharacter idol_data in array2)
		{
			CMonoSingleton<CParamManager>.Instance.m_IdolParam.AddNewIdolParam(idol_data);
		}
	}
}
