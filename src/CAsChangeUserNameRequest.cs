/*
 * Sends the session and a new user name, set through SetUserName, to the rename service call.
 */
using UnityEngine;
using Ucss;

/// <summary>
/// ユーザー名を変更する
/// </summary>
public class CAsChangeUserNameRequest : CRequestBase
{
	string m_UserName;

	public override AMFRequest GetRequest()
    {
		object[] param = new object[] { GetSession(), m_UserName };
		return new AMFRequest("AccountService.changeUserName", param);
    }
    /// <summary>
    /// 好きな名前に変えてしまえ！
    /// </summary>
    public void SetUserName(string a_UserName)
    {
		m_UserName = a_UserName;
    }

    public override void Success(CAsResult a_result, string a_sTransactionId)
    {
		CAsChangeUserName changeUserName = a_result.value as CAsChangeUserName;

        if (changeUserName == null)
        {
            return;
        }

        switch (a_result.code)
        {
            case 10000:

				// The reply is only checked for presence. The name written into the local player
				// status is the one this request sent, and the status is read, edited and stored
				// back through the player parameters.
				CAsGetNowPlayerStatusAll playerStatus = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
				playerStatus.name = m_UserName;
				CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam(playerStatus);
                break;

            default:
                break;
        }
    }
}
