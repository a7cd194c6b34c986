/*
 * Asks PlayerService to expand and accept the common closet for log_live_id, which the caller sets
 * before sending. Success checks only the payload type and the code, and stores nothing.
 */
using Ucss;

public class CExpandAndAcceptCommonClosetRequest : CRequestBase
{
	public string log_live_id;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[2]
		{
			GetSession(),
			log_live_id
		};
		return new AMFRequest("PlayerService.expandAndAcceptCommonCloset", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsExpandCommonCloset cAsExpandCommonCloset = a_result.value as CAsExpandCommonCloset;
		if (cAsExpandCommonCloset == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
	}
}
