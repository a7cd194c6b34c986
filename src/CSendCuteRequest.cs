/*
 * プレイヤーキュートリクエスト
 * 
 *
 * PlayerService.sendCute
 * userSession : String
 * 		[IN] ユーザーセッション
 * cuteUserIds : Array
 * 		[IN] キュートを送るユーザーIDsの配列
 * 
 *  
 * {
 * 		code : int
 * 		value : 
 * 		{
 * 			free_stone_num : Number,
 * 			remain_cute_num : Number,
 * 			hours_reset : Number,
 * 			minutes_reset : Number,
 * 		}
 * }
*/

using System;
using UnityEngine;

public class CSendCuteRequest : CRequestBase
{
	public CSendCuteRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// 送信パラメータ作成

		object[] args = new object[]
		{
			// ユーザーセッション
			GetSession(),
			// キュートを送るユーザーID
			m_CuteUserID,
		};

		// JOB_TICKET生成
		const string Job = "PlayerService.sendCute";
		return new Ucss.AMFRequest( Job, args, string.Empty );
	}

	// IDを設定
	public void SetCuteUserID
	(
		string[]	a_CuteUserID
	)
	{
		// The array is kept by reference and sent as the list of user IDs.
		m_CuteUserID	= a_CuteUserID;
	}

	// レスポンス受信
	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// A null value ends the method silently, before the code check, so CDebug.Verify is not
		// reached for an empty reply.
		object	ret = a_result.value;

		if( ret == null )
		{
			return;
		}

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

		if( ret != null )
		{
			CAsAfterCuteStatus	data = ret as CAsAfterCuteStatus;

			Debug.LogError( "CSendCuteRequest is Success!!" );

			CAsGetNowPlayerStatusAll	playerParam;

			// The cached player status is fetched, its free_stone_num and remain_cute_num are
			// overwritten from the reply, and it is written back; its other fields keep their
			// cached values.
			playerParam	= CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();

			playerParam.free_stone_num	= data.free_stone_num;
			playerParam.remain_cute_num	= data.remain_cute_num;

			CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( playerParam );

			// WebViewへ返す。
			if( m_WebView != null )
			{
				// Runs only when SetWebView attached a view; without one the update stays local.
				string	sHalfBody		= string.Empty;
				string	sSerializedBody	= string.Empty;

				sSerializedBody = CHTLoadResourceManager.GetInstance().Serialize( data, "CSendCuteRequest::Success()" );

				// For a serialized body X the script sent is fromClient(X);.
				sHalfBody = "fromClient(" + sSerializedBody + ");";

				m_WebView.SetJS( sHalfBody );
			}
		}
	}


	// WebView設定
	public void SetWebView(CWebView a_WebView)
	{
		m_WebView = a_WebView;
	}

	private string[]	m_CuteUserID;
	private CWebView	m_WebView;
}
