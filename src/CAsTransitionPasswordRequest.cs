/*
 * Sends a transition password and, on success, stores the returned password with the current
 * player id in both the login parameters and the user save data. GetRequest sends the session, the
 * password given to SetArg and a literal 0. Success continues only when the code is 10000.
 */
using Ucss;

public class CAsTransitionPasswordRequest : CRequestBase
{
    private string m_transition_password;

    public CAsTransitionPasswordRequest() : base()
    {

    }

    public override AMFRequest GetRequest()
    {
        object[] pParams = new object[]{
            	GetSession(),
				m_transition_password,
				0,

        };

        return new AMFRequest("AccountService.transitionPassword", pParams, string.Empty);
    }

    //--------------------------------------------
    //Argment
    //--------------------------------------------
    public void SetArg( string a_transition_password )
    {
        m_transition_password = a_transition_password;
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
        CAsTransitionPassword pAsTransitionPassword = a_result.value as CAsTransitionPassword;

        if (a_result.code != 10000)
        {
            return;
        }

        // The user data is loaded and saved once before it is read and changed; the final Save
        // further down is what persists the new id, password and firstFlag.
        CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        CUserParameter objUser = CMonoSingleton<CSaveDataManager>.Instance.GetData < CUserParameter >( CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        if (objUser != null)
        {
            // Logs the saved player id next to the id now held in the login parameters; the
            // password itself is not logged.
            CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("ID  :" + objUser.playerID + "->" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
            CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("PASS: updated");
        }
        else
        {
            CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("ERROR!!!");
        }


        objUser.playerID = CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
        objUser.password = pAsTransitionPassword.password;
        objUser.firstFlag = 1;
        // The login parameters and the saved user data receive the same password from the reply,
        // so the in-memory login state and the stored data agree.
        CMonoSingleton<CParamManager>.Instance.m_LoginParam.Password = pAsTransitionPassword.password;

        // Both tracking helpers are set to the player id from the login parameters before the
        // final save.
        CBugTrace.SetUser(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
        CPartyTrack.SetPartyTrack(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);

        CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
    }
}
