/*
 * プレイヤーコメントリクエスト
 * 
 *
 * PlayerService.setComment
 * userSession : String
 * 		[IN] ユーザーセッション
 * comment : String
 * 		[IN] コメント
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetCommentRequest : CRequestBase
{
	public CSetCommentRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// コメント
			m_Comment,
		};

		// JOB_TICKET生成
		const string Job = "PlayerService.setComment";
		return new Ucss.AMFRequest( Job, args, string.Empty );
	}

	// IDを設定
	public void SetComment
	(
		string	a_Comment
	)
	{
		// Call before GetRequest; otherwise null is sent as the comment.
		m_Comment	= a_Comment;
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

		CAsGetNowPlayerStatusAll	playerParam;

		// Only after a kStatusNormal code does the cached player status take the comment that was
		// sent, not a value from the reply, before being written back.
		playerParam			= CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		playerParam.comment	= m_Comment;

		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( playerParam );
	}

	private string	m_Comment;
}
