/*
 * Key test for BGM playback: A starts a track and stores its handle. S stops that track, F fades
 * it out and G fades it in, each only while the handle is still playing.
 */
using UnityEngine;

public class SoundTest : MonoBehaviour {
	
	private int bgmHandle;
	
	void Start () {
	
	}
	
	void Update () {
		CSoundManager soundManager = CMonoSingleton<CSoundManager>.Instance;
		if( Input.GetKeyUp( KeyCode.A ) ) {
			// Each A press overwrites bgmHandle, so the other keys act only on the latest track.
			bgmHandle = soundManager.Play( CSoundManager.eSoundType.eST_BGM , 1 , 1, false );
		} else if( Input.GetKeyUp( KeyCode.S ) ) {
			if( soundManager.IsPlaying( CSoundManager.eSoundType.eST_BGM , bgmHandle )) {
				soundManager.Stop( CSoundManager.eSoundType.eST_BGM , bgmHandle );
			}
		} else if( Input.GetKeyUp( KeyCode.F ) ) {
			if( soundManager.IsPlaying( CSoundManager.eSoundType.eST_BGM , bgmHandle )) {
				soundManager.VolumeFadeOut( CSoundManager.eSoundType.eST_BGM , bgmHandle , 60.0f , 0.2f);
			}
		} else if( Input.GetKeyUp( KeyCode.G ) ) {
			if( soundManager.IsPlaying( CSoundManager.eSoundType.eST_BGM , bgmHandle )) {
				soundManager.VolumeFadeIn( CSoundManager.eSoundType.eST_BGM , bgmHandle , 60.0f , 0.8f);
			}
		}
		
	}
}
