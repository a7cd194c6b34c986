/*
 * Holds resource paths for sound prefabs: eight live BGM tracks, each listed at 32, 44 and 48 kHz,
 * for 24 entries. The field is a public instance array, so each instance gets its own modifiable
 * copy.
 */
using UnityEngine;


public class CSoundPlayerSoundList {
	// 登録されるsoundプレハブのファイルパス
	public string[] m_soundList = {
		"Sound/livebgm0001_32kHz",
		"Sound/livebgm0001_44kHz",
		"Sound/livebgm0001_48kHz",
		"Sound/livebgm0002_32kHz",
		"Sound/livebgm0002_44kHz",
		"Sound/livebgm0002_48kHz",
		"Sound/livebgm0003_32kHz",
		"Sound/livebgm0003_44kHz",
		"Sound/livebgm0003_48kHz",
		"Sound/livebgm0004_32kHz",
		"Sound/livebgm0004_44kHz",
		"Sound/livebgm0004_48kHz",
		"Sound/livebgm0005_32kHz",
		"Sound/livebgm0005_44kHz",
		"Sound/livebgm0005_48kHz",
		"Sound/livebgm0006_32kHz",
		"Sound/livebgm0006_44kHz",
		"Sound/livebgm0006_48kHz",
		"Sound/livebgm0007_32kHz",
		"Sound/livebgm0007_44kHz",
		"Sound/livebgm0007_48kHz",
		"Sound/livebgm0008_32kHz",
		"Sound/livebgm0008_44kHz",
		"Sound/livebgm0008_48kHz",
	};
}
