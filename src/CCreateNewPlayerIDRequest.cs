/*
 * Registers a new player and saves the returned player id and password both in memory and in the
 * user save data. GetRequest sends the session, the user name from SetArg, a literal 2, the
 * device's operating system and model, and an empty string, and logs every parameter first.
 * Success acts only on a CAsCreateNewPlayerID reply with code 10000.
 */
using UnityEngine ;
using Ucss;

public class CCreateNewPlayerIDRequest : CRequestBase 
{
	private string user_name;
	
	public CCreateNewPlayerIDRequest() : base()
	{
	}
	
	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
			user_name,
			2,


            UnityEngine.SystemInfo.operatingSystem,
            UnityEngine.SystemInfo.deviceModel,
			string.Empty,
		};

        // Each parameter is logged, and the one that is a CAsSession also has its app version,
        // resource version, player id and sequence logged.
        foreach(object p in pParams)
        {
            CAsSession pSession = p as CAsSession;
            if(pSession != null)
            {
                Debug.Log("AccountService.createNewPlayerID:app_version:" + pSession.app_version);
                Debug.Log("AccountService.createNewPlayerID:res_version:" + pSession.res_version);
                Debug.Log("AccountService.createNewPlayerID:usr_player_id:" + pSession.usr_player_id);
                Debug.Log("AccountService.createNewPlayerID:sequence:" + pSession.sequence);
            }
            Debug.Log("AccountService.createNewPlayerID:SendValues:" + p);
        }
		
		return new AMFRequest("AccountService.createNewPlayerID", pParams, string.Empty);
 	}
	
	//--------------------------------------------
	// Argment
	//--------------------------------------------
	
	public void SetArg( string a_user_name )
	{
		user_name = a_user_name;
	}
	
	//--------------------------------------------
	// Response
	//--------------------------------------------
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsCreateNewPlayerID pAsCreateNewPlayerID = a_result.value as CAsCreateNewPlayerID;
		if(pAsCreateNewPlayerID == null)	return ;
		
		if(a_result.code != 10000)	return ;
		
        // setting
        CUserParameter pParam = CMonoSingleton<CSaveDataManager>.Instance.GetData< CUserParameter >( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
        // The user save data must already be present at this point, because the result of GetData
        // is written to directly.
        pParam.playerID = pAsCreateNewPlayerID.playerid;
        pParam.password = pAsCreateNewPlayerID.password ;
        CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = pAsCreateNewPlayerID.playerid;
        CMonoSingleton<CParamManager>.Instance.m_LoginParam.Password = pAsCreateNewPlayerID.password;

        Debug.Log("NewPlayerID:" + pAsCreateNewPlayerID.playerid);

        // The tracking helpers are set to the new id before the save, and the save at the end
        // persists the new id and password.
        CBugTrace.SetUser(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
        CPartyTrack.SetPartyTrack(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);

        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
	}
}
