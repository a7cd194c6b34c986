/*
 * Logs an existing user in again using the stored password and the device's OS version and model
 * name, and empties the stored session code while the call is built. A reply coded 10000 provides
 * the new session id, the player ID goes to bug tracing and PartyTrack, and RecoveryFlag follows
 * the reply. EndCallBack records the login time on success, marks a resource update for 20003, or
 * shows an error dialog whose callback may start a new CExistingUserLoginRequest.
 */
using System;
using Ucss;

public class CExistingUserLoginForSessionErrorRequest : CRequestBase
{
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
		// The session code is cleared only after GetSession() has been evaluated into param. The
		// login parameter is written back after the edit, which keeps the change even if
		// CLoginParam is a struct.
		CLoginParam m_LoginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
		m_LoginParam.SessionCode = string.Empty;
		CMonoSingleton<CParamManager>.Instance.m_LoginParam = m_LoginParam;
		return new AMFRequest("AccountService.existingUserLoginForSessionError", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsExistingUserLogin cAsExistingUserLogin = a_result.value as CAsExistingUserLogin;
		if (cAsExistingUserLogin != null)
		{
			if (a_result.code != 10000)
			{
				return;
			}
			CLoginParam m_LoginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
			m_LoginParam.SessionCode = cAsExistingUserLogin.session_id;
			int recovery_flag = cAsExistingUserLogin.recovery_flag;
			CMonoSingleton<CParamManager>.Instance.m_LoginParam = m_LoginParam;
			CBugTrace.SetUser(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
			CPartyTrack.SetPartyTrack(CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID);
			// Any exception from sending the login event is swallowed, so the recovery flag below
			// is still updated.
			try
			{
				CPartyTrack.SendPartyTrack(CPartyTrack.PARTYTRACK_TYPE.LOGIN);
			}
			catch (Exception)
			{
			}
			// RecoveryFlag is reset first, so it ends up true only when this reply has a nonzero
			// recovery_flag.
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag = false;
			if (recovery_flag != 0)
			{
				CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("リカバリー処理を行う");
				CMonoSingleton<CParamManager>.Instance.m_LocalParam.RecoveryFlag = true;
			}
		}
	}

	public override void EndCallBack(int a_iID, string a_sTransaction)
	{
		if (a_iID == 10000)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("ToDo マスタをダウンロードする");
			CMonoSingleton<CAppSetting>.Instance.LastLoginTime = CMonoSingleton<CAppSetting>.Instance.getCurrentDateTime();
			CMonoSingleton<CAppSetting>.Instance.IsDateChanged = false;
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
			// When the dialog is dismissed, login is requested again unless the status code maps
			// to the title or app-store jump.
			CDebugLogNetwork.DialogCallback callback = delegate(int index, object arg)
			{
				CNetworkError.ErrorJump errorJump = CNetworkError.getMenuKindByStatusCode(a_iID);
				if (errorJump != CNetworkError.ErrorJump.kTitle && errorJump != CNetworkError.ErrorJump.kAppStore)
				{
					CMonoSingleton<CNetworkManager>.Instance.Request(new CExistingUserLoginRequest(), 2);
				}
			};
			log.ShowDialog(errorMessage, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK, callback, null);
		}
	}
}
