using UnityEngine;

/// <summary>
/// サウンドマネージャ.
/// </summary>
public class CSoundSE : CSoundBase
{
    //---------------------------------------------------
	/// <summary>
	/// SE登録最大数.
	/// </summary>
	//---------------------------------------------------
	public enum eSoundMax
	{
		/// <summary>
		/// Number of SE chips created, so at most 10 sound effects at once.
		/// </summary>
		eSE_MAX = 10
	}
	
	/// <summary>
	/// SoundのNameのみを設定
	/// </summary>
	public CSoundSE()
	{
		m_name				= "SE";
		// Priority 1 here against 0 for voice.
		m_cuePriority		= 1;
		m_voicePriority 	= 1;
	}
	
	/// <summary>
	/// Sound再生のための、Chips作成
	/// </summary>
	public void Create( GameObject a_SoundPrefab, Transform a_Parent )
	{
		Create( ( int )eSoundMax.eSE_MAX, a_SoundPrefab, a_Parent );
	}
}
