/*
 * Reports the saved music data (stage ID, checkpoint scores and retire flag) through getLastCheer.
 * On code 10000, it marks the live as over, clears the retire flag and saves the music data.
 */
using System.Text;
using Ucss;

public class CGetLastCheerRequest : CRequestBase
{
	public override AMFRequest GetRequest()
	{
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		string[] array = new string[data.m_ScoreListData.Count];
		for (int i = 0; i < data.m_ScoreListData.Count; i++)
		{
			// Each score entry becomes "checkpoint:score"; for example, checkpoint 3 with score
			// 1200 gives "3:1200".
			array[i] = new StringBuilder().Append(data.m_ScoreListData[i].m_CheckPoint.ToString()).Append(":").Append(data.m_ScoreListData[i].m_Score.ToString())
				.ToString();
		}
		object[] param = new object[4]
		{
			GetSession(),
			data.mst_stage_id,
			array,
			data.m_bRetireFlg
		};
		return new AMFRequest("ActivityCheerService.getLastCheer", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		if (a_result.code != 10000)
		{
			return;
		}
		CMusicParameter data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
		data.m_isLive = false;
		data.m_bRetireFlg = false;
		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
	}
}
