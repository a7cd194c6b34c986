/// <summary>
/// サウンド種別
/// The gacha production's sound table keeps the type as an int and plays it as
/// CSoundManager.eSoundType.
/// </summary>
public enum SOUND_LABEL
{
	SOUND_VOICE = CSoundManager.eSoundType.eST_VOICE,	// ボイス
}
