using UnityEngine;
using System.Collections.Generic;

//=================================================
//@Brief:スクリプトエンジン.
//  One script is read into one CScriptBuffer per process. Process 0 is the main process (the
//  text flow); the others run the blocks that _CmdMsgInExec starts beside it. Each frame every
//  running process hands its commands to the command table until one of them waits.
//
//  Handler return values:
//    RET_SUCCEEDED (-1)  done, the next command runs in the same frame.
//    RET_END       (-2)  end of the process (of the whole script for the main process).
//    RET_NONE      (-3)  waiting: the same command runs again next frame.
//    RET_NEXT_FRAME(-4)  done, the next command runs next frame.
//    0 or more           jump to that offset of the command chunk.
//=================================================
public class CScriptEngine
{
	//=================================================
	//@ 定数.
	//=================================================
	public const int RET_SUCCEEDED	= -1;
	public const int RET_END		= -2;
	public const int RET_NONE		= -3;
	public const int RET_NEXT_FRAME	= -4;

	/// <summary>
	/// One process runs at most this many commands in a frame, so a script that jumps back on
	/// itself without waiting cannot hang the frame.
	/// </summary>
	private const int CMD_MAX_PER_FRAME = 4096;

	//=================================================
	//@ コマンドへ渡すパラメータ.
	//=================================================
	public struct stCmdParam
	{
		public CScriptEngine	m_ScriptEngine;
		public CScriptParam		m_ScriptParam;
		public CScriptWindow	m_TextWindow;
		public CScriptWindow	m_SelectWindow;
		public int[]			m_iVarArray;		// 整数変数
		public float[]			m_fVarArray;		// 少数変数
		public string[]			m_sVarArray;		// 文字列変数
		public int				m_iBeforeCmdRet;	// 前回のコマンドの戻り値
		public int				m_iProgress;		// コマンド内の進行
		public int				m_iMsgProgress;		// メッセージ終了処理の進行
		public int				m_iCount;
		public float			m_fTime;
		public float			m_fDeltaTime;
	}

	//=================================================
	//@ 作成パラメータ.
	//=================================================
	public struct stEngineCreateParam
	{
		public int				m_iBuffMax;			// プロセス数(メイン＋その他)
		public int				m_iIntVarMax;
		public int				m_iFloatVarMax;
		public int				m_iStringVarMax;
		public CScriptWindow	m_TextWindow;
		public CScriptWindow	m_SelectWindow;
		public CCmdTableBase	m_CmdTable;
		public CScriptParam		m_ScriptParam;
	}

	//=================================================
	//@ プロセス.
	//=================================================
	private class CProcess
	{
		public CScriptBuffer	m_Buffer;
		public stCmdParam		m_CmdParam;
		public bool				m_bRun;
		public bool				m_bEndRequest;
	}

	//=================================================
	//@ メンバ変数.
	//=================================================
	private CProcess[]		m_Process;
	private CCmdTableBase	m_CmdTable;
	private CScriptParam	m_ScriptParam;
	private int				m_iNowProcess;
	private List<int>		m_IfStack = new List<int>();
	private bool			m_bLoad;
	private bool			m_bEnd;
	private bool			m_bError;

	//=================================================
	/**
	* @brief		作成.
	*/
	//=================================================
	public void Create( stEngineCreateParam a_Param )
	{
		m_CmdTable		= a_Param.m_CmdTable;
		m_ScriptParam	= a_Param.m_ScriptParam;
		if( m_ScriptParam == null ){
			m_ScriptParam = new CScriptParam();
		}

		int iBuffMax = Mathf.Max( a_Param.m_iBuffMax, 1 );
		m_Process = new CProcess[ iBuffMax ];
		for( int i = 0; i < iBuffMax; ++i ){
			CProcess proc = new CProcess();
			proc.m_CmdParam.m_ScriptEngine	= this;
			proc.m_CmdParam.m_ScriptParam	= m_ScriptParam;
			proc.m_CmdParam.m_TextWindow	= a_Param.m_TextWindow;
			proc.m_CmdParam.m_SelectWindow	= a_Param.m_SelectWindow;
			proc.m_CmdParam.m_iVarArray		= new int[ a_Param.m_iIntVarMax ];
			proc.m_CmdParam.m_fVarArray		= new float[ a_Param.m_iFloatVarMax ];
			proc.m_CmdParam.m_sVarArray		= new string[ a_Param.m_iStringVarMax ];
			proc.m_Buffer = new CScriptBuffer( proc.m_CmdParam.m_iVarArray, proc.m_CmdParam.m_fVarArray, proc.m_CmdParam.m_sVarArray );
			m_Process[ i ] = proc;
		}
		m_bLoad = false;
		m_bEnd = false;
		m_bError = false;
	}

	//=================================================
	/**
	* @brief		スクリプトと単語データの読み込み. The main process starts at the first command.
	*/
	//=================================================
	public void SetScriptData( UnityEngine.Object a_Script, UnityEngine.Object a_Words )
	{
		TextAsset script = a_Script as TextAsset;
		TextAsset words = a_Words as TextAsset;
		SetScriptData( script != null ? script.bytes : null, words != null ? words.bytes : null );
	}

	public void SetScriptData( byte[] a_Script, byte[] a_Words )
	{
		if( a_Script == null ){
			return;
		}
		for( int i = 0; i < m_Process.Length; ++i ){
			CProcess proc = m_Process[ i ];
			proc.m_Buffer.Analyze( a_Script );
			if( a_Words != null ){
				proc.m_Buffer.WordsAnalyze( a_Words );
			}
			ResetCmdParam( ref proc.m_CmdParam );
			proc.m_bRun = ( i == 0 );
			proc.m_bEndRequest = false;
		}
		m_IfStack.Clear();
		m_bLoad = true;
		m_bEnd = false;
		m_bError = false;
	}

	//=================================================
	/**
	* @brief		更新. Runs every running process, main first.
	*/
	//=================================================
	public void Update( float a_fDeltaTime )
	{
		if( !m_bLoad || m_bEnd ){
			return;
		}
		for( int i = 0; i < m_Process.Length && !m_bEnd; ++i ){
			if( m_Process[ i ].m_bRun ){
				UpdateProcess( i, a_fDeltaTime );
			}
		}
	}

	private void UpdateProcess( int a_iProcess, float a_fDeltaTime )
	{
		CProcess proc = m_Process[ a_iProcess ];
		proc.m_CmdParam.m_fDeltaTime = a_fDeltaTime;

		for( int iCnt = 0; iCnt < CMD_MAX_PER_FRAME && proc.m_bRun && !m_bEnd; ++iCnt ){
			m_iNowProcess = a_iProcess;
			// The handler reads its arguments from the first one, also when it waits (RET_NONE) or
			// threw in an earlier frame before it read them all.
			proc.m_Buffer.SetCommand();
			uint uiCat = proc.m_Buffer.GetCategoryID();
			uint uiCmd = proc.m_Buffer.GetCommandID();

			int iRet;
			try{
				iRet = m_CmdTable.CommandUpdate( uiCat, uiCmd, ref proc.m_Buffer, ref proc.m_CmdParam );
			}catch( KeyNotFoundException ){
				Error( "unknown command " + uiCat + "-" + uiCmd + " in process " + a_iProcess );
				return;
			}
			proc.m_CmdParam.m_iBeforeCmdRet = iRet;

			if( iRet >= 0 ){
				proc.m_Buffer.JumpCommand( iRet );
				continue;
			}
			switch( iRet ){
			case RET_SUCCEEDED:
				proc.m_Buffer.NextCommand();
				break;
			case RET_NEXT_FRAME:
				proc.m_Buffer.NextCommand();
				return;
			case RET_NONE:
				return;
			case RET_END:
				proc.m_bRun = false;
				if( a_iProcess == 0 ){
					m_bEnd = true;
				}
				return;
			default:
				Error( "command " + uiCat + "-" + uiCmd + " returned " + iRet );
				return;
			}
		}
	}

	/// <summary>
	/// The engine's error path: the script stops where it is and IsError reports it.
	/// </summary>
	private void Error( string a_sMessage )
	{
		Debug.LogError( "CScriptEngine: " + a_sMessage );
		m_bError = true;
		m_bEnd = true;
		for( int i = 0; i < m_Process.Length; ++i ){
			m_Process[ i ].m_bRun = false;
		}
	}

	private void ResetCmdParam( ref stCmdParam a_Param )
	{
		a_Param.m_iBeforeCmdRet	= 0;
		a_Param.m_iProgress		= 0;
		a_Param.m_iMsgProgress	= 0;
		a_Param.m_iCount		= 0;
		a_Param.m_fTime			= 0.0f;
		a_Param.m_fDeltaTime	= 0.0f;
	}

	//=================================================
	//@ 状態.
	//=================================================
	public bool IsLoad()	{ return m_bLoad; }
	public bool IsEnd()		{ return m_bEnd; }
	public bool IsError()	{ return m_bError; }

	public CScriptParam GetScriptParam()
	{
		return m_ScriptParam;
	}

	/// <summary>Main process variables.</summary>
	public int GetIntVar( int a_iIndex )		{ return m_Process[ 0 ].m_CmdParam.m_iVarArray[ a_iIndex ]; }
	public float GetFloatVar( int a_iIndex )	{ return m_Process[ 0 ].m_CmdParam.m_fVarArray[ a_iIndex ]; }
	public string GetStringVar( int a_iIndex )	{ return m_Process[ 0 ].m_CmdParam.m_sVarArray[ a_iIndex ]; }

	/// <summary>The buffer of the process whose command is running.</summary>
	public CScriptBuffer GetNowScriptBuffer()
	{
		return m_Process[ m_iNowProcess ].m_Buffer;
	}

	//=================================================
	//@ その他プロセス.
	//=================================================
	/// <summary>The process that _CmdMsgInExec starts.</summary>
	public int GetOtherProcessNum()
	{
		return m_Process.Length > 1 ? 1 : 0;
	}

	/// <summary>Starts the other process at an offset of the command chunk.</summary>
	public void SetOtherProcess( int a_iOffset )
	{
		int iNum = GetOtherProcessNum();
		if( iNum == 0 ){
			return;
		}
		CProcess proc = m_Process[ iNum ];
		proc.m_Buffer.JumpCommand( a_iOffset );
		ResetCmdParam( ref proc.m_CmdParam );
		proc.m_bEndRequest = false;
		proc.m_bRun = true;
	}

	/// <summary>The main process's variables are copied to the other process.</summary>
	public void CopyOtherProcessVar()
	{
		int iNum = GetOtherProcessNum();
		if( iNum == 0 ){
			return;
		}
		stCmdParam src = m_Process[ 0 ].m_CmdParam;
		stCmdParam dst = m_Process[ iNum ].m_CmdParam;
		System.Array.Copy( src.m_iVarArray, dst.m_iVarArray, Mathf.Min( src.m_iVarArray.Length, dst.m_iVarArray.Length ) );
		System.Array.Copy( src.m_fVarArray, dst.m_fVarArray, Mathf.Min( src.m_fVarArray.Length, dst.m_fVarArray.Length ) );
		System.Array.Copy( src.m_sVarArray, dst.m_sVarArray, Mathf.Min( src.m_sVarArray.Length, dst.m_sVarArray.Length ) );
	}

	/// <summary>True when the other process is not running.</summary>
	public bool GetOtherProcessEnd()
	{
		int iNum = GetOtherProcessNum();
		return iNum == 0 || !m_Process[ iNum ].m_bRun;
	}

	public void SetOtherProcessEndRequest( bool a_bFlag, int a_iNum )
	{
		m_Process[ a_iNum ].m_bEndRequest = a_bFlag;
	}

	public bool GetOtherProcessEndRequest( int a_iNum )
	{
		return m_Process[ a_iNum ].m_bEndRequest;
	}

	//=================================================
	//@ 話者.
	//  A speaker ID is a word of the running script's words data; the speaker's character is
	//  the one of the character master whose name is that word.
	//=================================================
	public string GetSpeakerName( int a_iSpeakerID )
	{
		CScriptBuffer buff = GetNowScriptBuffer();
		if( a_iSpeakerID >= 0 && a_iSpeakerID < buff.GetWordsNum() ){
			return buff.GetWords( a_iSpeakerID );
		}
		return string.Empty;
	}

	/// <summary>
	/// 0 when the speaker is no character: no character has that master id, and -1 marks the
	/// script's empty actor slots, which the message matches against this.
	/// </summary>
	public int GetCharaID( int a_iSpeakerID )
	{
		string sName = GetSpeakerName( a_iSpeakerID );
		CMstCharacter mst = CMonoSingleton<CTableManager>.Instance.m_MstCharacter;
		if( sName.Length == 0 || mst == null || mst.mst_character == null ){
			return 0;
		}
		for( int i = 0; i < mst.mst_character.Length; ++i ){
			CMstCharacter.CMstCharacterData data = mst.mst_character[ i ];
			if( sName == data.first_name || sName == data.last_name + data.first_name ){
				return data.id;
			}
		}
		return 0;
	}

	//=================================================
	//@ 条件判断スタック.
	//  Values 1 (true) and 0 (false); -1 And, -2 Or, -3 bracket start, -4 bracket end. And binds
	//  tighter than Or.
	//=================================================
	public void SetIfStackData( int a_iData )
	{
		m_IfStack.Add( a_iData );
	}

	/// <summary>
	/// Evaluates the stack from a_iIndex; a_iDepth is the bracket depth. At depth 0 the stack is
	/// cleared for the next condition.
	/// </summary>
	public bool IfStackCalc( ref int a_iIndex, int a_iDepth )
	{
		bool bRet = IfStackTerm( ref a_iIndex, a_iDepth );
		while( a_iIndex < m_IfStack.Count && m_IfStack[ a_iIndex ] == -2 ){
			a_iIndex++;
			bool bRight = IfStackTerm( ref a_iIndex, a_iDepth );
			bRet = bRet || bRight;
		}
		if( a_iDepth == 0 ){
			m_IfStack.Clear();
		}
		return bRet;
	}

	private bool IfStackTerm( ref int a_iIndex, int a_iDepth )
	{
		bool bRet = IfStackFactor( ref a_iIndex, a_iDepth );
		while( a_iIndex < m_IfStack.Count && m_IfStack[ a_iIndex ] == -1 ){
			a_iIndex++;
			bool bRight = IfStackFactor( ref a_iIndex, a_iDepth );
			bRet = bRet && bRight;
		}
		return bRet;
	}

	private bool IfStackFactor( ref int a_iIndex, int a_iDepth )
	{
		if( a_iIndex >= m_IfStack.Count ){
			return false;
		}
		int iData = m_IfStack[ a_iIndex++ ];
		if( iData == -3 ){
			bool bRet = IfStackCalc( ref a_iIndex, a_iDepth + 1 );
			if( a_iIndex < m_IfStack.Count && m_IfStack[ a_iIndex ] == -4 ){
				a_iIndex++;
			}
			return bRet;
		}
		return iData == 1;
	}
}
