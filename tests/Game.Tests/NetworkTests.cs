/*
 * Sends requests through CNetworkManager, or through a network component, to a GameServer on a
 * loopback port that every host name maps to. Each test steps frames with RunUntil until the
 * request ends, then checks the status code, the stored params and the server's call log. The
 * constructor resets StandInHost before mapping hosts, and Dispose clears the map and stops the
 * server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// Requests go through CNetworkManager and the remoting client to the game server stand-in on
/// 127.0.0.1 (every host the game names is mapped there).
/// </summary>
public class NetworkTests : IDisposable
{
	private readonly GameServer.Server m_Server;

	public NetworkTests()
	{
		StandInHost.Reset();
		m_Server = GameServer.Server.Start();
		StandInHost.HostMap["*"] = "127.0.0.1:" + m_Server.Port;
	}

	public void Dispose()
	{
		StandInHost.HostMap.Clear();
		StandInHost.Reset();
		m_Server.Stop();
	}

	[Fact]
	public void LoginReplyComesBackAsItsClassAndSuccessStoresTheSession()
	{
		CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID = "100000001";
		CExistingUserLoginRequest login = new CExistingUserLoginRequest();

		CNetworkManager.Instance.Request( login, 2 );

		Assert.True( StandInHost.RunUntil( login.IsRequestEnd, 5000 ) );
		Assert.Equal( StatusCodes.kStatusNormal, login.GetStatusCode() );
		Assert.Equal( "standin-session", CMonoSingleton<CParamManager>.Instance.m_LoginParam.SessionCode );
		// The log must hold exactly this one call.
		Assert.Equal( new[] { "AccountService.existingUserLogin" }, m_Server.Calls.ToArray() );
	}

	[Fact]
	public void ReplyListBecomesObjectsOfTheReplyClassInTheParams()
	{
		CGetOpenMusicListRequest request = new CGetOpenMusicListRequest();

		CNetworkManager.Instance.Request( request );

		Assert.True( StandInHost.RunUntil( request.IsRequestEnd, 5000 ) );
		// Single also asserts that the open music list holds exactly one entry.
		Assert.IsType<CAsGetOpenMusicList>( Assert.Single( CMonoSingleton<CParamManager>.Instance.m_MusicListParam.m_MusicOpenList ) );
	}

	[Fact]
	public void ErrorCodeGoesToTheErrorManagerAndTheSceneRetriesAfterYes()
	{
		CPopup popup = MakePopup();
		CNetworkErrorManager errors = CNetworkErrorManager.Instance;
		errors.m_Popup = popup;
		// The error manager is given a popup plus separate black and mask objects to work with.
		errors.m_PopupBlack = new GameObject( "PopupBlack" );
		errors.m_CtrlMask = new GameObject( "CtrlMask" );
		// The server answers setComment with an error first, which sends the request to the error
		// manager.
		m_Server.SetCode( "PlayerService.setComment", StatusCodes.kStatusServerError );
		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.SetPlayerParam( new CAsGetNowPlayerStatusAll() );
		CProfileNetwork network = new GameObject( "Profile" ).AddComponent<CProfileNetwork>();

		network.SetComment( "Hi" );
		network.Request( (int)CProfileNetwork.eREQUEST_TYPE.eREQUEST_SET_COMMENT );

		// Waits for the error popup to be visible and animating; the error manager is not finished
		// yet.
		Assert.True( StandInHost.RunUntil( () => popup.m_bVisible && popup.IsPlayingAnimation(), 5000 ) );
		Assert.False( errors.IsEnd() );
		// The code goes back to normal before Yes is pressed, so the retry succeeds: the log holds
		// the failed call and the retry, two in all.
		m_Server.SetCode( "PlayerService.setComment", StatusCodes.kStatusNormal );
		popup.ButtonClick( popup.m_YesButton );

		Assert.True( StandInHost.RunUntil( () => !network.isRequest(), 5000 ) );
		Assert.Equal( 2, m_Server.Calls.Count );
		Assert.Empty( network.GetStatusCodes() );
		Assert.Equal( "Hi", CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().comment );
	}

	[Fact]
	public void ServerThatDoesNotAnswerTakesTheTimeOutPath()
	{
		// Port 0 lets the OS choose; the listener takes connections but never reads or answers
		// them.
		TcpListener silent = new TcpListener( IPAddress.Loopback, 0 );
		silent.Start();
		try
		{
			StandInHost.HostMap["*"] = "127.0.0.1:" + ( (IPEndPoint)silent.LocalEndpoint ).Port;
			CNetworkManager.Instance.SetTimeout( 1 );
			CSetCommentRequest request = new CSetCommentRequest();

			CNetworkManager.Instance.Request( request, 0 );

			Assert.True( StandInHost.RunUntil( request.IsRequestEnd, 20000 ) );
			Assert.Equal( StatusCodes.kStatusNetworkError, request.GetStatusCode() );
			Assert.Equal( CNetworkError.getDefaultMessage( StatusCodes.kStatusNetworkError ), request.GetErrorMessage() );
		}
		finally
		{
			// The listener is stopped even if an assertion above fails.
			silent.Stop();
		}
	}

	private static CPopup MakePopup()
	{
		GameObject root = new GameObject( "Popup" );
		root.AddComponent<Animator>();
		CPopup popup = root.AddComponent<CPopup>();
		popup.m_DispText = root.AddComponent<UILabel>();
		// Each button is a child object with a UISprite and a UIButton, made by MakeButton.
		popup.m_OKButton = MakeButton( root, "OKButton" );
		popup.m_YesButton = MakeButton( root, "YesButton" );
		popup.m_NoButton = MakeButton( root, "NoButton" );
		return popup;
	}

	private static GameObject MakeButton( GameObject a_Parent, string a_sName )
	{
		GameObject button = new GameObject( a_sName );
		button.transform.parent = a_Parent.transform;
		button.AddComponent<UISprite>();
		button.AddComponent<UIButton>();
		return button;
	}
}
