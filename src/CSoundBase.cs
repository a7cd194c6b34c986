/*
 * Keeps a fixed array of playback slots and records each slot's cue, volume, loop and pause state;
 * no audio is attached to any of it. A handle is the slot index. Every handle-taking method goes
 * through GetChip, so an out-of-range handle reads as an empty or stopped slot. Create must run
 * before Play can find any slot. Whether a slot still plays is worked out from Unity's frame count
 * and clock, and FindFreeChip reuses the lowest slot that IsPlaying reports as stopped.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// サウンド種別(BGM/SE/VOICE)ごとの再生管理の基底クラス
/// <para>再生枠(チップ)を決まった数だけ持ち、ハンドルは枠の番号です</para>
/// <para>音のデータは持たないので、ループしない音は再生した次のフレームで終わります(データが長さを与えるキューはその長さまで: CriAtom.CueLength)</para>
/// </summary>
public class CSoundBase
{
	/// <summary>
	/// 再生枠
	/// </summary>
	protected class CChip
	{
		public GameObject	m_Object;					// 枠のオブジェクト
		/// <summary>
		/// Stays -1 until a cue is played and keeps its value after Stop, so the file/cue overloads
		/// of Stop, SetVolume and GetVolume also match stopped slots.
		/// </summary>
		public int			m_FileID = -1;				// 再生中のファイルID
		public int			m_CueID = -1;				// 再生中のキューID
		public string		m_Path = string.Empty;		// キューシートのパス
		public float		m_fVolume = 1.0f;			// 音量
		public bool			m_bLoop = false;			// ループ再生か
		public bool			m_bPlay = false;			// 再生を始めて止めていない
		public bool			m_bPause = false;			// ポーズ中
		/// <summary>
		/// Compared with Time.frameCount so that a non-looping cue counts as playing through the
		/// whole frame it started in.
		/// </summary>
		public int			m_iStartFrame = 0;			// 再生を始めたフレーム
		public float		m_fStartTime = 0.0f;		// 再生を始めた時刻(秒)
		/// <summary>
		/// Position already played, in ms, at the moment m_fStartTime was taken; Pause folds the
		/// elapsed time into it.
		/// </summary>
		public long			m_StartOffset = 0;			// 再生開始位置(ミリ秒)
	}

	protected string	m_name = string.Empty;			// 種別名
	protected int		m_cuePriority = 0;				// キューの優先度
	protected int		m_voicePriority = 0;			// ボイスの優先度
	protected CChip[]	m_Chips = new CChip[0];			// 再生枠

	/// <summary>
	/// 再生枠の作成
	/// </summary>
	public void Create( int a_iMax, GameObject a_SoundPrefab, Transform a_Parent )
	{
		m_Chips = new CChip[a_iMax];
		for ( int i = 0; i < a_iMax; i++ ) {
			m_Chips[i] = new CChip();
			if ( a_SoundPrefab != null ) {
				// Slot objects are named m_name plus the index, e.g. BGM0 and BGM1 for the two BGM
				// lines.
				m_Chips[i].m_Object = Object.Instantiate( a_SoundPrefab );
				m_Chips[i].m_Object.name = m_name + i;
				m_Chips[i].m_Object.transform.parent = a_Parent;
			}
		}
	}

	/// <summary>
	/// 解放(全て止めて枠を消す)
	/// </summary>
	public void Release()
	{
		foreach ( CChip chip in m_Chips ) {
			if ( chip.m_Object != null ) {
				Object.Destroy( chip.m_Object );
			}
		}
		// After Release every handle is out of range, so queries report stopped or zero until
		// Create runs again.
		m_Chips = new CChip[0];
	}

	/// <summary>
	/// 再生: 使うハンドル(a_Handle が -1 なら空いている枠)を返す。枠が無ければ -1
	/// </summary>
	public int Play( int a_FileID, int a_CueID, string a_Path, float a_fVolume, bool a_Loop, int a_StartTime, int a_Handle, bool a_isLowLatency )
	{
		// A valid handle is reused even while that slot is playing, which replaces its cue; -1 or
		// any other out-of-range value asks FindFreeChip for the lowest idle slot.
		int handle = ( a_Handle >= 0 && a_Handle < m_Chips.Length ) ? a_Handle : FindFreeChip();
		if ( handle < 0 ) {
			return -1;
		}
		CChip chip = m_Chips[handle];
		chip.m_FileID = a_FileID;
		chip.m_CueID = a_CueID;
		chip.m_Path = a_Path;
		chip.m_fVolume = a_fVolume;
		chip.m_bLoop = a_Loop;
		chip.m_bPlay = true;
		chip.m_bPause = false;
		chip.m_iStartFrame = Time.frameCount;
		chip.m_fStartTime = Time.time;
		chip.m_StartOffset = a_StartTime;
		return handle;
	}

	/// <summary>
	/// 同じ枠で同じ音を再生中か
	/// </summary>
	public bool IsSame( int a_Handle, int a_FileID, int a_CueID )
	{
		CChip chip = GetChip( a_Handle );
		return chip != null && IsPlaying( a_Handle ) && chip.m_FileID == a_FileID && chip.m_CueID == a_CueID;
	}

	/// <summary>
	/// 再生中か
	/// </summary>
	public bool IsPlaying( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		if ( chip == null || !chip.m_bPlay ) {
			return false;
		}
		// Example: a one-shot started at frame 100 is playing at frame 100; at frame 101 it stays
		// playing only while CriAtom.CueLength is set and GetTime is below the length it returns.
		return chip.m_bLoop || chip.m_bPause || Time.frameCount <= chip.m_iStartFrame
			|| ( CriAtom.CueLength != null && GetTime( a_Handle ) < CriAtom.CueLength( chip.m_FileID, chip.m_CueID ) );
	}

	/// <summary>
	/// 再生が最後まで終わったか
	/// </summary>
	public bool IsPlayEnd( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		// Stop clears m_bPlay, so only a cue that ran out by itself counts as ended; a stopped cue
		// does not.
		return chip != null && chip.m_bPlay && !IsPlaying( a_Handle );
	}

	/// <summary>
	/// 止まっているか
	/// </summary>
	public bool IsStop( int a_Handle )
	{
		return !IsPlaying( a_Handle );
	}

	/// <summary>
	/// 再生位置(ミリ秒)
	/// </summary>
	public long GetTime( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		if ( chip == null || !chip.m_bPlay ) {
			return 0;
		}
		// Example: offset 500, started at time 2.0, now 3.25 gives 500 + 1250 = 1750 ms; while
		// paused, only the offset is returned.
		return chip.m_StartOffset + ( chip.m_bPause ? 0 : (long)( ( Time.time - chip.m_fStartTime ) * 1000.0f ) );
	}

	/// <summary>
	/// 停止
	/// </summary>
	public void Stop( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		if ( chip != null ) {
			chip.m_bPlay = false;
			chip.m_bPause = false;
		}
	}

	/// <summary>
	/// 指定の音を鳴らしている枠を全て停止
	/// </summary>
	public void Stop( int a_FileID, int a_CueID )
	{
		for ( int i = 0; i < m_Chips.Length; i++ ) {
			if ( m_Chips[i].m_FileID == a_FileID && m_Chips[i].m_CueID == a_CueID ) {
				Stop( i );
			}
		}
	}

	/// <summary>
	/// ポーズの設定
	/// </summary>
	public void Pause( int a_Handle, bool a_bPause )
	{
		CChip chip = GetChip( a_Handle );
		if ( chip != null && chip.m_bPlay ) {
			// 再生位置はポーズ中は進まない
			chip.m_StartOffset = GetTime( a_Handle );
			chip.m_fStartTime = Time.time;
			chip.m_bPause = a_bPause;
		}
	}

	/// <summary>
	/// ポーズ
	/// </summary>
	public void Pause( int a_Handle )
	{
		Pause( a_Handle, true );
	}

	/// <summary>
	/// ポーズ中か
	/// </summary>
	public bool IsPause( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		return chip != null && chip.m_bPause;
	}

	/// <summary>
	/// 音量の設定
	/// </summary>
	public void SetVolume( int a_Handle, float a_fVol )
	{
		CChip chip = GetChip( a_Handle );
		if ( chip != null ) {
			chip.m_fVolume = a_fVol;
		}
	}

	/// <summary>
	/// 指定の音を鳴らしている枠の音量の設定
	/// </summary>
	public void SetVolume( int a_FileID, int a_CueID, float a_fVol )
	{
		foreach ( CChip chip in m_Chips ) {
			if ( chip.m_FileID == a_FileID && chip.m_CueID == a_CueID ) {
				chip.m_fVolume = a_fVol;
			}
		}
	}

	/// <summary>
	/// 音量の取得
	/// </summary>
	public float GetVolume( int a_Handle )
	{
		CChip chip = GetChip( a_Handle );
		return ( chip != null ) ? chip.m_fVolume : 0.0f;
	}

	/// <summary>
	/// 指定の音を鳴らしている最初の枠の音量(無ければ 0)
	/// </summary>
	public float GetVolume( int a_FileID, int a_CueID )
	{
		foreach ( CChip chip in m_Chips ) {
			if ( chip.m_FileID == a_FileID && chip.m_CueID == a_CueID ) {
				// Returns the lowest-index match, stopped slots included.
				return chip.m_fVolume;
			}
		}
		return 0.0f;
	}

	/// <summary>
	/// 再生中のハンドル一覧
	/// </summary>
	public ArrayList GetPlayingHandle()
	{
		ArrayList list = new ArrayList();
		for ( int i = 0; i < m_Chips.Length; i++ ) {
			if ( IsPlaying( i ) ) {
				list.Add( i );
			}
		}
		return list;
	}

	protected CChip GetChip( int a_Handle )
	{
		return ( a_Handle >= 0 && a_Handle < m_Chips.Length ) ? m_Chips[a_Handle] : null;
	}

	private int FindFreeChip()
	{
		for ( int i = 0; i < m_Chips.Length; i++ ) {
			if ( !IsPlaying( i ) ) {
				return i;
			}
		}
		return -1;
	}
}
