/*
 * Cancels a pending friend request to the player whose id SetFriendID stored; Success only checks
 * the result code and changes no state.
 */
using UnityEngine;
using Ucss;


public class CCancelFriendRequest : CRequestBase
{
	private string m_FriendID = null;
	
	public CCancelFriendRequest() : base()
	{
		
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			m_FriendID,
		};
		
		return new AMFRequest("FriendService.cancelFriendRequest", pParams, string.Empty);
 	}
	
	public void SetFriendID(string a_FriendID)
	{
		m_FriendID = a_FriendID;
	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		if(a_result.code != 10000)
			return;
		
	}
}
