/*
 * Manages a sort popup made of several labelled drop-down lists. Entry stores initial parameters
 * per slot and rebuilds the lists through SetupList, which sets each label, visibility, item list
 * and default choice. In and Out play the animator states, use m_bIn so repeated calls do nothing,
 * and set the shared back-button lock; Out also closes the lists. The OK button runs the stored
 * EventDelegates with this component as the first parameter and closes the popup when
 * m_IsAutoClose is set. The getters read each list's current choice as text or as an index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPopupSort : MonoBehaviour
{
	//-------------------------------------------------------
	//! @定義
	//-------------------------------------------------------
	
	// ポップアップに与えるパラメーター.
	[System.Serializable]
	public class PopupInitParam
	{
		public PopupInitParam(string a_categoryName, string[] a_categoryListName, int a_default, bool a_bActive)
		{
			m_CategoryName		= a_categoryName;
			m_CategoryListName	= a_categoryListName;
			m_DefaultIndex		= a_default;

            m_Active			= a_bActive;
		}
		
		public string	m_CategoryName;		// 項目の名前.
		public string[]	m_CategoryListName;	// 項目リストの名前群.
		/// <summary>
		/// SetupList uses index 0 instead when this is at or past the end of the name list.
		/// </summary>
		public int		m_DefaultIndex;		// 初期位置.

        /// <summary>
        /// False hides both the label and the list, though SetupList still fills them.
        /// </summary>
        public bool     m_Active;           // 項目の表示/非表示
    }
	
	// ポップアップのメンバー.
	[System.Serializable]
	public class PopupParam
	{
		public GameObject			m_CategoryText;		// どの項目か.
		public GameObject			m_CategoryList;		// 項目リストの箱
		public UIScrollablePopupList	m_UIPopupList;		// UIScrollablePopupList
		public PopupInitParam		m_InitParam;
	}
	
	//-------------------------------------------------------
	//! @変数
	//-------------------------------------------------------
	public PopupParam[]	m_PopupList;	// ポップアップの配列
	
	public bool m_IsAutoClose = false;	// OK押されたら、ポップアップを閉じるかどうか.
	
	/// <summary>
	/// True between In and Out; each of those calls returns at once when the state already matches.
	/// </summary>
	private bool m_bIn;				// ポップアップが出てるかどうか.
	public 	Animator m_Animator;	// ポップアップのアニメーションコンポーネント保持.
	
	/// <summary>
	/// The Entry overload replaces this list whole when given one; OnOkButtonClick patches the
	/// first parameter of the first delegate only.
	/// </summary>
	public List<EventDelegate> m_OnClickOkButton = new List<EventDelegate>();	// OKを押した時呼びたい関数.
	
	//-------------------------------------------------------
	//! @ポップアップの数を取得
	//-------------------------------------------------------
	public int GetPopupSortNum()
	{
		return m_PopupList.Length;
	}
	
	//-------------------------------------------------------
	//! @初期化
	//-------------------------------------------------------
	public void Entry( PopupInitParam[] a_Param )
	{
		for(int i = 0; i < m_PopupList.Length; i++)
		{
			// Slots past the end of a_Param keep their previous parameters and extra entries are
			// ignored; with 3 slots and 2 params, slot 2 is unchanged.
			if(a_Param != null && i < a_Param.Length)
			{
				m_PopupList[i].m_InitParam = a_Param[i];
			}
		}
		
		// 更新.
		SetupList();
	}
	
	//-------------------------------------------------------
	//! @初期化  OK押したときの処理を設定する
	//-------------------------------------------------------
	public void Entry( PopupInitParam[] a_Param, List<EventDelegate> a_onClickOkButtonDelegate  )
	{
		Entry(a_Param);

		// 渡された未設定EventDelegateを格納し、
		if(a_onClickOkButtonDelegate != null)
		{
			// Replaces rather than appends; a null list keeps the delegates already set.
			m_OnClickOkButton = a_onClickOkButtonDelegate;
		}
	}
	
	//-------------------------------------------------------
	//! @更新
	//-------------------------------------------------------
	public void Apply()
	{
		// 設定リストのセットアップ.
		SetupList();
	}
	
	//-------------------------------------------------------
	//! @リストの設定
	//-------------------------------------------------------
	void SetupList()
	{
		// ポップアップ数分.
		for(int i = 0; i < m_PopupList.Length; i++)
		{
			// 項目の表示 / 非表示.
            m_PopupList[i].m_CategoryText.SetActive(m_PopupList[i].m_InitParam.m_Active);
            m_PopupList[i].m_CategoryList.SetActive(m_PopupList[i].m_InitParam.m_Active);
			
			// 項目のラベル名セット.
			UILabel label = m_PopupList[i].m_CategoryText.GetComponent<UILabel>();
			label.text = m_PopupList[i].m_InitParam.m_CategoryName;

			// With no names the existing items and selection stay; only the label text and
			// visibility change.
			if(m_PopupList[i].m_InitParam.m_CategoryListName != null && m_PopupList[i].m_InitParam.m_CategoryListName.Length > 0)
			{
				// Cleared first so a rebuild replaces the items instead of appending to them.
				m_PopupList[i].m_UIPopupList.Clear();
				
				// リストを作成.
				for(int j = 0; j < m_PopupList[i].m_InitParam.m_CategoryListName.Length; j++)
				{
					m_PopupList[i].m_UIPopupList.AddItem(m_PopupList[i].m_InitParam.m_CategoryListName[j]);
				}

				// Example: names A, B, C with default 5 select A; default 2 selects C.
				int nSetDefault = 0;
				if(m_PopupList[i].m_InitParam.m_DefaultIndex < m_PopupList[i].m_InitParam.m_CategoryListName.Length)
				{
					nSetDefault = m_PopupList[i].m_InitParam.m_DefaultIndex;
				}
				
				m_PopupList[i].m_UIPopupList.value = m_PopupList[i].m_InitParam.m_CategoryListName[nSetDefault];
			}
		}
	}
		
	//-------------------------------------------------------
	//! @イン
	//-------------------------------------------------------
	public void In(bool a_bRecreate = false)
	{
		// すでにポップアップが出ていれば処理なし.
		if(m_bIn) return;
		
		// 更新フラグがたっていたら、リスト初期化.
		if(a_bRecreate)
		{
			// For lists that have names, rebuilding resets each one to its default choice and
			// discards the current selection.
			SetupList();
		}
		
		// イン・アニメーションの再生.
		m_Animator.Play("PopupSortIn");
		
		// ポップアップが出ているので、true.
		m_bIn = true;
		
		// バックキー禁止.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
	}
	
	//-------------------------------------------------------
	//! @アウト
	//-------------------------------------------------------
	public void Out()
	{
		// ポップアップが出てなければ、処理なし.
		if(!m_bIn) return;
		
		// 展開しているポップアップリストを閉じる.
		AllPopupListClose();
		
		// アウト・アニメーションの再生.
		m_Animator.Play("PopupSortOut");
		
		// ポップアップは出てません.
		m_bIn = false;
		
		// バックキー：解禁.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
	}
	
	//-------------------------------------------------------
	//! @アニメーション再生中ですよ.
	//-------------------------------------------------------
	public bool IsPlayingAnimation()
	{
		// Same test as in CPopup: true once the current base-layer state reaches normalizedTime 1.
		bool bTmp = false;
		
		// アニメーションが終了していれば、trueを返す.
		if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f )
		{
			// アニメーションをしていない.
			bTmp = true;
		}
		
		return bTmp;
	}
	
	//-------------------------------------------------------
	//! @該当リストの設定名を取得する.
	//-------------------------------------------------------
	public string GetPopupSortListName(int a_index)
	{
		// An index outside 0 to count minus 1 returns the empty string.
		string strTmp = string.Empty;
		
		if( a_index < m_PopupList.Length && a_index >= 0 )
		{
			// 指定項目の選択リストを取得する.
			strTmp = m_PopupList[a_index].m_UIPopupList.value;
		}
		
		return strTmp;
	}
	
	//-------------------------------------------------------
	//! @該当リストの設定名を取得する.
	//-------------------------------------------------------
	public int GetPopupSortListIndex(int a_index)
	{
		// Returns -1 for an index out of range or for a value not among the items; with duplicate
		// item texts the first match wins, so items A, B, A with value A give 0.
		int nRetIndex = -1;
		
		if( a_index < m_PopupList.Length && a_index >= 0 )
		{
			for( int i=0; i<m_PopupList[a_index].m_UIPopupList.items.Count; i++ )
			{
				if( m_PopupList[a_index].m_UIPopupList.items[i].Equals(m_PopupList[a_index].m_UIPopupList.value) )
				{
					nRetIndex = i;
					break;
				}
			}
		}
		
		return nRetIndex;
	}
	
	
	//-------------------------------------------------------
	//! 視界外をクリックした時の処理
	//-------------------------------------------------------
	public void OnCollisionClick()
	{
		// A click outside the lists closes all of them through AllPopupListClose.
		AllPopupListClose();
	}

	//-------------------------------------------------------
	//! OKボタンを押した時の処理
	//-------------------------------------------------------
	public void OnOkButtonClick()
	{
		// エベンとハンドラー、未設定ならはじく.
		if( m_OnClickOkButton.Count > 0 )
		{
			if(m_OnClickOkButton[0].parameters != null)
			{
				// The first parameter of the first delegate receives this component, so the
				// callback can read the selections through it.
				EventDelegate.Parameter parameter = m_OnClickOkButton[0].parameters[0];
				parameter.obj = this;
			}
			
			// All delegates in the list run, not only the patched one.
			EventDelegate.Execute(m_OnClickOkButton);
		}

		// ポップアップを閉じるフラグが設定されていれば、ポップアップクローズ.
    	if(m_IsAutoClose)
    	{
    		// ポップアップ.
			Out();
    	}
 	}
	
	//-------------------------------------------------------
	//! リスト（のcollider上）をクリックした時の処理
	//-------------------------------------------------------
	public void OnListClick()
	{
		// リストの中を一周して、開いてるリストを閉じる.
		for(int i = 0; i < m_PopupList.Length; i++)
		{
			// クリックされたリスト以外は閉じる.
			if(UICamera.hoveredObject.Equals(m_PopupList[i].m_UIPopupList.gameObject)) continue;
			
			// リストを閉める.
			m_PopupList[i].m_UIPopupList.Close();
		}
	}
	
	//-------------------------------------------------------
	//! 展開リストがすべて閉じる.
	//-------------------------------------------------------
	void AllPopupListClose()
	{
		// リスト分開いてるリストがないかを確認.
		for(int i = 0; i < m_PopupList.Length; i++)
		{
			// リストを閉める.
			m_PopupList[i].m_UIPopupList.Close();
		}
	}
	
	//-------------------------------------------------------
	//! 展開リストをセレクトしたときの処理
    //-------------------------------------------------------
    public void OnListSelect()
    {
        // Plays the selection sound effect each time this handler runs.
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0);
    }
}
