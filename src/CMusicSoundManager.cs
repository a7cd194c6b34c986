using UnityEngine;

/// <summary>
/// ライブの楽曲(BGM)の再生と、BGMの再生位置から今のフレームを出す
/// フレームは UpdateFrame で1フレームに1回だけ取り直すので、同じフレームの中ではどこで聞いても同じ値になる
/// </summary>
public class CMusicSoundManager
{
	/// <summary>
	/// BGM のライン
	/// </summary>
	private const int BGM_LINE = 0;

	/// <summary>
	/// 楽曲リソースマスタ (PlayBGM の前に設定すること)
	/// </summary>
	public CMstMusicCharacterResource MstMusicChrRes;

	private int m_Frame = 0;
	private int m_PackID = 0;
	private bool m_bPlay = false;
	private bool m_bPause = false;

	public bool IsPlay { get { return m_bPlay; } }
	public bool IsPause { get { return m_bPause; } }

	/// <summary>
	/// BGM の再生位置(ミリ秒)から今のフレームを取り直す
	/// </summary>
	public void UpdateFrame()
	{
		// Before PlayBGM or after StopBGM, the last frame is kept, so GetFrame stays still.
		if( !m_bPlay )
		{
			return;
		}
		// The position comes back in milliseconds and is turned into seconds before ChangeFrame;
		// for example, 2500 ms becomes 2.5 s.
		long msec = CMonoSingleton<CSoundManager>.Instance.GetTime( CSoundManager.eSoundType.eST_BGM, BGM_LINE );
		m_Frame = CDefine.ChangeFrame( msec / 1000.0f );
	}

	/// <summary>
	/// 今のフレーム
	/// </summary>
	public int GetFrame()
	{
		return m_Frame;
	}

	/// <summary>
	/// 選んだ曲・アイドルの楽曲を a_time 秒の位置から再生する
	/// </summary>
	public void PlayBGM( float a_time )
	{
		CMusicListParam.CMusicData music = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
		CAsGetMyCharacter chara = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

		// The song's own pack is the default. A character resource row for this song, idol and
		// class replaces it, but only when the master is set and has such a row.
		m_PackID = music.m_BGMresourceID;
		if( MstMusicChrRes != null )
		{
			CMstMusicCharacterResource.CMstMusicCharacterData data = MstMusicChrRes.GetData( music.m_MusicID, chara.mst_character_id, chara.mst_class_id );
			if( data != null )
			{
				m_PackID = data.sound_pack_resource_id;
			}
		}

		// Seconds become milliseconds for the start offset: 1.5 becomes 1500, and the int cast
		// drops any fraction.
		int startTime = (int)( a_time * 1000.0f );
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_BGM, m_PackID, music.m_BGMCueID, false, startTime, false, BGM_LINE );
		m_Frame = CDefine.ChangeFrame( a_time );
		m_bPlay = true;
		// A pause requested before playback is applied again to the newly started BGM.
		if( m_bPause )
		{
			CMonoSingleton<CSoundManager>.Instance.Pause( CSoundManager.eSoundType.eST_BGM, BGM_LINE, true );
		}
	}

	public void Pause( bool a_bPause )
	{
		m_bPause = a_bPause;
		CMonoSingleton<CSoundManager>.Instance.Pause( CSoundManager.eSoundType.eST_BGM, BGM_LINE, a_bPause );
	}

	/// <summary>
	/// a_frame フレームかけて BGM を消す
	/// </summary>
	public void FadeOutBGM( int a_frame )
	{
		CMonoSingleton<CSoundManager>.Instance.VolumeFadeOut( CSoundManager.eSoundType.eST_BGM, BGM_LINE, a_frame, 0.0f, true );
	}

	public void StopBGM()
	{
		CMonoSingleton<CSoundManager>.Instance.Stop( CSoundManager.eSoundType.eST_BGM, BGM_LINE );
		m_bPlay = false;
	}

	public void Release()
	{
		// A pack ID of 0 means no cue sheet was loaded, so nothing is deleted.
		if( m_PackID != 0 )
		{
			CMonoSingleton<CSoundManager>.Instance.DeleteCueSheet( m_PackID );
		}
		m_PackID = 0;
		m_Frame = 0;
		m_bPlay = false;
		m_bPause = false;
	}
}
