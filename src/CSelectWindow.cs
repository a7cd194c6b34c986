/*
 * Manages a choice window. Create takes the window and a choice prefab and finds the window's
 * ChoicesAnchor. AddChoices clones the prefab under that anchor, gives each clone its index and
 * text, and lets the anchor's UIGrid lay the clones out. Callers store and read the pressed and
 * final result indices through getters and setters, and Reset clears the pressed index and
 * destroys all choices. SetVisible plays the window animation and records the flags; if the window
 * was hidden with the force flag, Update reopens it on a new touch.
 */
using UnityEngine;
//=================================================
//@Brief:選択グループ管理クラス.
//=================================================
public class CSelectWindow : CScriptWindow
{
	//=================================================
	//@ メンバ変数.
	//=================================================
	private int m_SelectResultIndex;
	/// <summary>
	/// -1 means nothing has been pressed; Reset returns it to -1 but leaves the result index
	/// unchanged.
	/// </summary>
	private int m_PressIndex;
	/// <summary>
	/// Without a window, Create finds no anchor and SetVisible changes nothing.
	/// </summary>
	private GameObject m_Window = null;
	
	//生成するChoicesオブジェクト.
	private Transform m_ChoicesAnchorTrans;
	private GameObject m_ChoicesObj = null;

	bool m_bVisible;
	/// <summary>
	/// Set only through SetVisible; while the window is hidden and this is true, Update reopens it.
	/// </summary>
	bool m_bForce;

	//=================================================
	/**
	* @return		無し
	* @brief		コンストラクタ
	* @param		無し
	*/
	//=================================================
	public CSelectWindow()
	{
		Initialize();
	}

	//=================================================
	/**
	* @return		無し
	* @brief		初期化.
	* @param		無し
	*/
	//=================================================
	void Initialize()
	{
		m_SelectResultIndex = -1;
		m_PressIndex	= -1;
		m_Window = null;
	}

	//=================================================
	/**
	* @return		無し
	* @brief		詳細項目作成.
	* @param		無し
	*/
	//=================================================
	public void Create( GameObject a_window, GameObject a_choicesObj )
	{
		Create();

		m_Window		= a_window;
		m_ChoicesObj	= a_choicesObj;
		if( m_Window != null ){
			// The window must contain a descendant named ChoicesAnchor. With a null window the
			// anchor stays unset, and clones are later parented to nothing, which leaves them at
			// scene root.
			m_ChoicesAnchorTrans =	m_Window.FindDeep("ChoicesAnchor", true).transform;
		}
	}
	
	//=================================================
	/**
	* @param		a_fDeltaTime		更新間隔.
	* @return		無し
	* @brief		更新.
	*/
	//=================================================
	public void Update( float a_fDeltaTime )
	{
		if(!m_bVisible && m_bForce){
			CTouch touch = CSingleton<CTouch>.Instance;
			// Checks the first touch each call and reopens the window on a new touch.
			if( touch.GetTouchBegan(0) ){
				SetVisible(true);
			}
		}
	}

	//=================================================
	/**
	* @return		無し
	* @brief		選択肢を追加.
	* @param		a_string	選択肢文字列.
	*/
	//=================================================
	public void AddChoices( string a_string )
	{
		// Each call clones the prefab; a clone without CSelectWindowChoices is still placed but
		// gets no index or text.
		GameObject obj = Object.Instantiate(m_ChoicesObj) as GameObject;

		if(obj != null){
			CSelectWindowChoices set =  obj.GetComponent<CSelectWindowChoices>();
			if( set != null ){
				int iIndex = 0;
				if( m_ChoicesAnchorTrans != null ){
					// The index is the anchor's child count taken before this clone is parented,
					// so choices are numbered 0, 1, 2 in the order they are added.
					iIndex = m_ChoicesAnchorTrans.childCount;
				}
				set.EntryParam( this, iIndex, a_string );
			}
			// The clone is parented first, then its local transform is reset, so it sits at the
			// anchor origin before the grid repositions it.
			obj.transform.parent = m_ChoicesAnchorTrans;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale    = Vector3.one;
			obj.transform.localRotation = Quaternion.identity;
			
			UpdateChoicesPos();
			
			obj.SetActive(true);
			
		}
	}
	
	//=================================================
	/**
	* @return		無し
	* @brief		選択肢の座標更新.
	*/
	//=================================================
	void UpdateChoicesPos()
	{
		if( m_ChoicesAnchorTrans != null ){
			// The anchor must carry a UIGrid.
			m_ChoicesAnchorTrans.GetComponent<UIGrid>().Reposition();
		}
	}
	
	//=================================================
	/**
	* @param		無し
	* @return		無し
	* @brief		リセット.
	*/
	//=================================================
	public void Reset()
	{
		// 選択肢用のパラメータ初期化.
		m_PressIndex = -1;

		// 選択肢の削除.
		ResetChoices();
	
	}

	//=================================================
	/**
	* @param		無し
	* @return		無し
	* @brief		選択肢の削除.
	*/
	//=================================================
	private void ResetChoices()
	{
		if( m_ChoicesAnchorTrans != null ){
			// Children are walked from last to first and detached before Destroy. Destroy only
			// takes effect at the end of the frame, and detaching drops childCount at once, so an
			// AddChoices in the same frame numbers again from 0.
			for( int i = m_ChoicesAnchorTrans.childCount -1; i >= 0; --i  ){
				GameObject GO = m_ChoicesAnchorTrans.GetChild(i).gameObject;
				GO.transform.parent = null;
				Object.Destroy( GO );
			}
		}
	}

	//=================================================
	/**
	* @param		a_value		表示ボタン配列の番号.
	* @return		無し
	* @brief		選んだ結果のボタン番号を保存する.
	*/
	//=================================================
	public void SetResultIndex( int a_value )
	{
		m_SelectResultIndex = a_value;
	}

	//=================================================
	/**
	* @param		無し
	* @return		ボタン番号.
	* @brief		値を返す.
	*/
	//=================================================
	public int GetResultIndex( )
	{
		return m_SelectResultIndex;
	}

	//=================================================
	/**
	* @param		無し
	* @retun		押した選択肢の番号.
	* @brief		押した選択肢の番号を返す.
	*/
	//=================================================
	public int GetPressIndex()
	{
		return m_PressIndex;
	}

	//=================================================
	/**
	* @param		a_index インデックス.
	* @return		無し
	* @brief		押した選択肢の番号を保存する.
	*/
	//=================================================
	public void SetPressIndex( int a_index )
	{
		m_PressIndex = a_index;
	}
	
	//=================================================
	/**
	* @param		a_bFlag		ウィンドウ表示フラグ.
	* @return		無し
	* @brief		ウィンドウ表示アニメーションを開始する.
	*/
	//=================================================
	public void SetVisible( bool a_bFlag , bool a_bForce = false )
	{

		// With no window, nothing changes, including m_bVisible and m_bForce.
		if( m_Window != null ){
			m_Window.GetComponent<CWindowBase>().PlayAnimation(a_bFlag);
			m_bVisible = a_bFlag;
			m_bForce = a_bForce;
		}

	}
	
	//=================================================
	/**
	* @param		無し
	* @return		表示されているかのフラグ.
	* @brief		ウィンドウ表示フラグを返す.
	*/
	//=================================================
	public bool GetVisible()
	{
		return m_bVisible;
	}

}
