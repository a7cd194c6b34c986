/*
 * Builds ten cards by cloning a template into a UIGrid, flags the card with the highest coordinate
 * point, and keeps a cursor object parented to the selected card. SetNow must run before
 * SelectCursor or any getter, because those index m_CardList directly. Release undoes it by
 * destroying the clones and emptying the list. The coordinate and image getters only forward to
 * the card component at the given index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCostumeNewCodeCardWindow : MonoBehaviour {
	private const int kCARD_NUM = 10;

	public GameObject m_CardGrid;
	public GameObject m_CardBase;
	public GameObject m_Cursor;
	public int m_iSelect = 0;
	public GameObject m_List = null;

	/// <summary>
	/// Holds the cloned cards in creation order, so list index i is the card named i and set up
	/// with SetNow(i).
	/// </summary>
	private List<GameObject> m_CardList = new List<GameObject>();

	public void SetNow(int a_iSelect) {
		for(int i = 0; i < kCARD_NUM; i++) {
			GameObject obj = (GameObject)GameObject.Instantiate(m_CardBase.gameObject); 
			m_CardList.Add(obj);

			obj.SetActive(true);
			obj.name = i.ToString();
			obj.GetComponent<CCostumeNewCodeCard>().SetNow(i);

			// Each clone is parented under the grid first and its local transform reset
			// afterwards, so it sits at the grid origin unscaled until Reposition lays out all ten
			// at once.
			m_CardGrid.GetComponent<UIGrid>().AddChild(obj.transform);
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
		}

		//--------------------
		// 並び替え
		//--------------------
		m_CardGrid.GetComponent<UIGrid>().Reposition();

		//--------------------
		// カードのベストランクを付ける
		//--------------------
		SetBestRank();

		//--------------------
		// カーソルをセット
		//--------------------
		SelectCursor(a_iSelect);
	}

	public void UpdateCardStatus() {
		foreach (GameObject obj in m_CardList) {
			obj.GetComponent<CCostumeNewCodeCard>().UpdateCardStatus();
		}
	}

	public void Release() {
		if (m_List != null) {
			// The cursor is moved off the cards before they are destroyed, because Destroy also
			// removes an object's children.
			m_Cursor.transform.parent = m_List.transform;
			m_Cursor.gameObject.transform.localPosition = Vector3.zero;
			m_Cursor.gameObject.transform.localRotation = Quaternion.identity;
			m_Cursor.gameObject.transform.localScale    = Vector3.one;
		}

		foreach (GameObject obj in m_CardList) {
			m_CardGrid.GetComponent<UIGrid>().RemoveChild(obj.transform);
			obj.transform.parent = null;			
			obj.GetComponent<CCostumeNewCodeCard>().Release();
			GameObject.Destroy(obj);
		}
		m_CardList.Clear();
	}

	/// <summary>
	/// Clears every card's flag, then keeps the strictly largest point, so on a tie the earlier
	/// card wins: for points 30, 50, 50 the card at index 1 is flagged. Since iBest starts at -1, a
	/// card is only chosen when its point is at least 0.
	/// </summary>
	private void SetBestRank() {
		GameObject Best = null;
		int iBest = -1;
		int iCode = 0;

		foreach (GameObject obj in m_CardList) {
			obj.GetComponent<CCostumeNewCodeCard>().SetBestRank(false);

			iCode = obj.GetComponent<CCostumeNewCodeCard>().GetCoordinatePoint();

			if (iBest < iCode) {
				iBest = iCode;
				Best = obj; 
			}
		}

		if (Best != null) {
			Best.GetComponent<CCostumeNewCodeCard>().SetBestRank(true);
		}

	}
	
	/// <summary>
	/// a_iSelect must be between 0 and the card count minus one, or the list indexer throws; the
	/// cursor gets an identity local transform so it overlays the chosen card.
	/// </summary>
	public void SelectCursor(int a_iSelect) {
		m_iSelect = a_iSelect;
		m_Cursor.gameObject.transform.parent = m_CardList[m_iSelect].gameObject.transform;
		m_Cursor.gameObject.transform.localPosition = Vector3.zero;
		m_Cursor.gameObject.transform.localRotation = Quaternion.identity;
		m_Cursor.gameObject.transform.localScale    = Vector3.one;
		m_Cursor.gameObject.SetActive(true);
	}

	public int GetSelect() {
		return m_iSelect;
	}

	public CAsCoordinate GetCoordinate(int a_iNum) {
		return m_CardList[a_iNum].GetComponent<CCostumeNewCodeCard>().GetCoordinate();
	}

	public CAsCoordinate GetSelectCoordinate() {
		return this.GetCoordinate(m_iSelect);
	}

	public byte[] GetCoordinateImage(int a_iNum) {
		return m_CardList[a_iNum].GetComponent<CCostumeNewCodeCard>().GetCoordinateImage();
	}

	public string GetCoordinateImageToBase64(int a_iNum) {
		return m_CardList[a_iNum].GetComponent<CCostumeNewCodeCard>().GetCoordinateImageToBase64();
	}

	public byte[] GetCoordinateImageBinary(int a_iNum) {
		return m_CardList[a_iNum].GetComponent<CCostumeNewCodeCard>().GetCoordinateImageBinary();
	}

	public string GetCoordinateImageBinaryToBase64(int a_iNum) {
		return m_CardList[a_iNum].GetComponent<CCostumeNewCodeCard>().GetCoordinateImageBinaryToBase64();
	}

	public int GetCardListNum() {
		return m_CardList.Count;
	}
}
