/*
 * Looks up a friend by the ID passed to SetFriendID and stores the reply as the friend parameters'
 * search data.
 */
using Ucss;

public class CFindFriendRequest : CRequestBase
{
	private string m_FriendID = null;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[2]
		{
			GetSession(),
			m_FriendID
		};
		return new AMFRequest("FriendService.findFriend", param, string.Empty);
	}

	public void SetFriendID(string a_FriendID)
	{
		m_FriendID = a_FriendID;
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetMyFriend cAsGetMyFriend = a_result.value as CAsGetMyFriend;
		// The previous search result is cleared before any check, so a missing payload or a
		// non-10000 code leaves it null.
		CMonoSingleton<CParamManager>.Instance.m_FriendParam.SetSearchFriendData(null);
		if (cAsGetMyFriend == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_FriendParam.SetSearchFriendData(cAsGetMyFriend);
	}
}
