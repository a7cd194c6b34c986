/*
 * Plays the black overlay's in or out animation and reports when it has finished. A request for
 * the state already shown is ignored, and before the first play IsPlayingAnimation returns true.
 */
using UnityEngine;

public class CLoginBonusBlack : MonoBehaviour {
	[SerializeField]private Animator	m_Animator;			//アニメ格納用

	//アニメ変数
	private bool			m_bPlayInit;			//再生開始フラグ
	private bool			m_bVisible;				//表示しているか.

	// 再生.
	public void PlayAnimation(bool a_bIn ){
		//開くand開いている
		if( m_bVisible == a_bIn){ return; }
		if( m_Animator == null) { return; }

		if( a_bIn == true){
			m_Animator.Play("LoginBonusBlackIn");
		}else{
			m_Animator.Play("LoginBonusBlackOut");
		}
		m_bVisible = a_bIn;
		m_bPlayInit = true;
	}

	//動作終了確認.
	public bool IsPlayingAnimation(){
		// Nothing has played yet, so callers that wait on this are not held up.
		if( m_bPlayInit == false){ return true;}
		bool isEnd = false;
		// Animation end check
		if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f ) {
			// Finished once the current state on layer 0 reaches normalized time 1.
			isEnd = true;
		}
		return isEnd;
	}
}
