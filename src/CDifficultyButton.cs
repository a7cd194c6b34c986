/*
 * Moves one shared cursor sprite under the button at a_Index and resets its local transform so it
 * sits exactly on that button. It then forces a visibility refresh.
 */
using UnityEngine;

public class CDifficultyButton : MonoBehaviour {

	[SerializeField] private UISprite[]	m_Button;			// ボタン
	[SerializeField] private UISprite 	m_Cursor;			// カーソル

	// カーソルを設置する
	public void SetCursor(int a_Index)
	{
		m_Cursor.gameObject.SetActive(true);
		// a_Index must be a valid index into m_Button. Once reparented, the cursor follows that
		// button's transform.
		m_Cursor.gameObject.transform.parent = m_Button[a_Index].gameObject.transform;
		m_Cursor.gameObject.transform.localPosition = Vector3.zero;
		m_Cursor.gameObject.transform.localRotation = Quaternion.identity;
		m_Cursor.gameObject.transform.localScale = Vector3.one;
		m_Cursor.UpdateVisibility (true,true);
	}
}
