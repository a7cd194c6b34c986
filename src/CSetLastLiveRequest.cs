/*
 * AP終了したライブをローカルセーブデータから削除
 * 
 * ActivityService.setLastLive
 * userSession : String
 * 		修正を行うセッション情報
 * log_live_id : String
 * 		最後のライブとして設定するログライブID
 * ※AP用の生成APIで生成した情報を設定する
 * サーバ側のセッション情報とは別管理
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetLastLiveRequest : CRequestBase
{
	public CSetLastLiveRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			log_live_id,
		};

		const string Job = "ActivityService.setLastLive";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	/// <summary>
	/// The ID passed here is the log_live_id argument; the reply has no value that Success reads.
	/// </summary>
	public void SetArg(string a_log_live_id)
	{
		this.log_live_id = a_log_live_id;
	}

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

		// Only on kStatusNormal is the saved music data's m_isLive cleared and the music data
		// saved, so a failed call leaves m_isLive as it was in local storage.
		CMusicParameter	param	= CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );

		param.m_isLive	= false;
		CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
	}

	private string log_live_id;
}
