/*
 * Handles the pause dialog and the count-down that resumes play. SetPause disables the pause
 * button's collider, opens a yes/no popup and marks the game paused; Update must then be called
 * each frame to poll the popup. OK starts a fade once and sets IsEnd. NO closes the popup and
 * plays the count-down. When that count-down has played through, the callback is invoked, the
 * button is re-enabled and the pause flag is cleared.
 */
using UnityEngine;

public class CMusicPause : CMusicPartsBase
{
	// ----------------------------------------------
	// ローカル変数

	/// <summary>
	/// ポーズ状態かどうか
	/// </summary>
	private bool m_bPause;

	/// <summary>
	/// ポップアップチェックして終了する
	/// </summary>
	public bool IsEnd { get { return m_bIsEnd; } }
	private bool m_bIsEnd;


	/// <summary>
	/// ボタンを押した後の判定
	/// </summary>
	private bool m_bPopupCheck;

	/// <summary>
	/// ポーズのポップアップ
	/// </summary>
	private CPopup m_Popup;

	/// <summary>
	/// ボタンコリジョン
	/// </summary>
	private BoxCollider2D m_BoxCollider;

	/// <summary>
	/// カウントフラグ
	/// </summary>
	public bool IsCountDown { get { return m_bCountDown; } }
	private bool m_bCountDown;
	private GameObject m_CountDown;
	private Animator m_CountDownAnim;

	/// <summary>
	/// Invoked when the resume count-down finishes; it must be assigned before then, because it is
	/// called without a null check.
	/// </summary>
	public PauseOffCallBack callback;


	public bool IsPause { get { return m_bPause; } }

	public delegate void PauseOffCallBack();


	public CMusicPause()
	{
	}

	public override void Update()
	{
		if( m_bPopupCheck )
		{
			CPopup.ePOPUP_BUTTON_RET ret = m_Popup.GetPushButton();
			if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				// m_bPopupCheck stays true after OK, so this flag stops the fade and close from
				// repeating on every later frame that reports OK.
				if( m_bIsEnd == false )
				{
					m_bIsEnd	= true;
					CMonoSingleton<CFadeManager>.Instance.FadeIn( 1.0f , 0 );
					m_Popup.PlayViewAnimation( false );
					ButtonActive( false );
				}
			}
			else if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
			{
				m_Popup.PlayViewAnimation( false );
				m_CountDown.SetActive( true );
				m_CountDownAnim.Play( "CountDown" );
				// Stops popup polling, so only the count-down branch below runs until play
				// resumes.
				m_bPopupCheck	= false;
				m_bCountDown	= true;
				ButtonActive( false );
			}
		}

		// カウントダウン状態
		if( m_bCountDown )
		{
			AnimatorStateInfo stateInfo = m_CountDownAnim.GetCurrentAnimatorStateInfo(0);

			if( stateInfo.normalizedTime > 1.0f )
			{
				callback();
				m_CountDown.SetActive( false );
				m_bCountDown	= false;
				ButtonActive( true );
				m_bPause		= false;
			}
		}
	}


	public void SetPause()
	{
		ButtonActive( false );
		m_Popup.Create( "応援をやめて帰りますか？\n※消費した体力、コイン、\nアイテムは戻りません。" , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
		m_Popup.PlayViewAnimation( true );
		m_bPopupCheck	= true;
		m_bPause		= true;
	}


	public void Setup( GameObject a_RootObj )
	{
		ng							= a_RootObj;

		try
		{
            m_Popup = GameObjectExtensions.FindDeep(a_RootObj, "Popup", true).GetComponentInChildren<CPopup>();
			m_BoxCollider			= a_RootObj.GetComponentInChildren<BoxCollider2D>();
            m_CountDown = GameObjectExtensions.FindDeep(a_RootObj, "CountDown", true);
			// GetComponentInChildren skips inactive objects, so an inactive count-down is switched
			// on just long enough to find its Animator and then switched back off.
			if( m_CountDown.activeSelf == false )
			{
				m_CountDown.SetActive( true );
				m_CountDownAnim			= m_CountDown.GetComponentInChildren<Animator>();
				m_CountDown.SetActive( false );
			}
			else
			{
				m_CountDownAnim			= m_CountDown.GetComponentInChildren<Animator>();
			}
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Not Hit Pause UI!" + e );
		}

	}


	public override void Release()
	{
	}


	/// <summary>
	/// ポーズボタンのアクティブ設定
	/// </summary>
	private void ButtonActive( bool a_bActive )
	{
		// The collider may be missing if Setup failed or the root has none; the null check keeps
		// the button toggle from throwing.
		if( m_BoxCollider != null )
		{
			m_BoxCollider.enabled = a_bActive;
		}
	}


	/// <summary>
	/// カウントダウンをストップさせるかどうか
	/// ストップさせるときは、true
	/// 再生させるときは、false
	/// </summary>
	/// <param name="a_IsAnim"></param>
	public void SetCuntDownAnim( bool a_IsAnim )
	{
		if( a_IsAnim )
		{
			// Restarts the count-down from time 0 on layer 0 at normal speed; passing false
			// freezes it where it is.
			m_CountDownAnim.Play( "CountDown" , 0 , 0.0f );
			m_CountDownAnim.speed = 1.0f;
		}
		else
		{
			m_CountDownAnim.speed = 0;
		}
	}
}
