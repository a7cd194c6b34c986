/*
 * Runs a modal message window with OK or Yes/No buttons. Create sets the text, shows the buttons
 * for the popup type, rewinds any scroll views and clears the stored button result.
 * PlayViewAnimation plays the in or out state, records visibility and sets the shared back-button
 * lock. Button clicks store a result chosen by the clicked object's name, which callers poll
 * through GetPushButton and clear with RestPushButton. IsPlayingAnimation tells when the in or out
 * state has finished.
 */
using UnityEngine;

public class CPopup : MonoBehaviour
{
//-------------------------------------------------------
//! @定義
//-------------------------------------------------------
	public enum ePOPUP_TYPE
	{
		ePOPUP_TYPE_NONE = 0,
		ePOPUP_TYPE_OK,
		ePOPUP_TYPE_YESNO
	}

//-------------------------------------------------------
//! @変数
//-------------------------------------------------------
	public GameObject m_PopupParent;
	public GameObject m_ButtonPanel;

	public GameObject m_OKButton;
	public GameObject m_YesButton;
	public GameObject m_NoButton;

	public UILabel    m_DispText;
	public UISprite   m_WindowSprite;
	
	/// <summary>
	/// Set only by Awake and PlayViewAnimation, so it follows the last requested direction and
	/// turns true as the in animation starts, not when it ends.
	/// </summary>
	[HideInInspector]
	public bool m_bVisible{ get; private set; }	
	private	Animator m_Anim;

	public enum ePOPUP_BUTTON_RET{
		BUTTON_RET_NONE = 0,
		BUTTON_RET_OK,
		BUTTON_RET_NO,
		/// <summary>
		/// INIT is an alias with the same value 0 as BUTTON_RET_NONE, so the two compare equal.
		/// </summary>
		INIT = BUTTON_RET_NONE
	};
	/// <summary>
	/// Holds the last button pressed since Awake, Create or RestPushButton reset it; a Yes press is
	/// stored as BUTTON_RET_OK.
	/// </summary>
	protected ePOPUP_BUTTON_RET m_eButtonRet;

	/// <summary>
	/// SetCenter stores this flag, and Create sets it to false at its end, so a value set by
	/// SetCenter lasts only until the next Create.
	/// </summary>
	private bool m_bCenter = false;
//-------------------------------------------------------
//! @初期化
//-------------------------------------------------------
	void Awake ()
	{
		m_bVisible = false;
		// May be null; PlayViewAnimation then returns without playing anything or changing
		// visibility.
		m_Anim = this.GetComponent<Animator>();
		m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_NONE;
		m_PopupParent.SetActive(false);
	}

//-------------------------------------------------------
//! @更新
//-------------------------------------------------------
	void Update ()
	{
	}
	
//-------------------------------------------------------
//! @生成
//-------------------------------------------------------
	public void Create( string a_str, ePOPUP_TYPE a_eType )
	{	
		// スクロールがなければ、センタリングする.
		if(this.gameObject.GetComponentsInChildren<UIScrollView>(true).Length <= 0)
		{
			// Reached only when no UIScrollView exists under this object, inactive ones included;
			// with any scroll view the label's pivot is left as it was.
			m_bCenter = true;

			if(m_bCenter == true)
			{
				// センタリング.
				m_DispText.pivot = UIWidget.Pivot.Center;
			}
			else
			{
				// 左上基準.
				m_DispText.pivot = UIWidget.Pivot.Left;
			}
		}

		// 文言設定
		m_DispText.text = a_str;

		// ボタン.
		UpdateButtonVisible(a_eType);

		// UIScrollViewがあれば、スクロールの状況更新.
		foreach(UIScrollView scrollView in this.gameObject.GetComponentsInChildren<UIScrollView>(true))
		{
			// Runs after the new text is assigned, dragging each scroll view back to its start so
			// a long message is shown from its beginning.
			scrollView.SetDragAmount(0f, 0f, false);
			scrollView.ResetPosition();
		}

		// センタリングするかどうかを更新.
		m_bCenter = false;
		
		// 押されたボタン情報リセット.
		m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_NONE;
	}
	
//-------------------------------------------------------
//! @ボタン更新
//-------------------------------------------------------
	protected virtual void UpdateButtonVisible(ePOPUP_TYPE a_eType)
	{
		// ePOPUP_TYPE_NONE hides all three buttons, OK shows only the OK button, and YESNO shows
		// Yes and No; any other value leaves them as they were.
		switch(a_eType)
		{
		case ePOPUP_TYPE.ePOPUP_TYPE_NONE:
			m_OKButton.SetActive(false);
			m_YesButton.gameObject.SetActive(false);
			m_NoButton.gameObject.SetActive(false);
			break;
		case ePOPUP_TYPE.ePOPUP_TYPE_OK:
			m_OKButton.gameObject.SetActive(true);
			m_YesButton.gameObject.SetActive(false);
			m_NoButton.gameObject.SetActive(false);
			break;
		case ePOPUP_TYPE.ePOPUP_TYPE_YESNO:
			m_OKButton.gameObject.SetActive(false);
			m_YesButton.gameObject.SetActive(true);
			m_NoButton.gameObject.SetActive(true);
			break;
		}
	}
	
//-------------------------------------------------------
//! 当たり判定をテキストのローカルサイズに合わせる
//-------------------------------------------------------
	public void ColliderFit()
	{
		// テキストのウィジェットと当たり判定を取得
		UIWidget widget = m_DispText.GetComponent<UIWidget>();
		
		// 文言の領域に合わせて当たり判定のサイズも変える
		if(widget != null && widget.hasBoxCollider)
		{
			// Only a widget with a box collider is resized; otherwise the call does nothing.
			widget.ResizeCollider() ;
		}
	}
	
//-------------------------------------------------------
//! @ウィンドウのリサイズ
//-------------------------------------------------------
	void WindowResize()
	{
    	// テキストや背景などのウィジェット取得.
    	UIWidget window = m_WindowSprite.GetComponent<UIWidget>();

		// Example: a window of 400 by 200 and text of 500 by 100 give width 900 (text plus window)
		// and height 200 (window kept), so the window and its dot grow by 500 and 0.
		int textWidth   = (int)m_DispText.localSize.x;
		int textHeight  = (int)m_DispText.localSize.y;
		
		// テキストサイズが背景より小さければ補正.
    	if(textWidth < window.width)
    	{
			textWidth = window.width;
		} 
		// テキストサイズが背景より大きければ、文字数に併せて背景も大きくする
    	else
    	{
    		textWidth += window.width;
    	}
    	if(textHeight < window.height)
    	{
    		textHeight = window.height;
    	}
    	else
    	{
    		textHeight += window.height;
    	}
		
		// 背景の大きさを取得し、拡張するスケールを計算.
		int buckScaleWidth  = textWidth - window.width;
		int buckScaleHeight = textHeight - window.height;
		
		// 背景をのばす.
		window.width  = textWidth;
		window.height = textHeight;

		// 背景ドットのリサイズ.
		UIWidget dot = window.gameObject.FindDeep("Popup_Window_Dot", true).GetComponent<UIWidget>();
		dot.width  += buckScaleWidth;
		dot.height += buckScaleHeight;

		// ウィンドウのリサイズを行ったらボタンパネルを左下に持っていく.
		m_ButtonPanel.GetComponent<UIAnchor>().enabled = true;
	}

//-------------------------------------------------------
//! イン・アウトアニメーション
//-------------------------------------------------------
	public void PlayViewAnimation( bool a_bIn )
	{
		// アニメーションが設定されていなかったら処理しない.
		if(m_Anim == null)
			return;
		
		// インが指示された時.
		if( a_bIn )
		{
			// BackButtonStop is a shared flag that CPopupSort also writes, so whichever popup
			// changes it last decides whether the back button is blocked.
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;

			// 画面に出現.
			m_Anim.Play("PopupWinIn");

			// 今出ている状態へ.
			m_bVisible = true;
		}
		else
		{
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
			
			// 画面から消えます.
			m_Anim.Play("PopupWinOut");

			// 今消えている状態へ.
			m_bVisible = false;
		}
	}
	
//-------------------------------------------------------
//! アニメーション中かどうか
//-------------------------------------------------------
	public bool IsPlayingAnimation()
	{
		// Returns true once the base layer's current state has played through at least once
		// (normalizedTime 1 or more), and false while it is still playing.
		bool bTmp = false;
		
		// アニメーションが終了していれば、trueを返す.
		if( m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f )
		{
			// アニメーションをしていない.
			bTmp = true;
		}
		
		return bTmp;
	}
	
//-------------------------------------------------------
//! ボタンが押されたときの処理.
//-------------------------------------------------------
	public virtual void ButtonClick( GameObject a_ButtonObj )
	{
		// The clicked object's name picks the result; any other name leaves the stored result
		// unchanged.
		switch(a_ButtonObj.name)
		{
		case "OKButton":
			m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_OK;
			break;
		case "YesButton":
			m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_OK;
			break;
		case "NoButton":
			m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_NO;
			break;
		}
	}
	
//-------------------------------------------------------
//! @ボタンが押されたかどうか
//-------------------------------------------------------
	public ePOPUP_BUTTON_RET GetPushButton()
	{
		return m_eButtonRet;
	}

//-------------------------------------------------------
//! @ボタンリセット
//-------------------------------------------------------
	public void RestPushButton()
	{
		m_eButtonRet = ePOPUP_BUTTON_RET.BUTTON_RET_NONE;
	}
	
//-------------------------------------------------------
//! OKボタンの色.
//-------------------------------------------------------
	public void SetNetworkErrorButton( bool a_bFlag )
	{
		// フラグがたってれば
		if( a_bFlag == true )
		{
			// Both the displayed sprite and the button's normal sprite are swapped, so the button
			// keeps the chosen image when it returns to its normal state.
			m_OKButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnT_01";
			m_YesButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnR_01";
			m_NoButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnT_01";
		
			m_OKButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnT_01";
			m_YesButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnR_01";
			m_NoButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnT_01";
		}
		else
		{
			m_OKButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnC_01";
			m_YesButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnY_01";
			m_NoButton.GetComponent<UISprite>().spriteName = "tex_23btn_popbtnN_01";

			m_OKButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnC_01";
			m_YesButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnY_01";
			m_NoButton.GetComponent<UIButton>().normalSprite = "tex_23btn_popbtnN_01";
		}
	}

//-------------------------------------------------------
//! センタリングする
//-------------------------------------------------------
	public void SetCenter(bool a_bFlag)
	{
		m_bCenter = a_bFlag;
	}
}
