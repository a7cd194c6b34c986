/*
 * Keeps a queue of requests and one current entry. Request only queues; Update, once per frame,
 * starts the next entry when none is current and then polls the current one. Each entry carries
 * its request, retry limit, attempt count, in-flight WWW, stopwatch and sequence number, and the
 * same sequence is reused on every retry. Apart from cancellation, a request ends through either
 * the success path or End, which set the result code, call FinishRequest and then call
 * EndCallBack. m_Client is the single remoting client for whichever server was chosen last.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using Ucss;

/// <summary>
/// Sends the game's requests one at a time through the remoting client to the API or data server,
/// matches each reply to its request by sequence, writes the status, message and notifications on
/// the request and calls its Success and EndCallBack; a transport error or time-out is retried as
/// many times as the caller asked (or without end while m_InfiniteRetry is set) and then goes to
/// the request's Error or TimeOut path with a network error code.
/// </summary>
public class CNetworkManager : CMonoSingleton<CNetworkManager>
{
	//--------------------------------------------------------------------
	// enum (the second argument of Request names how the caller sends it)
	//--------------------------------------------------------------------
	public enum eREQUEST_TYPE { NORMAL, }
	public enum eLAYER_TYPE { eNONE, ePOPUP_PROGRESS, }
	public enum REQUEST_PRIORITY { eREQUEST_NORMAL, eREQUEST_INSTANT, }
	/** The value is also the retry count when a caller casts it to int. */
	public enum eYIELD_POINT { eNONE, eFADE_IN, eFADE_OUT, }
	public enum eComType { GET, POST, }
	public enum eHTTP_WWW_REQUEST { ENCODE_UTF8, }
	public enum eEXECUTE_TYPE { eSERIAL, ePARALLEL, }
	public enum eRESULT_ERROR_PROC { EEP_NORMAL, EEP_SEND_CUTE, }
	public enum eHTTP { eMAIN_SERVER, eDATA_SERVER, }
	public enum eSCREEN_MODE { eHORIZONTAL, eVERTICAL, }

	//--------------------------------------------------------------------
	// const
	//--------------------------------------------------------------------
	/** 既定のリトライ回数 */
	public const int kDEFAULT_RETRY_COUNT		= 2;
	/** 既定のタイムアウト(秒) */
	public const int kDEFAULT_TIMEOUT_SECOND	= 30;

	//--------------------------------------------------------------------
	// field
	//--------------------------------------------------------------------
	/** trueの間は通信エラーとタイムアウトを無限にリトライする */
	public bool							m_InfiniteRetry	= false;
	/** 通信確認中 */
	public bool							m_NetworkCheck	= false;

	private class CSendEntry
	{
		public CRequestBase		m_Request;
		/// <summary>
		/// m_iRetry is the number of extra attempts allowed, and m_iTry counts those already made.
		/// </summary>
		public int				m_iRetry;
		public int				m_iTry;
		public AMFRequest		m_AmfRequest;
		public WWW				m_Www;
		public Stopwatch		m_Watch;
		public string			m_sTransactionId;
		public int				m_iSequence;
	}

	private Queue<CSendEntry>			m_Queue			= new Queue<CSendEntry>();
	private CSendEntry					m_Current;
	/// <summary>
	/// This is pre-incremented in Send, so the first request gets 1; a retried entry keeps its
	/// number.
	/// </summary>
	private int							m_iSequence		= 0;
	/// <summary>
	/// Holds the timeout set by SetTimeout; 0 or less means the configured or default value is
	/// used.
	/// </summary>
	private int							m_iTimeout		= 0;

	private string						m_sApiServerUrl;
	private string						m_sDataServerUrl;
	private AMFClient					m_Client;

	/** 通信中にシーンが変わってもリクエストを失わない */
	public override void OnInitialize()
	{
		// Unity keeps only root objects across scene loads, so a manager placed under a parent
		// stays with that parent.
		if( transform.parent == null ){ DontDestroyOnLoad( gameObject ); }
	}

	//--------------------------------------------------------------------
	// server
	//--------------------------------------------------------------------
	/** 通信サービスの初期化(API サーバーへ繋ぐ) */
	public void InitServerInitUCSSService()
	{
		InitApiServer();
		InitDataServer();
		ChangeApiServer();
	}

	public void InitApiServer()
	{
		m_sApiServerUrl = CAppSetting.ServerUrl;
	}

	public void InitDataServer()
	{
		m_sDataServerUrl = CAppSetting.ResourceServerUrl;
	}

	public void ChangeApiServer()
	{
		if( m_sApiServerUrl == null ){ InitApiServer(); }
		// Replacing the client affects every later send, retries included, because StartHttp reads
		// m_Client on each attempt.
		m_Client = new AMFClient( m_sApiServerUrl );
	}

	public void ChangeDataServer()
	{
		if( m_sDataServerUrl == null ){ InitDataServer(); }
		m_Client = new AMFClient( m_sDataServerUrl );
	}

	/** サーバーから通知されたタイムアウト(秒)。0以下は設定値に戻す */
	public void SetTimeout( int a_iSecond )
	{
		m_iTimeout = a_iSecond;
	}

	//--------------------------------------------------------------------
	// request
	//--------------------------------------------------------------------
	public void Request( CRequestBase a_Request )
	{
		Request( a_Request, GetSettingRetryCount() );
	}

	/** a_eTypeは送り方の指定: リトライ回数は設定値 */
	public void Request( CRequestBase a_Request, System.Enum a_eType )
	{
		Request( a_Request, GetSettingRetryCount() );
	}

	/** a_iRetryCountは通信エラー、タイムアウト時のリトライ回数 */
	public void Request( CRequestBase a_Request, int a_iRetryCount )
	{
		// A null request is dropped without any callback.
		if( a_Request == null ){ return; }

		CSendEntry entry = new CSendEntry();
		entry.m_Request	= a_Request;
		entry.m_iRetry	= a_iRetryCount;
		// BeginRequest runs at queue time, before sending; FinishRequest closes it however it
		// ends, cancel included.
		a_Request.BeginRequest();
		m_Queue.Enqueue( entry );
	}

	/** 送信待ち、送信中のリクエストを止める(コールバックは呼ばない) */
	public void RequestCancel( CRequestBase a_Request )
	{
		if( m_Current != null && m_Current.m_Request == a_Request )
		{
			// Disposing the WWW drops the transfer. With m_Current null, Update takes the next
			// queued entry on the following frame.
			if( m_Current.m_Www != null ){ m_Current.m_Www.Dispose(); }
			m_Current = null;
		}
		// The queue is rebuilt without this request's entries, keeping the others in order.
		// FinishRequest runs even when nothing matched.
		List<CSendEntry> rest = new List<CSendEntry>( m_Queue );
		rest.RemoveAll( e => e.m_Request == a_Request );
		m_Queue = new Queue<CSendEntry>( rest );
		a_Request.FinishRequest();
	}

	/** 送信待ちか送信中のリクエストがあるか */
	public bool isRequest()
	{
		return m_Current != null || m_Queue.Count > 0;
	}

	public void SetNetworkCheck( bool a_bCheck )
	{
		m_NetworkCheck = a_bCheck;
	}

	/** 通信エラー画面の向き */
	public void SetScreenMode( eSCREEN_MODE a_eMode )
	{
		CNetworkErrorManager.Instance.SetScreenMode( a_eMode == eSCREEN_MODE.eVERTICAL ? CNetworkErrorManager.eSCREEN_MODE.eVERTICAL : CNetworkErrorManager.eSCREEN_MODE.eHORIZONTAL );
	}

	//--------------------------------------------------------------------
	// MonoBehaviour
	//--------------------------------------------------------------------
	void Update()
	{
		if( m_Current == null )
		{
			if( m_Queue.Count == 0 ){ return; }
			m_Current = m_Queue.Dequeue();
			// A failed Send has already ended the request through End, so here it is only dropped.
			if( !Send( m_Current ) ){ m_Current = null; return; }
		}
		Poll( m_Current );
	}

	//--------------------------------------------------------------------
	// private
	//--------------------------------------------------------------------
	private bool Send( CSendEntry a_Entry )
	{
		if( m_Client == null ){ InitServerInitUCSSService(); }

		a_Entry.m_iSequence			= ++m_iSequence;
		a_Entry.m_sTransactionId	= a_Entry.m_iSequence.ToString();
		a_Entry.m_Request.SetSequence( a_Entry.m_iSequence );
		// GetRequest may switch the server (resource requests go to the data server).
		a_Entry.m_AmfRequest		= a_Entry.m_Request.GetRequest();
		// When GetRequest returns null, the request ends at once with kStatusResultNull and
		// nothing is sent.
		if( a_Entry.m_AmfRequest == null )
		{
			End( a_Entry, StatusCodes.kStatusResultNull, null, null );
			return false;
		}
		a_Entry.m_iTry	= 0;
		StartHttp( a_Entry );
		return true;
	}

	private void StartHttp( CSendEntry a_Entry )
	{
		a_Entry.m_Www	= m_Client.Send( a_Entry.m_AmfRequest, a_Entry.m_iSequence );
		// The stopwatch restarts with each attempt, so the timeout limits each attempt, not the
		// whole request. With 2 retries and 30 s, that allows up to 3 attempts of 30 s each.
		a_Entry.m_Watch	= Stopwatch.StartNew();
	}

	private void Poll( CSendEntry a_Entry )
	{
		WWW www = a_Entry.m_Www;
		// A finished WWW never counts as timed out, even if it took longer than the limit.
		bool bTimeout = !www.isDone && a_Entry.m_Watch.Elapsed.TotalSeconds >= GetTimeoutSecond();
		if( !www.isDone && !bTimeout ){ return; }

		if( bTimeout || !string.IsNullOrEmpty( www.error ) )
		{
			string sError = bTimeout ? "timeout" : www.error;
			www.Dispose();
			// 通信エラー、タイムアウトはリトライする
			if( m_InfiniteRetry || a_Entry.m_iTry < a_Entry.m_iRetry )
			{
				// This is reached only while m_iTry < m_iRetry. A limit of 2 therefore gives sends
				// at m_iTry 0, 1 and 2, three in all, while 0 or less gives no send after the
				// first.
				a_Entry.m_iTry++;
				UnityEngine.Debug.Log( "CNetworkManager retry " + a_Entry.m_AmfRequest.Service + " (" + sError + ")" );
				StartHttp( a_Entry );
				return;
			}
			// The entry is cleared before the callbacks, so isRequest no longer counts it while
			// they run.
			m_Current = null;
			if( bTimeout )
			{
				// A time-out calls TimeOut and ends with kStatusNetworkError; any other transport
				// error calls Error with its text and ends with kStatusServerError.
				Call( () => a_Entry.m_Request.TimeOut( a_Entry.m_sTransactionId ) );
				End( a_Entry, StatusCodes.kStatusNetworkError, null, null );
			}
			else
			{
				Call( () => a_Entry.m_Request.Error( sError, a_Entry.m_sTransactionId ) );
				End( a_Entry, StatusCodes.kStatusServerError, null, null );
			}
			return;
		}

		string sText = www.text;
		www.Dispose();
		m_Current = null;

		CAsResult result = null;
		try
		{
			result = AMFClient.Decode( sText );
		}
		catch( System.Exception e )
		{
			// A decode exception is logged and leaves result null, which is then handled like a
			// missing reply.
			UnityEngine.Debug.LogError( "CNetworkManager: unreadable reply to " + a_Entry.m_AmfRequest.Service + ": " + e.Message );
		}
		// 返信が読めない、または別のリクエストへの返信
		if( result == null || result.sequence != a_Entry.m_iSequence )
		{
			// Success is not called here; the request only sees kStatusResultNull through
			// SetResult and EndCallBack.
			End( a_Entry, StatusCodes.kStatusResultNull, null, null );
			return;
		}

		// A time with 0 Ticks is treated as absent and leaves the app clock alone.
		if( result.time.Ticks != 0 )
		{
			CMonoSingleton<CAppSetting>.Instance.setCurrentTime( result.time );
		}
		// The result is stored before Success, so the handler can read the code, message and
		// notifications.
		a_Entry.m_Request.SetResult( result.code, result.message, result.notification_list );
		Call( () => a_Entry.m_Request.Success( result, a_Entry.m_sTransactionId ) );
		a_Entry.m_Request.FinishRequest();
		a_Entry.m_Request.EndCallBack( result.code, a_Entry.m_sTransactionId );
	}

	/** 受け取り側の例外はログに出し、リクエストは終わらせる */
	private void Call( System.Action a_Callback )
	{
		try
		{
			// Exceptions from the handler are logged and swallowed, so the caller goes on to
			// FinishRequest and EndCallBack.
			a_Callback();
		}
		catch( System.Exception e )
		{
			UnityEngine.Debug.LogException( e );
		}
	}

	/** 返信の無い終わり方: 結果コードを書いて終了を知らせる */
	private void End( CSendEntry a_Entry, int a_iCode, string a_sMessage, CAsNotification[] a_Notification )
	{
		// Follows the same order as the success path: result first, then FinishRequest, then
		// EndCallBack.
		a_Entry.m_Request.SetResult( a_iCode, a_sMessage, a_Notification );
		a_Entry.m_Request.FinishRequest();
		a_Entry.m_Request.EndCallBack( a_iCode, a_Entry.m_sTransactionId );
	}

	private int GetSettingRetryCount()
	{
		int iCount;
		// A missing config, a missing key or a non-number yields the default of 2. A configured
		// negative value is kept and means no retries.
		if( int.TryParse( GetSetting( ConfigManager.Tag.RetryCount ), out iCount ) ){ return iCount; }
		return kDEFAULT_RETRY_COUNT;
	}

	private double GetTimeoutSecond()
	{
		if( m_iTimeout > 0 ){ return m_iTimeout; }
		int iSecond;
		// Precedence is the server timeout, then a positive config value, then 30 seconds.
		if( int.TryParse( GetSetting( ConfigManager.Tag.TimeoutInSecond ), out iSecond ) && iSecond > 0 ){ return iSecond; }
		return kDEFAULT_TIMEOUT_SECOND;
	}

	private string GetSetting( ConfigManager.Tag a_eTag )
	{
		// The config is looked up on every call. While a request is pending without a server
		// timeout, GetTimeoutSecond therefore searches the scene each frame.
		ConfigManager config = Object.FindObjectOfType( typeof( ConfigManager ) ) as ConfigManager;
		string sValue;
		if( config == null || config.ConfigMap == null || !config.ConfigMap.TryGetValue( a_eTag.ToString(), out sValue ) ){ return string.Empty; }
		return sValue;
	}
}
