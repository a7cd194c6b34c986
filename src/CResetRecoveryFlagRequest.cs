/*
 * 引継ぎパスワード使用回数リセット
 * 
 * AccountService.resetRecoveryFlag
 * userSession : String
 * 		[IN] ユーザーセッション
 * 引継ぎパスワードを使用回数リセット
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CResetRecoveryFlagRequest : CRequestBase
{
	public CResetRecoveryFlagRequest()
	{
	}

	/// <summary>
	/// The request carries only the session, so there is no setter to call before sending.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			GetSession(),
		};

		// JOB、TICKET生成
		const string Job = "AccountService.resetRecoveryFlag";
		return new Ucss.AMFRequest(Job, args, string.Empty);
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
			// Any code other than kStatusNormal goes to CDebug.Verify(false); a normal reply
			// leaves no local state to update.
			CDebug.Verify(false);
			return;
		}
	}
}
