/*
 * Plays a dialog's in or out animation, following the same pattern as the black overlay. Button
 * starts the out animation, and IsEnd reports when the dialog is hidden and that animation has
 * finished.
 */
using UnityEngine;

public class CLoginBonusDialog : MonoBehaviour {
	[SerializeField]private Animator	m_Animator;			//アニメ格納用
	
	//アニメ変数
	private bool            m_bPlayInit;			//再生開始フラグ
	private bool            m_bVisible;				//表示しているか.

	public UILabel			m_LabelName;
	public UILabel			m_LabelInfo;
	public GameObject		m_IconRoot;


	// 再生.
	public void PlayAnimation(bool a_bIn ){
		//開くand開いている
		if( m_bVisible == a_bIn){ return; }
		if( m_Animator == null) { return; }
		
		if( a_bIn == true){
			m_Animator.Play("LoginBonusDialogIn");
		}else{
			m_Animator.Play("LoginBonusDialogOut");
		}
		m_bVisible = a_bIn;
		m_bPlayInit = true;
	}
	//動作終了確認.
	public bool IsPlayingAnimation(){
		if( m_bPlayInit == false){ return true;}
		bool isEnd = false;
		// Animation end check
		if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f ) {
			isEnd = true;
		}
		return isEnd;
	}

	public void Button(){
		PlayAnimation(false);
	}

	//終了.
	public bool IsEnd(){
		// Before any play, m_bVisible is false and IsPlayingAnimation returns true, so this
		// already returns true.
		return (m_bVisible == false && IsPlayingAnimation() == true);
	}

}
