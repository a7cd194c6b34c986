/// <summary>
/// Sends a wear ID and lock state, stored by SetArg, to WearService.setLockState. Success does not
/// inspect the reply: it writes the requested lock_state into the cached CAsWear found for
/// usr_wear_id.
/// </summary>
public class CSetLockStateRequest : CRequestBase
{
	public CSetLockStateRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			usr_wear_id,
			lock_state,
		};

		const string Job = "WearService.setLockState";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(string a_usr_wear_id, int a_lock_state)
	{
		this.usr_wear_id	= a_usr_wear_id;
		this.lock_state		= a_lock_state;
	}

	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		CAsWear param = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeParameter(usr_wear_id);
		param.lock_state = lock_state;
	}

	private string usr_wear_id;
	private int lock_state;
}
