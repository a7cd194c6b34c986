/*
 * Picks the note mode for the live style and forwards each load, frame, pause, recovery and lookup
 * call to it. Every method but Setup guards against a missing mode, so before LoadFunc or after
 * Release they do nothing, NoteCount is 0, LoadWaitFunc is true and GetButton is null.
 */
using UnityEngine;

/// <summary>
/// 譜面のノートを管理する。ライブスタイルに合わせたモード(CDDMode / CSSMode)に処理を任せる
/// </summary>
public class CMusicNoteManager
{
	/// <summary>
	/// SS モードで遊ぶライブスタイル (これ以外は DD モード)
	/// </summary>
	private const int SS_MODE_STYLE = 2;

	private CModeBase m_Mode = null;

	public CModeBase Mode { get { return m_Mode; } }

	/// <summary>
	/// ノート数 (ロード前は 0)
	/// </summary>
	public int NoteCount { get { return m_Mode != null ? m_Mode.NoteCount : 0; } }

	/// <summary>
	/// 譜面のロード
	/// </summary>
	public void LoadFunc( bool a_bSetting, bool a_bRecovery, int a_Style, CMstMusicNote.CMstMusicNoteData a_NoteData )
	{
		// Style 2 gives CSSMode; any other value, such as 1 or 3, gives CDDMode.
		if( a_Style == SS_MODE_STYLE )
		{
			m_Mode = new CSSMode();
		}
		else
		{
			m_Mode = new CDDMode();
		}
		m_Mode.LoadFunc( a_bSetting, a_bRecovery, a_NoteData );
	}

	public bool LoadWaitFunc()
	{
		return m_Mode == null || m_Mode.LoadWaitFunc();
	}

	public void Setup( CModeBase.stSetupParam a_param )
	{
		// Has no null check, so LoadFunc must run before Setup.
		m_Mode.Setup( a_param );
	}

	public void CalcStart( float a_time )
	{
		if( m_Mode != null )
		{
			m_Mode.CalcStart( a_time );
		}
	}

	public void Update( int a_NowFrame, int a_OffsetFrame, bool a_bAutoPlay )
	{
		if( m_Mode != null )
		{
			m_Mode.Update( a_NowFrame, a_OffsetFrame, a_bAutoPlay );
		}
	}

	public void LateUpdate()
	{
		if( m_Mode != null )
		{
			m_Mode.LateUpdate();
		}
	}

	public void Pause( bool a_bPause )
	{
		if( m_Mode != null )
		{
			m_Mode.Pause( a_bPause );
		}
	}

	public void SkipMotionTime( float a_time )
	{
		if( m_Mode != null )
		{
			m_Mode.SkipMotionTime( a_time );
		}
	}

	public void RecoverySave()
	{
		if( m_Mode != null )
		{
			m_Mode.RecoverySave();
		}
	}

	public void RecoveryLoad()
	{
		if( m_Mode != null )
		{
			m_Mode.RecoveryLoad();
		}
	}

	/// <summary>
	/// ノートボタンを名前から探す。譜面がないときは null
	/// </summary>
	public CNoteButtonBase GetButton( string a_Name )
	{
		if( m_Mode == null )
		{
			return null;
		}
		return m_Mode.GetButton( a_Name );
	}

	public void Release()
	{
		if( m_Mode != null )
		{
			m_Mode.Release();
		}
		// Cleared so NoteCount falls back to 0 and the other calls become no-ops.
		m_Mode = null;
	}
}
