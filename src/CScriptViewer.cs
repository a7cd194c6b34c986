/*
 * Debug scene that runs a script file picked in a file dialog. Update moves through one state per
 * step. It waits for a selection from FileDialogMain, or a press of R to reuse the last path, then
 * waits for a fade. Next it additively loads the configured scene, and on the following frame
 * hides its own children and sends the pre-process message with the path to the target object. In
 * the idle state, Backspace toggles the debug menu. ForceSkip sends the end message, and
 * ShowConsole toggles the DebugConsole.
 */
using UnityEngine;

//! デバッグ: スクリプト呼び出し
[System.Serializable]
public class CScriptViewer : CSceneBase
{
	enum eUpdateState
	{
		eUS_SELECT = 0,
		eUS_FADE_WAIT,
		eUS_ADDSCENE,
		eUS_ADDSCENEEEND,
		eUS_IDLE,
		eUS_MAX,
	}

	eUpdateState m_state;
	FileDialogMain m_fdMain;
	
	public GameObject m_DebugMenu;
	public string m_TargetObjectName = string.Empty;
	public string m_PreProcessMethod = string.Empty;
	public string m_EndProcessMethod = string.Empty;
	
	public string m_changeSceneName = string.Empty;
	public int m_changeSceneIndex = -1;

	string m_selectPath = string.Empty;
	/// <summary>
	/// Static, so the last chosen path outlives this instance and R can replay it after the scene
	/// is reloaded.
	/// </summary>
	private static string m_sSavePath = string.Empty;

	void Start()
	{
		Screen.SetResolution( 1136, 640, false );
		m_fdMain = GameObject.Find("FileDialog").GetComponent<FileDialogMain>();
		if( m_fdMain == null )
		{
			Debug.Log( "Not Find FileDialogMain Component!" );
		}

		// A near-zero duration makes the fade effectively instant.
		CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.0001f );

		CMonoSingleton<CParamManager>.Instance.m_PlayerParam.DummyInit();
	}

	void Update()
	{
		switch( m_state )
		{
		case eUpdateState.eUS_SELECT:
			if( Select() )
			{
				CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.0001f );
				// Advancing with ++ depends on the enum values being declared in state order.
				m_state++;
			}
			break;
		case eUpdateState.eUS_FADE_WAIT:
			if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
			{
				m_state++;
			}
			break;
		case eUpdateState.eUS_ADDSCENE:
			// AddScene and AddSceneEnd run on separate frames because an additive level load
			// finishes at the end of the frame it was requested.
			AddScene();
			m_state++;
			break;
		case eUpdateState.eUS_ADDSCENEEEND:
			AddSceneEnd();
			m_state++;
			break;
		case eUpdateState.eUS_IDLE:
			Idol();
			break;
		}
	}

	//ファイル選択
	bool Select()
	{
		if( m_fdMain != null )
		{
			m_selectPath = m_fdMain.GetSelectFile();

			if( string.IsNullOrEmpty( m_selectPath ) == false )
			{
				m_sSavePath = m_selectPath;
			}
		}

		if( Input.GetKey( KeyCode.R ) )
		{
			m_selectPath = m_sSavePath;
		}

		return !string.IsNullOrEmpty( m_selectPath );
	}
	void AddScene()
	{
		// The scene name takes priority over the index. If neither is set, no scene is loaded, but
		// the state still advances.
		if( string.IsNullOrEmpty( m_changeSceneName ) == false )
		{
			Application.LoadLevelAdditive( m_changeSceneName );
		}
		else if( m_changeSceneIndex != -1 )
		{
			Application.LoadLevelAdditive( m_changeSceneIndex );
		}
	}
	void AddSceneEnd()
	{
		//とりあえず，ここで既存ロゴリソースの非表示
		foreach( Transform ch in gameObject.transform )
		{
			ch.gameObject.SetActive( false );
		}

		// The message is sent only when the path, the target name and the method name are all set.
		if( string.IsNullOrEmpty( m_selectPath ) == false &&
			string.IsNullOrEmpty( m_TargetObjectName ) == false &&
			string.IsNullOrEmpty( m_PreProcessMethod ) == false
		)
		{
 			GameObject obj = GameObject.Find( m_TargetObjectName );
 			if( obj != null )
 			{
 				obj.SendMessage( m_PreProcessMethod, m_selectPath );
 			}
			else
			{
				Debug.LogError( m_TargetObjectName + " is Not Find!" );
			}
		}
	}

	void Idol()
	{
		if( Input.GetKeyDown( KeyCode.Backspace ) )
		{
			m_DebugMenu.SetActive( !m_DebugMenu.activeSelf );
		}
	}

	public void ForceSkip()
	{
		if( string.IsNullOrEmpty( m_TargetObjectName ) == false &&
			string.IsNullOrEmpty( m_EndProcessMethod ) == false
		)
		{
 			GameObject obj = GameObject.Find( m_TargetObjectName );
 			if( obj != null )
 			{
 				obj.SendMessage( m_EndProcessMethod );
 			}
		}
	}

	public void ShowConsole()
	{
		var comp = gameObject.GetComponent< DebugConsole >();
		if( comp != null )
		{
			if( comp.isShow )
			{
				comp.Hide();
			}
			else
			{
				comp.Show();
			}
		}
	}
}
