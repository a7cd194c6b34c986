/*
 * Plays sound effects by cue ID through the sound manager singleton and sets the volume of the
 * returned playback index. PlaySound and PlaySoundHalfVol share the same second Play argument and
 * play at full and half volume; PlaySoundFixed uses a different one.
 */
using UnityEngine;

public class CGachaWaitSound : MonoBehaviour
{
	public void PlaySound( int a_cueid )
	{
		int idx = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 7, a_cueid, false, 0, false, 0 );
		CMonoSingleton<CSoundManager>.Instance.SetVolume( CSoundManager.eSoundType.eST_SE, idx, 1.0f, true );
	}

	public void PlaySoundHalfVol( int a_cueid )
	{
		int idx = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 7, a_cueid, false, 0, false, 0 );
		CMonoSingleton<CSoundManager>.Instance.SetVolume( CSoundManager.eSoundType.eST_SE, idx, 0.5f, true );
	}

	public void PlaySoundFixed( int a_cueid )
	{
		int idx = CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, a_cueid, false, 0, false, 0 );
		CMonoSingleton<CSoundManager>.Instance.SetVolume( CSoundManager.eSoundType.eST_SE, idx, 1.0f, true );
	}
}
