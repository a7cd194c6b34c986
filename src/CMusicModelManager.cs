/*
 * Loads the motion clip for the selected song and idol through CResourceManager, builds an object
 * with an Animation component to play it, and unloads both on Release. MstMusicCharaResource must
 * be set first, then LoadFunc, LoadWaitFunc until true, Setup, and then PlayAll and Pause; a
 * handle of -1 means no motion and makes the later steps do nothing.
 */
using UnityEngine;

/// <summary>
/// ライブのアイドルのモーションを読み込み、楽曲の時間に合わせて再生する
/// </summary>
public class CMusicModelManager
{
	/// <summary>
	/// 楽曲リソースマスタ (LoadFunc の前に設定すること)
	/// </summary>
	public CMstMusicCharacterResource MstMusicCharaResource;

	private int m_MotionHandle = -1;
	private bool m_bModel = true;
	private Animation m_Animation = null;
	private AnimationClip m_Clip = null;
	/// <summary>
	/// Holds the start position last passed to PlayAll.
	/// </summary>
	private float m_Time = 0.0f;
	private bool m_bPause = false;

	public float Time { get { return m_Time; } }
	public bool IsPause { get { return m_bPause; } }

	/// <summary>
	/// 選んだ曲・アイドルのモーションを読む。a_bModel が false (軽量表示) なら読まない
	/// </summary>
	public void LoadFunc( bool a_bModel )
	{
		m_bModel = a_bModel;
		m_MotionHandle = -1;
		// In lightweight mode or without the master, the handle stays -1, so LoadWaitFunc reports
		// done at once and Setup builds nothing.
		if( !m_bModel || MstMusicCharaResource == null )
		{
			return;
		}

		CMusicListParam.CMusicData music = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
		CAsGetMyCharacter chara = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		// The master is keyed by song ID, character ID and class ID; no matching entry also leaves
		// the handle at -1.
		CMstMusicCharacterResource.CMstMusicCharacterData data = MstMusicCharaResource.GetData( music.m_MusicID, chara.mst_character_id, chara.mst_class_id );
		if( data != null )
		{
			m_MotionHandle = CMonoSingleton<CResourceManager>.Instance.Load( (int)CDefine.FILE_CATEGORY.kMOTION, data.motion_resource_id );
		}
	}

	public bool LoadWaitFunc()
	{
		if( m_MotionHandle < 0 )
		{
			return true;
		}
		return CMonoSingleton<CResourceManager>.Instance.IsLoadEnd( m_MotionHandle );
	}

	/// <summary>
	/// 読んだモーションを再生するオブジェクトを作る
	/// </summary>
	public void Setup()
	{
		if( m_MotionHandle < 0 )
		{
			return;
		}
		m_Clip = CMonoSingleton<CResourceManager>.Instance.GetData( m_MotionHandle ) as AnimationClip;
		// The object is built even when the loaded data is not an AnimationClip; it then has no
		// clip and PlayAll returns early.
		GameObject obj = new GameObject( "LiveIdol" );
		m_Animation = obj.AddComponent<Animation>();
		if( m_Clip != null )
		{
			m_Animation.AddClip( m_Clip, m_Clip.name );
			m_Animation.clip = m_Clip;
		}
	}

	/// <summary>
	/// a_time 秒の位置から再生する
	/// </summary>
	public void PlayAll( float a_time )
	{
		m_Time = a_time;
		if( m_Animation == null || m_Clip == null )
		{
			return;
		}
		m_Animation.Play( m_Clip.name );
	}

	public void Pause( bool a_bPause )
	{
		m_bPause = a_bPause;
		if( m_Animation != null )
		{
			// Pausing disables the Animation component, which stops the motion until it is enabled
			// again.
			m_Animation.enabled = !a_bPause;
		}
	}

	public void Release()
	{
		if( m_MotionHandle >= 0 )
		{
			CMonoSingleton<CResourceManager>.Instance.Unload( m_MotionHandle );
		}
		if( m_Animation != null )
		{
			Object.Destroy( m_Animation.gameObject );
		}
		// Reset so that a second Release neither unloads the handle again nor destroys an object
		// twice.
		m_MotionHandle = -1;
		m_Animation = null;
		m_Clip = null;
	}
}
