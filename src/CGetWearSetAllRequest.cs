/// <summary>
/// Sends the session alone to WearService.getWearSetAll; a reply code other than kStatusNormal
/// calls CDebug.Verify(false), and otherwise nothing is stored.
/// </summary>
public class CGetWearSetAllRequest : CRequestBase
{
	public CGetWearSetAllRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
		};

		const string Job = "WearService.getWearSetAll";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}


	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		object[] ret = a_result.value as object[];
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

	}
}
