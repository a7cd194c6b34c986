/*
 * Test scene that signs in an existing user and fetches the data the common status view reads.
 * Update starts the network coroutine once. The coroutine raises the control mask and runs the
 * login request, the resident table load, the player status request and the my-character request
 * one after another, yielding each frame until the current one finishes. Finally it calls SetNow
 * and lowers the mask. The tap and scene-change handlers only hide the touch screen, run a
 * load-then-unload round trip, or log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ログインボーナスクライアント側テスト
/// </summary>
public class CLoginBonusTest : CSceneBase
{
	[SerializeField]
	public GameObject m_TouchScreen;

	[SerializeField]
	public CLookCursor m_LookCursor;

	bool m_bInit;

	CExistingUserLoginRequest		m_ReqUserLogin		= new CExistingUserLoginRequest();
	CGetNowPlayerStatusAllRequest	m_ReqPlayerStatusAll= new CGetNowPlayerStatusAllRequest();
	CAsGetMyCharacterRequest		m_ReqMyCharacter	= new CAsGetMyCharacterRequest();

	void Start()
	{
		m_bInit = false;

		CCommonStatus __commonStatus = CCommonStatus.Instance;
		__commonStatus.SetUseAllStatusView( true );
	}
	
	void Update()
	{
		// m_bInit makes the coroutine start only once, although Update runs every frame.
		if( !m_bInit )
		{
			m_bInit = true;
			StartCoroutine( StartNetwork() );
		}
	}

	IEnumerator StartNetwork()
	{
		CCommonStatus __commonStatus = CCommonStatus.Instance;
		CControlMask __controlMask = CControlMask.Instance;

		__controlMask.SetActive( true );

		CNetworkManager __networkManager = CNetworkManager.Instance;
		__networkManager.Request( m_ReqUserLogin, CNetworkManager.eComType.GET );

		while( !m_ReqUserLogin.IsRequestEnd() )
		{
			yield return null;
		}

		// The stamina and the status bar read the resident master tables (config, player experience), as after the title.
		CMonoSingleton<CTableManager>.Instance.LoadRequestResident( CTableManager.eRESIDENT_LOAD_TYPE.eDEFAULT );
		while( CMonoSingleton<CTableManager>.Instance.isLoad() )
		{
			yield return null;
		}

		// 現在状態を取得
		__networkManager.Request( m_ReqPlayerStatusAll, CNetworkManager.eComType.GET );

		while( !m_ReqPlayerStatusAll.IsRequestEnd() )
		{
			yield return null;
		}

		// キャラクタを取得
		__networkManager.Request( m_ReqMyCharacter, CNetworkManager.eComType.GET );
		
		while( !m_ReqMyCharacter.IsRequestEnd() )
		{
			yield return null;
		}
	
		__commonStatus.SetNow();
		// The mask comes down only after all four stages have finished.
		__controlMask.SetActive( false );
	}

	public void OnTapScreen()
	{
		m_TouchScreen.SetActive( false );

		// The handle is unloaded right away, so this only exercises the load and unload path.
		int __iHandle = CResourceManager.Instance.Load( 1, 1 );

		CResourceManager.Instance.Unload( __iHandle );
	}
	
	public void ChangeScene( CCommonMenu a_menu )
	{
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}
}
