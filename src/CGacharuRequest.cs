/*
 * Draws from the gacha chosen through SetRequestParam with the given use type. On a CAsGacharu
 * reply with code 10000, it sends the GACHA1 PartyTrack event and then stores the reply as a
 * single-draw result.
 */
using Ucss;

public class CGacharuRequest : CRequestBase
{
	private int gacha_id = default(int);

	private int use_type = default(int);

	public override AMFRequest GetRequest()
	{
		object[] param = new object[3]
		{
			GetSession(),
			gacha_id,
			use_type
		};
		return new AMFRequest("GachaService.gacharu", param, string.Empty);
	}

	public void SetRequestParam(int a_gachaID, int a_useType)
	{
		gacha_id = a_gachaID;
		use_type = a_useType;
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGacharu cAsGacharu = a_result.value as CAsGacharu;
		if (cAsGacharu == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.GACHA1);
		CMonoSingleton<CParamManager>.Instance.m_GachaParam.SetOnceGacharuParam(cAsGacharu);
	}
}
