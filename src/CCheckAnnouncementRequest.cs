/*
 * Sends the usr_announcement_id from the notice parameters, read when the request is built, to the
 * player service's checkAnnouncement call; Success only logs.
 */
using Ucss;

public class CCheckAnnouncementRequest : CRequestBase 
{
	public CCheckAnnouncementRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		int iAnouncenID = CMonoSingleton<CParamManager>.Instance.m_NoticeParam.GetNewNoticeParam().usr_announcement_id;
		
		object[] pParams = new object[]
		{
			GetSession(),
            iAnouncenID,
		};
		
		return new AMFRequest("PlayerService.checkAnnouncement", pParams, string.Empty);
 	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		UnityEngine.Debug.Log("[CCheckAnnouncementRequest] Success");
	}
}
