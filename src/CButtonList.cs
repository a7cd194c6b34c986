/*
 * Drives a popup list with a label that shows the chosen item, plus a collider that is enabled
 * while the list is open and disabled on select or cancel. A selection updates the label, plays a
 * sound effect and then calls the optional callback set through SetOnListClickFunc. GetSelectIdx
 * maps the current value back to its position in the list.
 */
using UnityEngine;

/// <summary>
/// カスタムリストボタンコンポーネント。
/// リストの選択、入力制限等を柔軟に行う
/// </summary>
public class CButtonList : MonoBehaviour 
{
	public delegate void onListClick();

	public UIScrollablePopupList m_List;
	public BoxCollider2D m_ScreenColl;
	public UILabel		 m_ItemText;	//選択した時に切り替わるテキスト

	public onListClick m_ListClickFunc;

	//----------------------------------------------------
	// リストにアイテムを追加.
	//----------------------------------------------------
	public void AddItem(string a_Text)
	{
		m_List.AddItem(a_Text);
		// When the first item is added and nothing is selected yet, that item becomes the value.
		// This means the list starts with a selection, though the label is only set later by
		// OnListSelectClick.
		if(m_List.items.Count == 1 && string.IsNullOrEmpty(m_List.value))
		{
			m_List.value = m_List.items[0];
		}
	}

	//----------------------------------------------------
	// リスト表示ボタンがクリックされた時.
	//----------------------------------------------------
	public void OnButtonClick()
	{
		// Disabled again by both OnListSelectClick and OnCancelClick.
		m_ScreenColl.enabled = true;
	}

	//----------------------------------------------------
	// リスト内容がクリックされた時.
	//----------------------------------------------------
	public void OnListSelectClick()
	{
		m_ScreenColl.enabled = false;
		m_ItemText.text = m_List.value;	//選択した時に切り替わるテキストを選択した文字列にする
		CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 1 );
		// The callback runs last, after the label already shows the new value.
		if (m_ListClickFunc != null)
		{
			m_ListClickFunc();
		}
	}

	//----------------------------------------------------
	// リストのキャンセルボタンがクリックされた時.
	//----------------------------------------------------
	public void OnCancelClick()
	{
		m_ScreenColl.enabled = false;
		m_List.Close();
	}

	//======================================
	//外からの獲得・操作系メソッド
	//======================================
	public void SetOnListClickFunc(onListClick a_Func)
	{
		m_ListClickFunc = a_Func;
	}

	//リストの番目を返す(エラーならリストの番目ではない負の数)
	public int GetSelectIdx()
	{
		// A linear search that keeps the first match, so with duplicate strings the lowest index
		// is returned. It returns -1 for an empty list or a value that is not in the items.
		int index = -1;
		for (int i = 0; i < m_List.items.Count; ++i)
		{
			if(m_List.items[i].Equals(m_List.value))
			{
				index = i;
				break;
			}
		}
		return index;
	}
}
