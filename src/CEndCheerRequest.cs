/*
 * Reports the end of a cheer stage with its scores, used items and MVP flag, and marks the saved
 * music data as finishing until the server answers. GetRequest reads and saves the music save
 * data, Success stores the reply in the cheer parameters and clears the live flags, and
 * EndCallBack turns off infinite retry.
 */
using UnityEngine;
using Ucss;

public class CEndCheerRequest : CRequestBase
{
    public CEndCheerRequest() : base ()
    {
	
	}
	
	public override AMFRequest GetRequest()
	{
        CMusicParameter pParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        CUserParameter pUserParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

        // 設定
        int log_cheer_id = pParam.mst_stage_id;
        int len;
        string[] score;
        int len2;
        string[] useItem;
        int mvpFlg;

        // The MVP flag is sent as 1 for true and 0 for false.
        mvpFlg = pParam.m_bMVPFlg == true ? 1 : 0;

        len = pParam.m_ScoreListData.Count;
        score = new string[len];
        for (int i = 0; i < pParam.m_ScoreListData.Count; i++ )
        {
            // Each score entry becomes "checkpoint:score"; for example, checkpoint 3 with score
            // 1200 gives "3:1200".
            score[i] = pParam.m_ScoreListData[i].m_CheckPoint.ToString() + ":" + pParam.m_ScoreListData[i].m_Score.ToString();
        }

        len2 = pParam.m_UseItemListData.Count;
        useItem = new string[len2];
        for (int i = 0; i < pParam.m_UseItemListData.Count; i++)
        {
            // Used items are encoded the same way as "id:count"; for example, item 5 used twice
            // gives "5:2".
            useItem[i] = pParam.m_UseItemListData[i].m_ID.ToString() + ":" + pParam.m_UseItemListData[i].m_UseNum.ToString();
        }


        // Building the request sets and saves m_bEndLive, so the flag stays true in the save data
        // until Success clears it.
        pParam.m_bEndLive = true;
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		object[] pParams = new object[]
		{
			GetSession(),
            log_cheer_id,
            score,
            useItem,
            mvpFlg,
		};
		
		return new AMFRequest("ActivityCheerService.endCheer", pParams, string.Empty);
 	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        object objCheerData = a_result.value;

		if(objCheerData == null)	return ;
		
		if(a_result.code != 10000)	return ;

        if (objCheerData != null)
        {
            CAsEndCheer pCheerData = objCheerData as CAsEndCheer;

            CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer = pCheerData;

            CMusicParameter pCheer = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
            pCheer.m_isLive = false;
            pCheer.m_bEndLive = false;
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        }

    }

    public override void EndCallBack(int a_iID, string a_sTransaction)
    {
        // Infinite retry is turned off before the base end handling, whatever the result code.
        CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = false;
        base.EndCallBack(a_iID, a_sTransaction);
    }
}
