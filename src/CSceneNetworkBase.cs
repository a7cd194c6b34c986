/*
 * Base class for a scene's network component. Request is the virtual entry point that subclasses
 * override. While m_bRequest is true, Update polls m_Request every frame until each request has
 * ended. It then records every status code other than 10000 along with its message, and sends the
 * failures that are not in the exclusion list to CNetworkErrorManager. Once that manager has
 * finished, any retries it returns are sent again and tracked; otherwise the request phase ends
 * and isRequest returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSceneNetworkBase : MonoBehaviour
{		
	//--------------------------------------------------------------------
	// field
	//--------------------------------------------------------------------
	protected bool				m_bRequest;
	protected bool				m_bRequestError;
	protected List<CRequestBase> m_Request = new List<CRequestBase>();
	protected List<int>			m_Status   = new List<int>();
	protected List<string>		m_Message  = new List<string>();
	/// <summary>
	/// Status codes that the caller handles itself: they are recorded but never sent to the error
	/// manager.
	/// </summary>
	protected List<int>			m_ExclusionStatus = new List<int>();

	//--------------------------------------------------------------------
	// MonoBehaviour
	//--------------------------------------------------------------------
	protected void Update()
	{
		if( !m_bRequest ){ return; }

		if( m_bRequestError )
		{
			if( CNetworkErrorManager.Instance.IsEnd() )
			{
				m_bRequestError = false;
				if( CNetworkErrorManager.Instance.GetRetryList().Count > 0 )
				{
					for( int i = 0; i < CNetworkErrorManager.Instance.GetRetryList().Count; i++ )
					{
						// Retries are added back to m_Request, so the polling branch tracks them
						// on the following frames while m_bRequest stays true.
						CNetworkManager.Instance.Request( CNetworkErrorManager.Instance.GetRetryList()[i], CNetworkManager.eREQUEST_TYPE.NORMAL );
						m_Request.Add( CNetworkErrorManager.Instance.GetRetryList()[i] );
					}
				}
				else
				{
					m_bRequest = false;
				}
			}
		}
		else
		{
			CNetworkManager.Instance.SetNetworkCheck( true );

			//全てのリクエストが完了したかを調べる
			bool bRequestEnd = false;
			foreach( CRequestBase Request in m_Request )
			{
				if( !Request.IsRequestEnd() )
				{
					// This flag actually means that some request is still running, so the block
					// below runs only when every request has ended. An empty list also counts as
					// finished.
					bRequestEnd = true;
					break;
				}
			}

			//全てのリクエストが完了した
			if( !bRequestEnd )
			{
				m_bRequestError = false;
				m_Status.Clear();
				m_Message.Clear();
				foreach( CRequestBase Request in m_Request )
				{
					if( Request.GetStatusCode() != 10000 )
					{
						bool bExclusion = false;
						foreach( int StatusCode in m_ExclusionStatus )
						{
							if( Request.GetStatusCode() == StatusCode )
							{
								bExclusion = true;
								break;
							}
						}
						// Codes in the exclusion list are not sent for retry, but their status and
						// message are still recorded for the caller to handle.
						if( !bExclusion )
						{
							m_Status.Add( Request.GetStatusCode() );
							m_Message.Add( Request.GetErrorMessage() );

							CNetworkErrorManager.Instance.Add( Request );
							m_bRequestError = true;
						}
						else
						{
							m_Status.Add( Request.GetStatusCode() );
							m_Message.Add( Request.GetErrorMessage() );
						}
					}

					// Each request's notification is passed on, whether it succeeded or failed.
					CNoticeWindowManager.Instance.AddParam( Request.GetNotification() );
				}

				m_Request.Clear();

				if( !m_bRequestError )
				{
					m_bRequest = false;
				}

				CNetworkManager.Instance.SetNetworkCheck( false );
			}
		}
	}

	//--------------------------------------------------------------------
	// public
	//--------------------------------------------------------------------
	//リクエスト中かを調べる
	public bool isRequest()
	{
		return m_bRequest;
	}

	//リクエストのステータス取得
	public List<int> GetStatusCodes()
	{
		// Returns the live list, which is cleared and refilled the next time the requests
		// complete.
		return m_Status;
	}

	//リクエストのエラーメッセージ取得
	public List<string> GetErrorMessage()
	{
		return m_Message;
	}

	//例外リストのクリア
	public void ClearExclusionList()
	{
		m_ExclusionStatus.Clear();
	}

	//例外リストに追加
	public void AddExclusionList( int a_StatusCode )
	{
		m_ExclusionStatus.Add( a_StatusCode );
	}

	//--------------------------------------------------------------------
	// virtual
	//--------------------------------------------------------------------
	public virtual void Request( int a_iType )
	{

	}
}
