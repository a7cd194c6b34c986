/*
 * Rebuilds the saved tutorial data from the server's tutorial list, adding each tutorial_id and
 * saving the result.
 */
using Ucss;

public class CGetTutorialRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		object[] param = new object[1]
		{
			GetSession()
		};
		return new AMFRequest("PlayerService.getTutorial", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		object[] tutorialList = a_result.value as object[];
		// The tutorial data is loaded and cleared before the code check, so a non-10000 reply
		// leaves it empty in memory without saving.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
		CSaveTutorialData data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
		data.ClearAll();
		if (a_result.code != 10000)
		{
			return;
		}
		// A null list with code 10000 still saves the cleared data.
		if (tutorialList != null)
		{
			object[] array = tutorialList;
			foreach (CAsTutorial cAsTutorial in array)
			{
				data.AddAll(cAsTutorial.tutorial_id);
			}
		}
		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
	}
}
