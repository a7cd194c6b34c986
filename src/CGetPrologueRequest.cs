/*
 * Fetches the prologue story data. When the reply is a CAsPrologue with code 10000, it passes it
 * to the story parameters through SetPrologueParam.
 */
using Ucss;

public class CGetPrologueRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("StoryService.getPrologue", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsPrologue cAsPrologue = a_result.value as CAsPrologue;
		if (cAsPrologue == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_StoryParam.SetPrologueParam(cAsPrologue);
	}
}
