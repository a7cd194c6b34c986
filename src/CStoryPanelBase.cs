using UnityEngine;

//=================================================
//@Brief:ストーリー画面のボタンの基底.
//  A tap on an active button runs ButtonTap, which each panel overrides to pass its selection on.
//=================================================
public class CStoryPanelBase : MonoBehaviour
{
	public int		m_iCategory;		// カテゴリ / クラス / ストーリーID (パネルによる)
	public UILabel	m_LabelObj;			// ボタンの文字
	public UIButton	m_Button;

	private bool	m_bButtonActive = true;

	/// <summary>タップ時の処理. The base plays the select sound.</summary>
	public virtual void ButtonTap()
	{
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 1, false );
	}

	public void SetButtonActive( bool a_bActive )
	{
		m_bButtonActive = a_bActive;
		if( m_Button != null ){
			m_Button.isEnabled = a_bActive;
		}
	}

	public bool GetButtonActive()
	{
		return m_bButtonActive;
	}

	void OnClick()
	{
		if( m_bButtonActive ){
			ButtonTap();
		}
	}
}
