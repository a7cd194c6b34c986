using UnityEngine;

/// <summary>
/// BGM の再生管理
/// <para>ハンドルは BGM のライン番号です</para>
/// </summary>
public class CSoundBGM : CSoundBase
{
	/// <summary>
	/// BGM ライン数
	/// </summary>
	public enum eSoundMax
	{
		eBGM_MAX = 2
	}

	/// <summary>
	/// SoundのNameのみを設定
	/// </summary>
	public CSoundBGM()
	{
		m_name				= "BGM";
		m_cuePriority		= 2;
		m_voicePriority 	= 2;
	}

	/// <summary>
	/// Sound再生のための、Chips作成
	/// </summary>
	public void Create( GameObject a_SoundPrefab, Transform a_Parent )
	{
		Create( ( int )eSoundMax.eBGM_MAX, a_SoundPrefab, a_Parent );
	}
}
