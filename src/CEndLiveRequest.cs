/*
 * Ends a live by sending its log id, the recorded input bytes and the user's tap timing, then
 * stores the end result in the music parameters. GetRequest sets m_bEndLive in the music save data
 * and saves it, Success clears m_isLive and m_bEndLive and saves again, and EndCallBack switches
 * off infinite retry.
 */
using UnityEngine;
using Ucss;

public class CEndLiveRequest : CRequestBase
{
    public CEndLiveRequest() : base ()
    {
	
	}
	


	public override AMFRequest GetRequest()
	{
        CMusicParameter music = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

        // setting
        byte[] input_log = music.GetInputByte();
        // Tap timing comes from the user save data, so both the music and the user save data must
        // be loaded before the request is built.
        int tap_timing = user.tapTiming;
        byte[] replay_data = CMonoSingleton<CMusicReplay>.Instance.GetReplayByte();
        
        // Saved before sending, so the end-of-live flag stays set in storage until a successful
        // reply resets it.
        music.m_bEndLive = true;
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);

		object[] pParams = new object[]
		{
			GetSession(),
            music.log_live_id,
            input_log,
            tap_timing,
		};
		
		return new AMFRequest("ActivityService.endLive", pParams, string.Empty);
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
            pMusic.m_bEndLive = false;
            CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        }
    }

    public override void EndCallBack(int a_iID, string a_sTransaction)
    {
        CMonoSingleton<CNetworkManager>.Instance.m_InfiniteRetry = false;
        base.EndCallBack(a_iID, a_sTransaction);
    }
}
