/*
 * 引継ぎパスワード簡易削除
 * 
 * AccountService.removeTransitionPassword
 * userSession : String
 * 		[IN] ユーザーセッション
 * 引継ぎパスワードを削除する。
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CRemoveTransitionPasswordRequest : CRequestBase
{
	public CRemoveTransitionPasswordRequest()
	{
	}

	/// <summary>
	/// Only the session is sent; the transfer password is chosen on the server side.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
		};

		// JOB、TICKET生成
		const string Job = "AccountService.removeTransitionPassword";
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
			CDebug.Verify(false);
			return;
		}
	}
}
