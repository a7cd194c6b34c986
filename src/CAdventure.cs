using UnityEngine;

//=================================================
//@Brief:アドベンチャーシーン.
//  Runs one story script (script and words resources named by ID) to its end, with message
//  sending by touch, auto and skip, then goes back to the scene that called it.
//=================================================
public class CAdventure : CAdventureBase
{
	//=================================================
	//@ 生成パラメータ.
	//=================================================
	public class CAdventureCreateParam : CCreateSceneParameter
	{
		public int	m_iScriptID;		// 台本リソースID
		public int	m_iWordsID;			// 台本ワードリソースID
		public int	m_iBackSceneID;		// 終了後のシーン (-1: 移動しない)
		public CSceneBase.CCreateSceneParameter	m_BackSceneParam;

		public CAdventureCreateParam() : base()
		{
			m_iScriptID = 1;
			m_iWordsID = 1;
			m_iBackSceneID = -1;
			m_BackSceneParam = null;
		}
	}

	private enum eSTATE
	{
		eINIT = 0,
		eLOAD,
		eLOAD_WAIT,
		eFADE_OUT,
		eSCRIPT,
		eEND_REQUEST,
		eEND_REQUEST_WAIT,
		eCHANGE_SCENE,
		eIDLE,
	}

	/// <summary>Resources paths of the script and words data; the ID fills the {0}.</summary>
	public const string SCRIPT_PATH	= "Script/script_{0:D4}";
	public const string WORDS_PATH	= "Script/words_{0:D4}";

	private const float AUTO_SEND_TIME	= 1.0f;		// 自動送りまでの時間
	private const float SKIP_ACCEL		= 30.0f;	// スキップ中の更新倍率

	public CAdvMenuWindow	m_MenuWindow;		// メニュー (スキップ・文字の表示・ログ・オート); its back log holds the lines read

	private eSTATE			m_eState = eSTATE.eINIT;
	private CAdventureCreateParam	m_Param;
	private bool			m_bSkip;
	private bool			m_bAuto;
	private bool			m_bPause;
	private CEndStoryRequest	m_EndStoryRequest;

	void Start()
	{
		m_Param = m_CreateParam as CAdventureCreateParam;
		if( m_Param == null ){
			m_Param = new CAdventureCreateParam();
		}
		Initialize();
	}

	void Update()
	{
		switch( m_eState )
		{
		case eSTATE.eINIT:
			ScriptEngineCreate();
			m_eState++;
			break;
		case eSTATE.eLOAD:
			LoadScript( string.Format( SCRIPT_PATH, m_Param.m_iScriptID ), string.Format( WORDS_PATH, m_Param.m_iWordsID ) );
			m_eState++;
			break;
		case eSTATE.eLOAD_WAIT:
			if( Load() ){
				if( !m_ScriptEngine.IsLoad() ){
					// Without a script there is nothing to run: the scene ends at once.
					m_eState = eSTATE.eEND_REQUEST;
					break;
				}
				if( m_TextWindow != null ){
					m_TextWindow.SetAllTapNum( m_ScriptEngine.GetNowScriptBuffer().GetAllTapNum() );
					m_TextWindow.Fade( true, true );
				}
				BackLogCreate();
				m_eState++;
			}
			break;
		case eSTATE.eFADE_OUT:
			CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.2f );
			m_eState++;
			break;
		case eSTATE.eSCRIPT:
			UpdateScript();
			if( m_ScriptEngine.IsEnd() ){
				Debug.Log( "CAdventure: script " + m_Param.m_iScriptID + ( m_ScriptEngine.IsError() ? " stopped on an error" : " ended" ) );
				m_eState++;
			}
			break;
		case eSTATE.eEND_REQUEST:
			// A story chosen on the story screen is reported as read.
			if( CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID != -1 ){
				m_EndStoryRequest = new CEndStoryRequest();
				CMonoSingleton<CNetworkManager>.Instance.Request( m_EndStoryRequest );
			}
			m_eState++;
			break;
		case eSTATE.eEND_REQUEST_WAIT:
			if( m_EndStoryRequest == null || !CMonoSingleton<CNetworkManager>.Instance.isRequest() ){
				CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID = -1;
				m_eState++;
			}
			break;
		case eSTATE.eCHANGE_SCENE:
			EndRelease();
			if( m_Param.m_iBackSceneID != -1 ){
				CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_Param.m_iBackSceneID, m_Param.m_BackSceneParam, false, 0.2f );
			}
			m_eState++;
			break;
		case eSTATE.eIDLE:
			break;
		}
	}

	void LateUpdate()
	{
		if( m_TextWindow != null ){
			m_TextWindow.LateUpdate( m_fDeltaTime );
		}
	}

	/// <summary>
	/// スクリプトエンジン作成
	/// </summary>
	private void ScriptEngineCreate()
	{
		TextWindowCreate();

		CScriptEngine.stEngineCreateParam stEngineCreateParam = new CScriptEngine.stEngineCreateParam();
		stEngineCreateParam.m_iBuffMax = 2;				// メイン＋演出
		stEngineCreateParam.m_iFloatVarMax = 10;
		stEngineCreateParam.m_iIntVarMax = 20;
		stEngineCreateParam.m_iStringVarMax = 10;
		stEngineCreateParam.m_TextWindow = m_TextWindow;
		stEngineCreateParam.m_SelectWindow = m_SelectWindow;
		stEngineCreateParam.m_CmdTable = new CCmdTable();
		stEngineCreateParam.m_ScriptParam = new CScriptParam();
		stEngineCreateParam.m_ScriptParam.m_ADV = this;
		stEngineCreateParam.m_ScriptParam.m_BackLog = ( m_MenuWindow != null ) ? m_MenuWindow.m_BackLog : null;

		( stEngineCreateParam.m_CmdTable as CCmdTable ).Create();

		m_ScriptEngine = new CScriptEngine();
		m_ScriptEngine.Create( stEngineCreateParam );
	}

	/// <summary>
	/// The back log holds one entry for each message the script's words count (its tap max), with
	/// the player's name where the text names the player, as the text window shows it.
	/// </summary>
	private void BackLogCreate()
	{
		CBackLog backLog = m_ScriptEngine.GetScriptParam().m_BackLog;
		if( backLog == null ){
			return;
		}
		backLog.Create( m_ScriptEngine.GetNowScriptBuffer().GetAllTapNum() );
		CAsGetNowPlayerStatusAll player = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		backLog.SetPlayerName( player != null ? player.name : string.Empty );
		backLog.SetChangePlayerName( "＠×××××××" );
	}

	/// <summary>
	/// One frame of the script: message sending, then the engine and the windows.
	/// </summary>
	private void UpdateScript()
	{
		if( m_bPause ){
			return;
		}
		m_fDeltaTime = Time.deltaTime * ( m_bSkip ? SKIP_ACCEL : m_fAccelTime );

		if( m_TextWindow != null ){
			UpdateMessageSend();
		}

		m_ScriptEngine.Update( m_fDeltaTime );

		if( m_TextWindow != null ){
			m_TextWindow.Update( m_fDeltaTime );
		}
		if( m_SelectWindow != null ){
			m_SelectWindow.Update( m_fDeltaTime );
		}
		m_fAdvTime += m_fDeltaTime;
	}

	/// <summary>
	/// A touch (or auto / skip) first finishes the text animation, then releases the key wait.
	/// </summary>
	private void UpdateMessageSend()
	{
		bool bSend = CSingleton<CTouch>.Instance.GetTouchBegan( 0 ) || m_bSkip;

		if( m_bAuto && m_TextWindow.GetAnimEnd() && m_TextWindow.KeyWaitFlag ){
			m_fAutoTime += m_fDeltaTime;
			if( m_fAutoTime >= AUTO_SEND_TIME && m_ScriptEngine.GetOtherProcessEnd() ){
				bSend = true;
			}
		}

		if( !bSend ){
			return;
		}
		if( !m_TextWindow.GetAnimEnd() ){
			m_TextWindow.SetForcedAnimEndFlag( true );
		}
		if( m_TextWindow.GetAnimEnd() && m_TextWindow.KeyWaitFlag && ( m_SelectWindow == null || !m_SelectWindow.GetVisible() ) ){
			m_fAutoTime = 0.0f;
			m_TextWindow.KeyWaitFlag = false;
			m_TextWindow.SetForcedAnimEndFlag( false );
		}
	}

	//=================================================
	//@ メニューから.
	//=================================================
	public bool isRunSkip()
	{
		return m_bSkip;
	}

	/// <summary>Runs the rest of the script fast, sending every message at once.</summary>
	public void RunSkip()
	{
		m_bSkip = true;
	}

	public void SetAutoFlag( bool a_bFlag )
	{
		m_bAuto = a_bFlag;
		m_fAutoTime = 0.0f;
	}

	public bool GetAutoFlag()
	{
		return m_bAuto;
	}

	/// <summary>
	/// Stops (or restarts) the script and every character it made: motions, lips, blinks and
	/// head and eye movement.
	/// </summary>
	public void AllIdolPause( bool a_bPause )
	{
		m_bPause = a_bPause;
		if( m_ScriptEngine == null ){
			return;
		}
		CScriptParam param = m_ScriptEngine.GetScriptParam();
		for( int i = 0; i < param.m_ActorParam[ (int)CScriptParam.eActorType.eAT_CHARA ].Length; ++i ){
			int iHandle = param.m_ActorParam[ (int)CScriptParam.eActorType.eAT_CHARA ][ i ].m_iHandle;
			CCharacter chara = CMonoSingleton<CActorManager>.Instance.GetActor( iHandle ) as CCharacter;
			if( chara == null ){
				continue;
			}
			CCustomMotion motion = chara.GetMusicMotion();
			if( motion != null ){
				if( a_bPause ){
					motion.StopMotion();
				}else{
					motion.PlayMotion();
				}
			}
			chara.PauseLip( a_bPause );
			chara.SetActiveAutoBlink( !a_bPause );
			chara.m_HeadController.SetPause( a_bPause );
			chara.m_EyeController.SetPause( a_bPause );
		}
	}

	public bool IsScriptEnd()
	{
		return m_eState >= eSTATE.eEND_REQUEST;
	}
}
