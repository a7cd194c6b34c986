/*
 * Singleton front end for sound playback through CriAtom. Start finds the CRIWARE and Sound
 * children and creates separate BGM, SE and voice players under the Sound anchor, so Start must
 * run before Play or Stop. Play registers the requested cue sheet on demand, and each registered
 * path is recorded so that Release can remove it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSoundPlayerSoundManager : CMonoSingleton< CSoundPlayerSoundManager >
{
	// CSPのサウンド種類
	public enum eSoundType
	{
		eST_BGM,
		eST_SE,
		eST_VOICE,

		eST_MAX
	};

	public GameObject m_SoundPrefab;
	private CSoundBGM m_Bgm = new CSoundBGM();
	private CSoundSE m_Se = new CSoundSE();
	private CSoundVoice m_Voice = new CSoundVoice();

	private CriAtom m_CriAtom;
	private List<string> m_EntrySheetFileName = new List<string>();

	private GameObject m_SoundAnchor;

	private void Start()
	{
		m_CriAtom = transform.FindChild("CRIWARE").GetComponent<CriAtom>();

		// フェードなどで切り離したサウンドが破棄されていたので、フラグをたててCriAtomの設定を上書きする
		m_CriAtom.dontRemoveExistsCueSheet = true;

		m_SoundAnchor = transform.FindChild("Sound").gameObject;

		{
			m_Bgm.Create( m_SoundPrefab, m_SoundAnchor.transform );
		}
		{
			m_Se.Create( m_SoundPrefab, m_SoundAnchor.transform );
		}
		{
			m_Voice.Create( m_SoundPrefab, m_SoundAnchor.transform );
		}
	}

	public void Release()
	{
		m_Bgm.Release();
		m_Se.Release();
		m_Voice.Release();

		// 全サウンドを削除するとＳＥServerが止まるので動的に追加削除させる
		DeleteAllCueSheet();
	}

	/// <summary>
	/// Play the specified a_type, a_FilePath and a_CueID.
	/// </summary>
	/// <param name="a_type">Type.</param>
	/// <param name="a_FilePath">File path.</param>
	/// <param name="a_CueID">CueSheet Prefabの中に格納されているCueナンバー</param>
	public int Play( eSoundType a_type, string a_FilePath, int a_CueID)
	{
		int Handle = -1;
		CSoundBase Sound = this.GetSound( a_type );
		this.EntryCueSheet (a_FilePath);
		// The cue sheet is registered first so the player can find the cue under a_FilePath; the
		// handle comes straight from the chosen player.
		Handle = Sound.Play( -1, a_CueID, a_FilePath, 1.0f, false, 0, -1, false);

		return Handle;
	}

	public void Stop( eSoundType a_type, int a_Handle ) {
		CSoundBase Sound = this.GetSound (a_type);
		Sound.Stop (a_Handle);
	}

	/// <summary>
	/// eST_MAX and any other value matching no case leave Sound as null.
	/// </summary>
	private CSoundBase GetSound( eSoundType a_type )
	{
		CSoundBase Sound = null;
		switch ( a_type )
		{
		case eSoundType.eST_BGM:
			{
				Sound = m_Bgm;
			}
			break;
		case eSoundType.eST_SE:
			{
				Sound = m_Se;
			}
			break;
		case eSoundType.eST_VOICE:
			{
				Sound = m_Voice;
			}
			break;
		}

		return Sound;
	}

	private bool IsEntryCueSheet(string a_filePath)
	{
		CriAtomCueSheet cueSheet = m_CriAtom.GetCueSheetInternal (a_filePath);
		return cueSheet != null;
	}

	private void DeleteCueSheet(string a_filePath)
	{
		if ( IsEntryCueSheet( a_filePath ) )
		{
			m_CriAtom.RemoveCueSheetInternal ( a_filePath );
			m_EntrySheetFileName.Remove( a_filePath );
		}
	}

	public void DeleteAllCueSheet()
	{
		// Removes only the sheets added through EntryCueSheet and recorded in the list, not sheets
		// registered on CriAtom by other means.
		foreach (string fileName in m_EntrySheetFileName) {
			m_CriAtom.RemoveCueSheetInternal ( fileName );
		}
		m_EntrySheetFileName.Clear ();
	}

	// 登録されていなければキューシートを登録する
	private void EntryCueSheet(string a_filePath)
	{
		if ( !this.IsEntryCueSheet( a_filePath ) ) {
			
			// The sheet is registered under the bare path, with both file names derived from it:
			// "Sound/livebgm0001_44kHz" gives "Sound/livebgm0001_44kHz.acb" and
			// "Sound/livebgm0001_44kHz.awb".
			string acbPath = a_filePath + ".acb";
			string awbPath = a_filePath + ".awb";
			
			m_CriAtom.AddCueSheetInternal (a_filePath, acbPath, awbPath, null );
			m_EntrySheetFileName.Add ( a_filePath );
		}
	}
}
