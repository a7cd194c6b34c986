/*
 * Fetches the story list. When the reply is an object array with code 10000, it passes the whole
 * array to SetStoryParam without casting its elements.
 */
using Ucss;

public class CGetStoryListRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("InformationService.getStoryList", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object[] storyList = a_result.value as object[];
		if (storyList == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_StoryParam.SetStoryParam(storyList);
	}
}
