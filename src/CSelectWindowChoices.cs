using UnityEngine;

//=================================================
//@Brief:選択肢ひとつ.
//  Sits on each choice made from the choice template; a click tells the select window which
//  choice was pressed.
//=================================================
public class CSelectWindowChoices : MonoBehaviour
{
	private CSelectWindow	m_Window;
	private int				m_iIndex = -1;

	//=================================================
	/**
	* @brief		パラメータ登録.
	* @param		a_Window	選択ウィンドウ.
	* @param		a_iIndex	選択肢の番号.
	* @param		a_string	選択肢文字列.
	*/
	//=================================================
	public void EntryParam( CSelectWindow a_Window, int a_iIndex, string a_string )
	{
		m_Window = a_Window;
		m_iIndex = a_iIndex;

		UILabel label = GetComponentInChildren<UILabel>( true );		// the choice is still inactive here
		if( label != null ){
			label.text = a_string;
		}
	}

	public int GetIndex()
	{
		return m_iIndex;
	}

	void OnClick()
	{
		if( m_Window != null ){
			m_Window.SetPressIndex( m_iIndex );
		}
	}
}
