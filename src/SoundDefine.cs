/// <summary>
/// サウンドの定義
/// </summary>
public static class SoundDefine
{
	/// <summary>
	/// 選曲画面のサウンドのファイルID
	/// </summary>
	public enum eSoundID_Select
	{
		SOUND_SELECT_BGM	= CSoundManager.eSoundResourceType.eSR_MUSIC,	// 選曲画面のBGM
	}
}
