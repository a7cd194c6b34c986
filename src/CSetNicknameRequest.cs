/*
 * プレイヤーニックネームリクエスト
 * 
 *
 * PlayerService.setNickname
 * userSession : String
 * 		[IN] ユーザーセッション
 * nicknameId : Number (0x80000001 ～ 0x8000FFFF)
 * 		[IN] ニックネームID
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetNicknameRequest : CRequestBase
{
	public CSetNicknameRequest()
	{
	}

	/// <summary>
	/// Both nickname IDs are sent as separate arguments after the session; each must be set through
	/// its own setter first, or null goes out in its place.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// ニックネームID
			m_NickNameId_First,
			m_NickNameId_Second,
		};

		// JOB_TICKET生成
		const string Job = "PlayerService.setNickname";
		return new Ucss.AMFRequest( Job, args, string.Empty );
	}

	// IDを設定
	public void SetNicknameIdFirst
	(
		string	a_NickNameID
	)
	{
		m_NickNameId_First	= a_NickNameID;
	}

	public void SetNicknameIdSecond
	(
		string	a_NickNameID
	)
	{
		m_NickNameId_Second	= a_NickNameID;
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

		// After a kStatusNormal code the cached player status takes the sent IDs, the first as
		// usr_nickname_id_first and the second as usr_nickname_id_last, and is then written back.
		playerParam	= CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

		playerParam.usr_nickname_id_first	= m_NickNameId_First;
		playerParam.usr_nickname_id_last	= m_NickNameId_Second;

		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( playerParam );
	}


	// ニックネームID
	private string	m_NickNameId_First;
	private string	m_NickNameId_Second;
}
