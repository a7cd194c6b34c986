/*
 * Downloads one part of a resource file, chosen by name, version and part number, from the data
 * server and passes the bytes to the download manager at slot m_index. Error and TimeOut only set
 * flags. EndCallBack then either reports success, or queues this request with the network error
 * manager, tells SetError whether one of those flags fired, and shows an error dialog.
 */
using Ucss;

public class CGetFileRequest : CRequestBase
{
	public const int kGETFILE_REQUEST_RETRYCNT = 10;

	private const uint kMEGA_BYTE_SIZE = 1048576u;

	public int m_index = default(int);

	public string m_fileName = default(string);

	public int m_version = default(int);

	public int m_partnum = default(int);

	private bool m_bTimeout;

	private bool m_bError;

	public override AMFRequest GetRequest()
	{
		object[] param = new object[4]
		{
			GetSession(),
			m_fileName,
			m_version,
			m_partnum
		};
		CMonoSingleton<CNetworkManager>.Instance.ChangeDataServer();
		return new AMFRequest("ResourceService.getFile", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		AMF.ByteArray byteArray = a_result.value as AMF.ByteArray;
		// A code-10000 reply with no byte array, or with an empty one, still calls SetResource for
		// the slot with null and true.
		if (byteArray == null && a_result.code == 10000)
		{
			CMonoSingleton<CDownloadManager>.Instance.SetResource(null, m_index, true);
		}
		else if (byteArray != null && a_result.code == 10000)
		{
			if (byteArray.Length != 0)
			{
				byte[] array = new byte[byteArray.Length];
				System.Buffer.BlockCopy(byteArray.GetBuffer(), 0, array, 0, (int)byteArray.Length);
				// The third argument is true only below 1048576 bytes. For example, a 500 KB part
				// passes true and a 2 MB part passes false.
				CMonoSingleton<CDownloadManager>.Instance.SetResource(array, m_index, byteArray.Length < kMEGA_BYTE_SIZE);
			}
			else
			{
				CMonoSingleton<CDownloadManager>.Instance.SetResource(null, m_index, true);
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
		else
		{
			bool flag = false;
			// The flags are consumed here and reset, so a retry of the same instance starts clean.
			// flag tells SetError that the failure came through Error or TimeOut rather than only
			// a status code.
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

	public override string GetDebugString()
	{
		return m_fileName;
	}
}
