/*
 * Requests the character existence flag. When the reply is a CAsGetCharacterExistenceFlag with
 * code 10000, it hands the flag to the player parameters through SetManageMentFlag.
 */
using Ucss;

public class CGetCharacterExistenceFlagRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("CharacterService.getCharacterExistenceFlag", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetCharacterExistenceFlag cAsGetCharacterExistenceFlag = a_result.value as CAsGetCharacterExistenceFlag;
		if (cAsGetCharacterExistenceFlag == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetManageMentFlag(cAsGetCharacterExistenceFlag.flag);
	}
}
