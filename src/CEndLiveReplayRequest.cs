/*
 * Sends the input log of a replayed live and stores the end-of-live reply in the music parameters.
 * Building this request does not touch m_bEndLive, and Success clears only m_isLive before saving.
 */
using UnityEngine;
using Ucss;

public class CEndLiveReplayRequest : CRequestBase
{
    public CEndLiveReplayRequest() : base ()
    {
	
	}
	


	public override AMFRequest GetRequest()
	{
        CMusicParameter music = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

        // setting
        byte[] input_log = music.GetInputByte();

		// The input bytes come from the music save data and are sent with that data's log_live_id.
		object[] pParams = new object[]
		{
			GetSession(),
            music.log_live_id,
            input_log,
		};

		return new AMFRequest("ActivityService.endLiveReplay", pParams, string.Empty);
 	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
        object objMusicData = a_result.value;

		if(objMusicData == null)	return ;
		
		if(a_result.code != 10000)	return ;

        if (objMusicData != null)
        {
            CAsEndLive pMusicData = objMusicData as CAsEndLive;

            CMonoSingleton<CParamManager>.Instance.m_MusicParam.m_EndLive = pMusicData;

            CMusicParameter pMusic = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
            pMusic.m_isLive = false;
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        }
    }

    public override void EndCallBack(int a_iID, string a_sTransaction)
    {
        // Infinite retry is switched off before the base end handling, for every result code.
        CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = false;
        base.EndCallBack(a_iID, a_sTransaction);
    }
}
