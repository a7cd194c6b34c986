/*
 * プレイヤーリモートプッシュIDリクエスト
 * 
 *
 * AccountService.setRemotePushId
 * userSession : String
 * 		[IN] ユーザーセッション
 * push_id : String
 * 		[IN] プッシュID
 * 
 *  
 * {
 * 		code : int
 * }
*/

using UnityEngine;

public class CSetRemotePushIdRequest : CRequestBase
{
	public CSetRemotePushIdRequest()
	{
	}

	/// <summary>
	/// Sends the session and the device push ID.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// プッシュID
			push_id,
		};

		// JOB、TICKET生成
		const string Job = "AccountService.setRemotePushId";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	// IDを設定
	public void SetArg(
		string a_push_id
		)
	{
		push_id = a_push_id;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// Only logs; the result code is not checked.
		Debug.Log("[CSetRemotePushIdRequest] Success");

	}

	// プッシュID
	private string push_id;
}
