using UnityEngine;

/// <summary>
/// A singleton view. SetViewData clones the Item child ten times under the UIGrid child and then
/// repositions the grid.
/// </summary>
public class CStoryListView : CMonoSingleton<CStoryListView> {
 	
	//**************************************************
	//!< @brief 初期化メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Start () {
	}
	
	//**************************************************
	//!< @brief 更新メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Update () {
	}

	//**************************************************
	//!< @brief 色々表示
	//**************************************************
	public void SetViewData(int a_iCharacterID, ushort a_iClassID, ushort a_iStoryType)
	{
		GameObject MyMenuView = gameObject;

		GameObject goButton = MyMenuView.FindDeep("Item", false);
		GameObject ObjButton = MyMenuView.FindDeep("UIGrid", false);
		UIGrid grid = ObjButton.GetComponent<UIGrid>();
		
		// 10個複製
		int iOverLoad = 10;
		// Earlier clones are never removed, so each call adds ten more items to the grid.
		for (int i = 0; i < iOverLoad; i++)
		{
			GameObject obj = GameObject.Instantiate(goButton) as GameObject;
			obj.transform.parent = grid.gameObject.transform;
			// Scale is set back to 1 after reparenting.
			obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		grid.Reposition();		

	}
}
