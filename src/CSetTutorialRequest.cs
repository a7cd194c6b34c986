/*
 * チュートリアルリクエスト
 * 
 *
 * PlayerService.setTutorial
 * userSession : String
 * 		[IN] ユーザーセッション
 * tutorial_id : Array
 * 		[IN] チュートリアルIDの配列　引数なしで最後までチュートリアルを完了
 * 
 *  
 * {
 * 		code : int
 * }
*/

public class CSetTutorialRequest : CRequestBase
{
	public CSetTutorialRequest()
	{
	}

	/// <summary>
	/// tutorial_id is sent as given; it can be assigned directly or through SetArg, and stays null
	/// if neither is done.
	/// </summary>
	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// 空配列で渡してください
			tutorial_id,
		};

		// JOB、TICKET生成
		const string Job = "PlayerService.setTutorial";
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

		// チュートリアルの進捗状況読み込み
		CMonoSingleton<CSaveDataManager>.Instance.Load<CSaveTutorialData>( CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA );

		// チュートリアルの進捗状況クリア
		CSaveTutorialData saveData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>( CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA );
		saveData.Clear();

		// 情報保存
		CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA );
	}

	// IDを設定
	public void SetArg
	(
		int[] a_tutorial_id
	)
	{
		tutorial_id = a_tutorial_id;
	}

	// チュートリアルID
	public int[]	tutorial_id;
}
