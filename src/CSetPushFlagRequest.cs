/*
 * プッシュフラグ変更リクエスト
 * 
 *
 * PlayerService.setPushFlag
 * userSession : String
 * 		[IN] ユーザーセッション
 * push_flag : Number
 * 		[IN] プッシュフラグ
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetPushFlagRequest : CRequestBase
{
	public CSetPushFlagRequest()
	{
	}

	/// <summary>
	/// Sends the session and the push flag as an int.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// プッシュフラグ
			push_flag,
		};

		// JOB_TICKET生成
		const string Job = "PlayerService.setPushFlag";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	// IDを設定
	public void SetArg(
		int a_push_flag
		)
	{
		push_flag = a_push_flag;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
	}


	// プッシュフラグ
	private int push_flag;
}
