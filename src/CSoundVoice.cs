using UnityEngine;

/// <summary>
/// サウンドマネージャ.
/// </summary>
public class CSoundVoice : CSoundBase
{
    //---------------------------------------------------
	/// <summary>
	/// Voice登録最大数.
	/// </summary>
	//---------------------------------------------------
	public enum eSoundMax
	{
		/// <summary>
		/// Number of voice chips created, so at most 6 voices at once.
		/// </summary>
		eVOICE_MAX = 6
	}
	
	/// <summary>
	/// SoundのNameのみを設定
	/// </summary>
	public CSoundVoice()
	{
		m_name				= "VOICE";
		m_cuePriority		= 0;
		m_voicePriority 	= 0;
	}
	
	/// <summary>
	/// Sound再生のための、Chips作成
	/// </summary>
	public void Create( GameObject a_SoundPrefab, Transform a_Parent )
	{
		Create( ( int )eSoundMax.eVOICE_MAX, a_SoundPrefab, a_Parent );
	}
}
