/*
 * Ends the friendship with the player whose id SetFriendID stored; Success checks the result code
 * but changes no state.
 */
using UnityEngine;
using Ucss;

public class CCutFriendshipRequest : CRequestBase
{
	private string	m_FriendID = null;
	
	public CCutFriendshipRequest() : base()
	{
		
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			m_FriendID,
		};
		
		return new AMFRequest("FriendService.cutFriendship", pParams, string.Empty);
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
