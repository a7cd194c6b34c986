/// <summary>
/// Sends the session and log_live_id to WearService.sellMstWear; the caller assigns the public
/// log_live_id field directly. Success checks for a CAsSellWear value and a kStatusNormal code but
/// stores nothing.
/// </summary>
public class CSellMstWearRequest : CRequestBase
{
	public CSellMstWearRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			log_live_id,
		};

		const string Job = "WearService.sellMstWear";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}


	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsSellWear param = a_result.value as CAsSellWear;
		if (param == null)
		{
			CDebug.Verify(false);
			return;
		}

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

	}
	public string log_live_id;
}
