/*
 * フレンド定期リクエスト拒否
 * 
 *
 * FriendService.rejectFriendRequest
 * userSession : String
 * 		[IN] ユーザーセッション
 * friendUserId : String
 * 		[IN]フレンドID
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CRejectFriendRequest : CRequestBase
{
	public CRejectFriendRequest()
	{
	}

	/// <summary>
	/// Sends the session and the friend ID in that order; the server reads the arguments by
	/// position.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			GetSession(),
			// フレンドID
			m_FriendID,
		};

		// JOB、TICKET生成
		const string Job = "FriendService.rejectFriendRequest";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	// IDを設定
	public void SetFriendID
	(
		string	a_FriendID
	)
	{
		// Must be called before the request is built, or a null ID is sent.
		m_FriendID = a_FriendID;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}
	}


	// フレンドID
	private string	m_FriendID;
}
