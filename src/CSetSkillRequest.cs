/*
 * スキル変更リクエスト
 * 
 *
 * CharacterService.setSkill
 * userSession : String
 * 		[IN] ユーザーセッション
 * usrCharacterId : String
 * 		[IN] 所持キャラクターID
 * idolSkillId : String
 * 		[IN] アイドルスキルID
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetSkillRequest : CRequestBase
{
	public CSetSkillRequest()
	{
	}

	/// <summary>
	/// Sends the session, the owned character ID and the skill ID.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// ログキャラID
			m_sIdolID,
			// アイドルスキルID
			m_sIdolSkillID,
		};

		// JOB_TICKET生成
		const string Job = "CharacterService.setSkill";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	// IDを設定
	public void SetArg
	(
		string a_sIdolID,
		string a_sIdolSkillID
	)
	{
		m_sIdolID = a_sIdolID;
		m_sIdolSkillID = a_sIdolSkillID;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
	}


	// アイドルID・アイドルスキルID
	private string m_sIdolID;
	private string m_sIdolSkillID;
}
