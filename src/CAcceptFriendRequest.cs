/*
 * Sends the session and one friend ID to the friend-accept service call. The ID must be set
 * through SetFriendID before GetRequest builds the parameters.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// フレンドに昇格させる
/// </summary>
public class CAcceptFriendRequest : CRequestBase
{
	private string m_FriendID;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[] { GetSession(), m_FriendID };
		return new AMFRequest("FriendService.acceptFriendRequest", param);
	}

    public void SetFriendID( string a_FriendID )
    {
		m_FriendID = a_FriendID;
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        // The reply is only checked for code 10000, and no client state is changed for any code.
        if (a_result.code != 10000)
        {
            return;
        }
    }

}
