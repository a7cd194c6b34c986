/*
 * Requests the voice list from the data server and passes the returned bytes to the download
 * manager through SetResourceList. Code 10001 stores nothing, and EndCallBack treats it as no
 * error. Code 10000 with bytes stores them. Any other status queues this request with the network
 * error manager, tells SetError whether Error or TimeOut fired, and shows a dialog that may start
 * a new login.
 */
using Ucss;

public class CGetVoiceListRequest : CRequestBase
{
	private bool m_bTimeout;

	private bool m_bError;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[2]
		{
			GetSession(),
			1
		};
		CMonoSingleton<CNetworkManager>.Instance.ChangeDataServer();
		return new AMFRequest("ResourceService.getVoiceList", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		AMF.ByteArray byteArray = a_result.value as AMF.ByteArray;
		if (a_result.code == 10001)
		{
			return;
		}
		if (a_result.code == 10000)
		{
			// A zero-length array with code 10000 leaves the download manager's list untouched.
			if (byteArray.Length != 0)
			{
				byte[] array = new byte[byteArray.Length];
				byteArray.ReadBytes(array, 0u, byteArray.Length);
				CMonoSingleton<CDownloadManager>.Instance.SetResourceList(array);
			}
		}
	}

	public override void EndCallBack(int a_iID, string a_sTransaction)
	{
		if (a_iID == 10000)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("成功");
			CMonoSingleton<CDownloadManager>.Instance.SetError(false, false);
		}
		else if (a_iID == 10001)
		{
			CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>("リソース最新");
			CMonoSingleton<CDownloadManager>.Instance.SetError(false, false);
		}
		else
		{
			bool flag = false;
			// Reading the flags clears them, so a retried instance does not carry over an earlier
			// timeout or transport error.
			if (m_bTimeout || m_bError)
			{
				m_bTimeout = false;
				m_bError = false;
				flag = true;
			}
			CMonoSingleton<CNetworkErrorManager>.Instance.Add(this);
			CMonoSingleton<CDownloadManager>.Instance.SetError(true, flag);
			CDebugLogNetwork log = CMonoSingleton<CDebugLogManager>.Instance.GetLog<CDebugLogNetwork>();
			string errorMessage = GetErrorMessage();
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

	public override void Error(string a_sError, string a_sTransactionId)
	{
		m_bError = true;
	}

	public override void TimeOut(string a_sTransactionId)
	{
		m_bTimeout = true;
	}
}
