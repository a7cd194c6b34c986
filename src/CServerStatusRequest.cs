/*
 * サーバーステータスリクエスト
 * 
 *
 * SystemService.getServerStatus
 * playerId : String (20000000-00000001 ～ 29999999-99999999)
 * 		プレイヤーID
 * platform : Number
 * 		プラットフォームAND=1、iOS=2、WP=3
 * testApp : Number
 * 		アプリタイプの検証フラグのON、OFF
 * 
 *  
 * {
 * 		code : int
 * 		value : 
 * 		{
 * 			status : Number(0～3)
 * 			timeout : Number(0～120)
 * 			url : String
 * 			badIps : Array
 * 			app_version : Int
 * 		}
 * }
*/

using UnityEngine;

public class CServerStatusRequest : CRequestBase
{
	public CServerStatusRequest()
	{
	}

	/// <summary>
	/// Holds the status code last passed to EndCallBack; it is 0 until then.
	/// </summary>
	public int StatusCode
	{
		get;
		private set;
	}

	public override Ucss.AMFRequest GetRequest()
	{
		// Unlike the session-based requests, the login player ID comes first, followed by fixed
		// platform and app-type values.
		object[] args = new object[]
		{
			CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID,
			1,	// プラットフォーム(AND=1)
			2,	// アプリタイプ
		};

		const string Job = "SystemService.getServerStatus";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public override void Success
	(
		CAsResult	a_result,
		string		a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsServerStatus param = a_result.value as CAsServerStatus;
		if (param == null)
		{
			CDebug.Verify(false);
			return;
		}

		// ここで値が取れてる
		CMonoSingleton<CAppSetting>.Instance.ServerAppVersion	= param.app_version;
		CMonoSingleton<CAppSetting>.Instance.AppStoreURL		= param.url;
		CMonoSingleton<CNetworkManager>.Instance.SetTimeout( param.timeout );

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			return;
		}
	}


	public override void EndCallBack( int a_iID, string a_sTransaction )
	{
		StatusCode = a_iID;

		// A server app version below 1 switches the app type to kAppTypeReview unless it is
		// already kAppTypeDebugReview; e.g. version 0 with a normal type becomes review, while
		// version 3 leaves the type unchanged.
		if( a_iID == StatusCodes.kStatusNormal )
		{
			if( CMonoSingleton<CAppSetting>.Instance.ServerAppVersion < 1
			&&	CMonoSingleton<CAppSetting>.Instance.AppType != CAppSetting.AppTypes.kAppTypeDebugReview )
			{
				CMonoSingleton<CAppSetting>.Instance.AppType	= CAppSetting.AppTypes.kAppTypeReview;
			}

			CMonoSingleton<CNetworkManager>.Instance.InitApiServer();
			CMonoSingleton<CNetworkManager>.Instance.InitDataServer();
			CMonoSingleton<CNetworkManager>.Instance.ChangeApiServer();

			// 次の処理
			if( CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID != string.Empty )
			{
				CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>( "ログインする" );
			}
			else
			{
				CMonoSingleton<CDebugLogManager>.Instance.Log<CDebugLogNetwork>( "ToDo ダウンロード画面へ" );
			}
		}
		else
		{
			// エラーメッセージ表示
			CMonoSingleton<CDebugLogManager>.Instance.GetLog<CDebugLogNetwork>().ShowDialog( GetErrorMessage(), CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK,
			( int index, object arg ) =>
			{
				// Once the error dialog is closed, the status code is mapped to a jump kind. Only
				// kinds other than kTitle and kAppStore issue a fresh CServerStatusRequest, so the
				// check repeats until it passes or maps to one of those two.
				CNetworkError.ErrorJump eJump = CNetworkError.getMenuKindByStatusCode( a_iID );
				switch( eJump )
				{
					case CNetworkError.ErrorJump.kTitle:

						break;

					case CNetworkError.ErrorJump.kAppStore:

						break;

					default:

						// リトライ
						CMonoSingleton<CNetworkManager>.Instance.Request( new CServerStatusRequest(), CNetworkManager.eLAYER_TYPE.ePOPUP_PROGRESS );
						break;
				}
			}, null );
		}
	}
}
