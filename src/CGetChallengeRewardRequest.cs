/*
 * Claims the reward for the challenge ID given through SetUsrChallengeID. Success looks only at
 * the result code and keeps nothing from the reply.
 */
using Ucss;

public class CGetChallengeRewardRequest : CRequestBase
{
	private string m_UsrChallengeID;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[2]
		{
			GetSession(),
			m_UsrChallengeID
		};
		return new AMFRequest("ChallengeService.getChallengeReward", param, string.Empty);
	}

	public void SetUsrChallengeID(string a_UsrChallengeID)
	{
		m_UsrChallengeID = a_UsrChallengeID;
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		if (a_result.code != 10000)
		{
			return;
		}
	}
}
