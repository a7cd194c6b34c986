/// <summary>
/// Starts a cheer via ActivityCheerService.startCheer, with event, stage, assisting player,
/// assisting coordinate and wear set number set through SetArg. m_bSuccess starts true, is cleared
/// in GetRequest, and is set again only when the reply holds a CAsStartCheer with a kStatusNormal
/// code. The reply is then stored in the cheer parameter.
/// </summary>
public class CStartCheerRequest : CRequestBase
{
	public bool		m_bSuccess	= true;
	/// <summary>
	/// Invoked with the reply code before any check, even for a null value or error code, and
	/// without a null check, so it must be assigned before the response arrives.
	/// </summary>
	public System.Action<int> CodeCallback;
	
	public CStartCheerRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		m_bSuccess = false;

		object[] args = new object[]
		{
			GetSession(),
			mst_event_id,
			mst_stage_id,
			assist_usr_player_id,
			assist_usr_coordinate_id,
			wear_set_num,
		};

		const string Job = "ActivityCheerService.startCheer";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(int a_event_id, int a_stage_id, string a_assist_usr_player_id, string a_assist_usr_coordinate_id, int a_wear_set_num)
	{
		this.mst_event_id		= a_event_id;
		this.mst_stage_id		= a_stage_id;
		this.assist_usr_player_id		= a_assist_usr_player_id;
		this.assist_usr_coordinate_id		= a_assist_usr_coordinate_id;
		this.wear_set_num		= a_wear_set_num;
	}

	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsStartCheer param = a_result.value as CAsStartCheer;

		// エラーの場合も拾いたい
		CodeCallback(a_result.code);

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

		// 応援情報を保存
		m_bSuccess = true;
		CMonoSingleton<CParamManager>.Instance.m_CheerParam.SetParam(param);
	}

	private int mst_event_id;
	private int mst_stage_id;
	private string assist_usr_player_id;
	private string assist_usr_coordinate_id;
	private int wear_set_num;
}
