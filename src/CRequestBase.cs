using UnityEngine;
using Ucss;

/// <summary>
/// Base of every server request: builds the call in GetRequest, receives the reply in Success and
/// the end of the exchange in EndCallBack; CNetworkManager sets its status, message and
/// notifications before those calls, so screens read them back once IsRequestEnd is true.
/// </summary>
public class CRequestBase
{
	//--------------------------------------------------------------------
	// field
	//--------------------------------------------------------------------
	/** 結果コード(StatusCodes) */
	protected int					m_iStatusCode		= StatusCodes.kStatusSTART;
	/** サーバーからのメッセージ(エラー文言) */
	protected string				m_ServerMessage		= string.Empty;
	/** プッシュ通知 */
	protected CAsNotification[]		m_Notification		= null;
	/** リクエスト完了フラグ */
	protected bool					m_bRequestEnd		= true;
	/** 送信時のシーケンス */
	protected int					m_iSequence			= 0;

	/** リソース更新中はダミーのリソースバージョンを送る */
	private static bool				s_bDummyResVer		= false;

	//--------------------------------------------------------------------
	// virtual
	//--------------------------------------------------------------------
	/** 送信するリクエストを作成する */
	public virtual AMFRequest GetRequest()
	{
		return null;
	}

	/** 返信を受け取った(結果コードはa_result.code) */
	public virtual void Success( CAsResult a_result, string a_sTransactionId )
	{
	}

	/** 通信エラー */
	public virtual void Error( string a_sError, string a_sTransactionId )
	{
	}

	/** タイムアウト */
	public virtual void TimeOut( string a_sTransactionId )
	{
	}

	/** 通信終了(a_iIDは結果コード) */
	public virtual void EndCallBack( int a_iID, string a_sTransaction )
	{
	}

	/** デバッグ表示用の文字列 */
	public virtual string GetDebugString()
	{
		return GetType().Name;
	}

	//--------------------------------------------------------------------
	// public
	//--------------------------------------------------------------------
	/** 送信用のセッション情報 */
	public CAsSession GetSession()
	{
		CAsSession session = new CAsSession();
		CLoginParam loginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;
		session.session_id		= loginParam.SessionCode ?? string.Empty;
		session.usr_player_id	= loginParam.PlayerID ?? string.Empty;
		session.app_version		= CAppSetting.appVer;
		session.res_version		= s_bDummyResVer ? 0 : CMonoSingleton<CAppSetting>.Instance.ResVersion;
		session.sequence		= m_iSequence;
		return session;
	}

	public bool IsRequestEnd()
	{
		return m_bRequestEnd;
	}

	public int GetStatusCode()
	{
		return m_iStatusCode;
	}

	/** サーバーのメッセージ、無ければ結果コードの既定の文言 */
	public string GetErrorMessage()
	{
		if( !string.IsNullOrEmpty( m_ServerMessage ) )
		{
			return m_ServerMessage;
		}
		return CNetworkError.getDefaultMessage( m_iStatusCode );
	}

	public CAsNotification[] GetNotification()
	{
		return m_Notification;
	}

	/** CNetworkManagerが送信を受け付けた時に呼ぶ */
	public void BeginRequest()
	{
		m_bRequestEnd	= false;
		m_iStatusCode	= StatusCodes.kStatusSTART;
		m_ServerMessage	= string.Empty;
		m_Notification	= null;
	}

	/** CNetworkManagerが送信直前にシーケンスを決める(GetSessionで送る) */
	public void SetSequence( int a_iSequence )
	{
		m_iSequence = a_iSequence;
	}

	/** 通信によらない結果コード(画面側で起きたエラーなど) */
	public void SetStatusCode( int a_iStatusCode )
	{
		m_iStatusCode = a_iStatusCode;
	}

	/** CNetworkManagerが結果を書き込む */
	public void SetResult( int a_iStatusCode, string a_sMessage, CAsNotification[] a_Notification )
	{
		m_iStatusCode	= a_iStatusCode;
		m_ServerMessage	= a_sMessage ?? string.Empty;
		m_Notification	= a_Notification;
	}

	/** CNetworkManagerが通信終了を知らせる */
	public void FinishRequest()
	{
		m_bRequestEnd = true;
	}

	//--------------------------------------------------------------------
	// dummy resource version
	//--------------------------------------------------------------------
	/** ログインでリソースが古いと返った: ダウンロードが終わるまでダミーのバージョンを送る */
	protected void OnDummyResVer()
	{
		s_bDummyResVer = true;
	}

	/** リソースのダウンロードが終わった */
	public static void EndDummyResVer()
	{
		s_bDummyResVer = false;
	}
}
