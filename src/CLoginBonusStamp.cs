/*
 * Plays one stamp's clips on its own Animator, ignores a request for the state already recorded
 * and reports when the current clip ends; it also plays the two stamp sound cues.
 */
using UnityEngine;

/// <summary>
/// ログインボーナススタンプ.
/// </summary>
public class CLoginBonusStamp : MonoBehaviour
{
	/// <summary>
	/// アニメーション.
	/// </summary>
	[SerializeField]
	private Animator m_Animator = null;
	/// <summary>
	/// アニメーション初期化済みフラグ.
	/// </summary>
	private bool m_bPlayInit = false;
	/// <summary>
	/// 状態.
	/// </summary>
	private eANIM m_State = eANIM.eDEFAULT;

	/// <summary>
	/// Each value except eMAX maps to one clip in PlayAnimation.
	/// </summary>
	public enum eANIM
	{
		eDEFAULT,		//通常.
		eSTAMP,			//押印.
		eWAIT,			//押印済み(待機).
		eCOMPLETE,		//押印済み(コンプリート演出).
		eCOMPLETE_END,	//押印済み(最後のスタンプ用待機).
		eCOMPLETE_END_OFF,	//押印済み(オフ最後のスタンプ用待機Off).
		eMAX
	}

	//アニメーション再生.
	public void PlayAnimation(eANIM a_Anim)
	{
		// m_State starts at eDEFAULT, so requesting eDEFAULT first plays nothing and leaves
		// m_bPlayInit false.
		if( m_State == a_Anim )
		{
			return;
		}

		if( m_Animator == null )
		{
			return;
		}

		switch ( a_Anim )
		{
			case eANIM.eDEFAULT:
				m_Animator.Play("LoginBonusStampDefault");
				break;
			case eANIM.eSTAMP:
				m_Animator.Play("LoginBonusStamp");
				break;
			case eANIM.eWAIT:
				m_Animator.Play("LoginBonusStampWait");
				break;
			case eANIM.eCOMPLETE:
				m_Animator.Play("LoginBonusStampComplete");
				break;
			case eANIM.eCOMPLETE_END:
				m_Animator.Play("LoginBonusStampCompleteEnd");
				break;
			case eANIM.eCOMPLETE_END_OFF:
				m_Animator.Play("LoginBonusStampCompleteEndOff");
				break;
		}
		m_State = a_Anim;
		m_bPlayInit = true;
	}

	/// <summary>
	/// アニメーション再生終了判定.
	/// </summary>
	public bool IsPlayingAnimation()
	{
		// Reports true before any clip is played, then only once layer 0's normalizedTime reaches
		// 1.0.
		if ( m_bPlayInit == false )
		{
			return true;
		}

		bool bRet = false;
		if ( m_Animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1.0f )
		{
			bRet = true;
		}

		return ( bRet );
	}

	/// <summary>
	/// スタンプサウンド.
	/// </summary>
	public void PlayStampSound()
	{
		//ぺしっと落とすタイミングのキューを再生.
		int iVoice = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE,7,
		                                         6);

		//音量を調整(再生後なので再生中の音を変える).
		float Vol = CMonoSingleton<CSoundManager>.Instance.GetVolume(CSoundManager.eSoundType.eST_SE,iVoice,true);
		// The playing cue's volume is cut to a tenth, so 0.8 becomes 0.08; the second cue keeps
		// its default volume.
		CMonoSingleton<CSoundManager>.Instance.SetVolume(CSoundManager.eSoundType.eST_SE,iVoice,Vol/10.0f,true);

		//ぺしっと落とすタイミングのキューを再生.
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE,7,
		                                         12);
	}
}
