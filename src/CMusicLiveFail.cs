/*
 * Plays the live-failure presentation and its continue dialog as a state machine polled through
 * FailUpdate. PlayFail resets both the state and the popup step; FailUpdate then shows the root,
 * sets the animator's "Fail" flag and waits for the layer-0 state to finish. The popup states form
 * a loop: ePOPUP_SETTING calls PopupSetup, which builds the yes/no popup for the current step and
 * restarts at ePOPUP_IN. Each answer in ePOPUP_WAIT moves the step through PopupYes or PopupNo
 * before the popup animates out and the loop repeats. Steps that end the loop switch to the
 * count-down or to eEND, where FailUpdate returns true.
 */
using UnityEngine;


public class CMusicLiveFail : CMusicPartsBase
{
	// ----------------------------------------------
	// ローカル変数

	enum eSTATE
	{
		eWAIT,					// 待ち
		eANIM_IN_PLAY,			// アニメIN
		eANIM_IN_WAIT,			// アニメ待ち
		ePOPUP_IN,				// ポップアップをアウトロの位置へ移動
		ePOPUP_IN_WAIT,
		ePOPUP_WAIT,
		ePOPUP_OUT,				// ポップアップをアウトロの位置へ移動
		ePOPUP_OUT_WAIT,
		ePOPUP_SETTING,			// アウトロのポップアップセット
		eCRYSTAL_BUY,			// スタークリスタル購入
		eCOUNT_DOWN_PLAY,		// カウントダウン
		eCOUNT_DOWN_WAIT,
		eEND,
	};

	/// <summary>
	/// Position in the continue dialog, held in m_popupStep. PopupYes and PopupNo move between
	/// steps, and PopupSetup turns each step into a popup or a state change.
	/// </summary>
	enum ePOPUP_STEP
	{
		eCONTINUE_PRESENTATION,
		eFAIL_CHECK,
		eCONTINUE_CHECK,
		eCRYSTAL_BUY_CHECK,
		eCRYSTAL_BUY,
		eCONTINUE_COUNT_DOWN,
		ePOPUP_END,
	};


	/// <summary>
	/// ポップアップメッセージリスト
	/// </summary>
	private string[] m_PopupMsgList = new string[]
	{
		"応援失敗\nVゲージがMAXになりませんでした。\nVゲージの状態が今のままでの再挑戦が可能です。\n※再挑戦にはスタークリスタル80個が必要です。",
		"応援失敗\nあきらめるとステージ報酬を獲得することができません\nよろしいですか？",
		"コンティニュー\nVゲージは今のままスタークリスタルを80個使って再挑戦します。\nよろしいですか？",
		"応援失敗\nコンティニューするためのスタークリスタルが足りません。スタークリスタルを購入しますか？",
	};


	private int m_popupStep;


	/// <summary>
	/// ライブ失敗処理のステート
	/// </summary>
	private int m_State;


	/// <summary>
	/// アニメーション
	/// </summary>
	private Animator m_Animator;




	// コンティニューで使うスタークリスタルの使用数
	private static int sCONTINUE_USE_CRYSTAL_NUM = 1;




	/// <summary>
	/// ポップアップ用
	/// </summary>
	private CPopup m_Popup;


	/// <summary>
	/// カウントダウン用
	/// </summary>
	private GameObject m_CountDown;
	private Animator m_CountDownAnim;




	/// <summary>
	/// 失敗したか
	/// </summary>
	private bool m_IsFail;





	public CMusicLiveFail()
	{
	}


	public void Setup( GameObject a_RootObj )
	{
		ng					= a_RootObj;
		m_Animator			= ng.GetComponent<Animator>();
		
		CPopup[] popupTemp	= ng.GetComponentsInChildren<CPopup>(true);
		// Passing true also finds a popup on an inactive child. The first one found is used, and
		// an empty result throws here.
		m_Popup				= popupTemp[0];

		// カウントダウン
		m_CountDown			= GameObjectExtensions.FindDeep( a_RootObj , "CountDown" , true );
		m_CountDownAnim		= m_CountDown.GetComponent<Animator>();
	}



	public bool IsFail()
	{
		return true;	// 現状に合わせて常にFailに変更
	}


	public bool FailUpdate()
	{
		bool result = false;

		// Each case moves at most one state per call. Several cases advance with ++m_State, so the
		// eSTATE members must stay in this order.
		switch( m_State )
		{

		case (int)eSTATE.eWAIT:
		break;

		// -------------------------------------
		// アウトロ
		case (int)eSTATE.eANIM_IN_PLAY:
			SetActive( true );
			m_Animator.SetBool( "Fail" , true );
			m_State = (int)eSTATE.eANIM_IN_WAIT;
		break;


		// -------------------------------------
		// アウトロアニメーション待ち
		case (int)eSTATE.eANIM_IN_WAIT:

			if( IsAnimEnd() )
			{
				m_State = (int)eSTATE.eEND;
			}
		break;


		// -------------------------------------
		// ポップアップ処理
		//--------------------------------------

		// ポップアップインアニメ
		case (int)eSTATE.ePOPUP_IN:
			m_Popup.PlayViewAnimation( true );
			++m_State;
			break;


		// ポップアップインアニメ待ち
		case (int)eSTATE.ePOPUP_IN_WAIT:
			if( m_Popup.IsPlayingAnimation() )
			{
				++m_State;
			}
			break;


		// ポップアップ待ち
		case (int)eSTATE.ePOPUP_WAIT:
			// The pushed button is read once per call; any other result keeps the state in
			// ePOPUP_WAIT until a button is reported.
			bool parseEnd = false;
			var ret = m_Popup.GetPushButton();
			if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				PopupYes();
				parseEnd = true;
			}
			else if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
			{
				PopupNo();
				parseEnd = true;
			}

			if( parseEnd )
			{
				m_State = (int)eSTATE.ePOPUP_OUT;
			}
			break;


		// ポップアップアウトアニメ
		case (int)eSTATE.ePOPUP_OUT:
			m_Popup.PlayViewAnimation( false );
			++m_State;
			break;


		// ポップアップアウトアニメ待ち
		case (int)eSTATE.ePOPUP_OUT_WAIT:
			if( m_Popup.IsPlayingAnimation() )
			{
				++m_State;
			}
			break;


		// ポップアップセット
		case (int)eSTATE.ePOPUP_SETTING:
			PopupSetup();
			break;


		// クリスタル購入中
		case (int)eSTATE.eCRYSTAL_BUY:
			break;


		// カウントダウン準備
		case (int)eSTATE.eCOUNT_DOWN_PLAY:
			m_CountDown.SetActive( true );
			m_CountDownAnim.Play( "CountDown" );
			++m_State;
			break;


		// カウントダウン待機
		case (int)eSTATE.eCOUNT_DOWN_WAIT:
			AnimatorStateInfo stateInfo = m_CountDownAnim.GetCurrentAnimatorStateInfo(0);

			// Once the count-down state has played through, both the count-down object and the
			// root are hidden and true is returned at once, without waiting for the eEND case.
			if( stateInfo.normalizedTime >= 1.0f )
			{
				// カウントダウン終了
				m_CountDown.SetActive( false );
				SetActive( false );
				m_State = (int)eSTATE.eEND;
				result = true;
			}
			break;


		// 終了待ち
		case (int)eSTATE.eEND:
			// eEND keeps returning true on every later call until PlayFail starts again.
			SetActive( false );
			result = true;
		break;
		}


		return result;
	}




	/// <summary>
	/// アウトロアニメ開始
	/// </summary>
	public void PlayFail()
	{
		m_State = (int)eSTATE.eANIM_IN_PLAY;
		m_popupStep = (int)ePOPUP_STEP.eCONTINUE_PRESENTATION;
		m_IsFail = false;
	}




	/// <summary>
	/// アニメーション終了しているかの取得
	/// </summary>
	bool IsAnimEnd()
	{
		if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f )
		{
			return true;
		}
		return false;
	}


	private void PopupYes()
	{
		switch( m_popupStep )
		{
		case (int)ePOPUP_STEP.eCONTINUE_PRESENTATION:
			// Compares the player's total star stones with the continue cost. With 5 stones and a
			// cost of 1 the step moves to the continue confirmation; with 0 stones it moves to the
			// purchase prompt.
			int cryNum = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
			int useNum = sCONTINUE_USE_CRYSTAL_NUM;
			if( cryNum >= useNum )
			{
				m_popupStep = (int)ePOPUP_STEP.eCONTINUE_CHECK;
			}
			else
			{
				m_popupStep = (int)ePOPUP_STEP.eCRYSTAL_BUY_CHECK;
			}
		break;

		case (int)ePOPUP_STEP.eFAIL_CHECK:
			m_popupStep = (int)ePOPUP_STEP.ePOPUP_END;
			// Giving up ends the dialog; PopupSetup turns ePOPUP_END into eEND.
			m_IsFail = true;
		break;

		case (int)ePOPUP_STEP.eCONTINUE_CHECK:
			m_popupStep = (int)ePOPUP_STEP.eCONTINUE_COUNT_DOWN;
			m_IsFail = false;
		break;

		case (int)ePOPUP_STEP.eCRYSTAL_BUY_CHECK:
			m_popupStep = (int)ePOPUP_STEP.eCRYSTAL_BUY;
		break;
		}
	}


	private void PopupNo()
	{
		// Declining moves back to an earlier question. From the first offer it goes to the give-up
		// confirmation, and from that confirmation back to the offer. From the continue
		// confirmation it returns to the offer, and from the purchase prompt to the give-up
		// confirmation.
		switch( m_popupStep )
		{
		case (int)ePOPUP_STEP.eCONTINUE_PRESENTATION:
			m_popupStep = (int)ePOPUP_STEP.eFAIL_CHECK;
		break;

		case (int)ePOPUP_STEP.eFAIL_CHECK:
			m_popupStep = (int)ePOPUP_STEP.eCONTINUE_PRESENTATION;
		break;

		case (int)ePOPUP_STEP.eCONTINUE_CHECK:
			m_popupStep = (int)ePOPUP_STEP.eCONTINUE_PRESENTATION;
		break;

		case (int)ePOPUP_STEP.eCRYSTAL_BUY_CHECK:
			m_popupStep = (int)ePOPUP_STEP.eFAIL_CHECK;
		break;
		}
	}


	// ポップアップの設定
	private void PopupSetup()
	{
		// Set first so that each step that creates a popup replays the in animation; the
		// count-down and end steps overwrite it below.
		m_State = (int)eSTATE.ePOPUP_IN;
		switch( m_popupStep )
		{
		case (int)ePOPUP_STEP.eCONTINUE_PRESENTATION:
			// メッセージ
			m_Popup.Create( m_PopupMsgList[0] , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
			break;

		case (int)ePOPUP_STEP.eFAIL_CHECK:
			m_Popup.Create( m_PopupMsgList[1] , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
		break;

		case  (int)ePOPUP_STEP.eCONTINUE_CHECK:
			int allCrystal = (int)CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
			// Example: 5 stones with a cost of 1 appends 5個→4個 to the confirmation text.
			int afterCrystal = allCrystal - sCONTINUE_USE_CRYSTAL_NUM;
			string msg = m_PopupMsgList[2];
			msg += "\n所持スタークリスタル" + allCrystal + "個→" + afterCrystal + "個";

			m_Popup.Create( msg , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
		break;

		case (int)ePOPUP_STEP.eCRYSTAL_BUY_CHECK:
			m_Popup.Create( m_PopupMsgList[3] , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
			break;

		case (int)ePOPUP_STEP.eCRYSTAL_BUY:
			break;

		case (int)ePOPUP_STEP.eCONTINUE_COUNT_DOWN:
			m_State = (int)eSTATE.eCOUNT_DOWN_PLAY;
			break;

		case (int)ePOPUP_STEP.ePOPUP_END:
			m_State = (int)eSTATE.eEND;
		break;
		}
	}
}
