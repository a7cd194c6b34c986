/*
 * Performs the existing-user login with the session, the stored password and the device OS version
 * and model name, and empties the stored session code as the call is built. A CAsExistingUserLogin
 * reply coded 10000 supplies the new session id, registers the player ID with bug tracing and
 * PartyTrack, and sets RecoveryFlag from recovery_flag. Other codes go to OnDummyResVer.
 * EndCallBack sorts the final status into success, 30002, 20003 or an error dialog.
 */
using System;
using Ucss;

public class CExistingUserLoginRequest : CRequestBase
{
	private const string DATA_TAKEOVERED_MESSAGE = "このアカウントは引き継がれました。\n新規アカウントを発行します。";

	/// <summary>
	/// Reset at the start of every EndCallBack and set true only for status 30002, so it can be
	/// read once the request has ended.
	/// </summary>
	public bool isAuthError = false;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[5]
		{
			GetSession(),
			CMonoSingleton<CParamManager>.Instance.m_LoginParam.Password,
			2,
			CMonoSingleton<CDeviceManager>.Instance.GetOSVersion(),
			CMonoSingleton<CDeviceManager>.Instance.GetModelName()
		};
		CLoginParam m_LoginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
		// The session is cleared after GetSession() has already gone into param. Assigning the
		// value back keeps the edit even if CLoginParam is a value type.
		m_LoginParam.SessionCode = string.Empty;
		CMonoSingleton<CParamManager>.Instance.m_LoginParam = m_LoginParam;
		return new AMFRequest("AccountService.existingUserLogin", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsExistingUserLogin cAsExistingUserLogin = a_result.value as CAsExistingUserLogin;
		if (cAsExistingUserLogin == null)
		{
			return;
		}
		if (10000 != a_result.code)
		{
			// A CAsExistingUserLogin payload with any other code skips the session update below.
			OnDummyResVer();
			return;
		}
		CLoginParam m_LoginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
		m_LoginParam.SessionCode = cAsExistingUserLogin.session_id;
		int recovery_flag = cAsExistingUserLogin.recovery_flag;
		CMonoSingleton<CParamManager>.Instance.m_LoginParam = m_LoginParam;
		CBugTrace.SetUser(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
		CPartyTrack.SetPartyTrack(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
		// A failure while sending the PartyTrack login event is ignored, so the recovery handling
		// still runs.
		try
		{
			CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.LOGIN);
		}
		catch (Exception)
		{
		}
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag = false;
		if (recovery_flag != 0)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("リカバリー処理を行う");
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag = true;
		}
	}

	public override void EndCallBack(int a_iID, string a_sTransaction)
	{
		isAuthError = false;
		if (a_iID == 10000)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("ToDo マスタをダウンロードする");
			CMonoSingleton<CAppSetting>.Instance.LastLoginTime = CMonoSingleton<CAppSetting>.Instance.getCurrentDateTime();
			CMonoSingleton<CAppSetting>.Instance.IsDateChanged = false;
		}
		else if (a_iID == 30002)
		{
			// For 30002 this stores the constant message and raises isAuthError without showing a
			// dialog, unlike the fallback branch.
			m_ServerMessage = DATA_TAKEOVERED_MESSAGE;
			isAuthError = true;
		}
		else if (a_iID == 20003)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("リソースが古い");
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.NeedResourceUpdate = true;
		}
		else
		{
			CDebugLogNetwork log = CMonoSingleton<CDebugLogManager>.Instance.GetLog<CDebugLogNetwork>();
			string errorMessage = GetErrorMessage();
			CDebugLogNetwork.DialogCallback callback = delegate(int index, object arg)
			{
				CNetworkError.ErrorJump errorJump = CNetworkError.getMenuKindByStatusCode(a_iID);
				if (errorJump != CNetworkError.ErrorJump.kTitle && errorJump != CNetworkError.ErrorJump.kAppStore)
				{
					// The retry is a new instance, so isAuthError on this object is not touched by
					// it.
					CMonoSingleton<CNetworkManager>.Instance.Request(new CExistingUserLoginRequest(), 2);
				}
			};
			log.ShowDialog(errorMessage, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK, callback, null);
		}
	}
}
