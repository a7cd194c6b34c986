/*
 * フレンド申請送信
 * 
 *
 * FriendService.sendFriendRequest
 * userSession : String
 * 		[IN] ユーザーセッション
 * playerId : String (20000000-00000001 ～ 29999999-99999999)
 * 		[IN] プレイヤーID
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSendFriendRequest : CRequestBase
{
	public CSendFriendRequest()
	{
	}

	/// <summary>
	/// The player ID is expected in the 20000000-00000001 to 29999999-99999999 form described
	/// above.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			GetSession(),
			// プレイヤーID
			m_PlayerID,
		};

		// JOB、TICKET生成
		const string Job = "FriendService.sendFriendRequest";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	// IDを設定
	public void SetPlayerID
	(
		string	a_PlayerID
	)
	{
		m_PlayerID = a_PlayerID;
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


	// プレイヤーID
	private string	m_PlayerID;
}
