/*
 * Runs the support scene. Update plays the entry animation, then stays in the main, contact or
 * privacy state, then plays the exit animation and changes scene. The main state polls
 * CSupport.m_buttonID: help or FAQ targets scene 13, FAQ also selecting the question page, and
 * contact opens the contact window. The contact state polls CSupportContact: mail opens a mailto
 * URL carrying device and player info, privacy switches to the privacy window and web view, and
 * cancel goes back. m_bMain decides which window animates with the scene.
 */
using UnityEngine;

//*****************************************************************************
//* @file   CSupportMain.cs
//* @brief	ヘルプ
//*****************************************************************************
public class CSupportMain : CSceneBase
{
	//*****************************************************************************
	//* メールの内容
	//*****************************************************************************
	public static string m_sMailSubject = "【問い合わせ】スクールスタードリーム！";
	/// <summary>
	/// The mail body is this prefix, then GetMailUserInfo, then the suffix below, all URL-escaped
	/// in ProcContactScene.
	/// </summary>
	public static string m_sMailBodyPrefix = "お問い合わせ内容をご記入ください。\n詳細な情報をご記入いただけますと幸いです。\n\n【お問い合わせ内容】\nどういう状況で、発生した現象など\n\n【発生日時】\nできるだけ近しい日時をご記入ください\n\n【発生頻度】\n何回発生したか\n\n【お客様の情報】\n以下は削除しないでください。\n";
	public static string m_sMailBodySurfix = "\n\n■問い合わせ対応について\n土日祝を除く月〜金 10:00〜18:00\n※お問い合わせ内容によっては返答に数日かかる場合もございます。予めご了承ください。";

	//**************************************************
	//!< @brief ウィンドウ
	//**************************************************
	[SerializeField]
	CSupport m_Main;
	[SerializeField]
	CSupportContact m_Contact;
	[SerializeField]
	CSupportPrivacy m_Privacy;
	[SerializeField]
	CWebView m_PrivacyWebview;
	
	/// <summary>
	/// Set only by the FAQ button. It is read when scene 13 opens, to pick the question page.
	/// </summary>
	private bool m_bFAQ = false;
	
	private eSCENE_STEP m_iStep;
	
	/// <summary>
	/// -1 means no change is pending. ProcMainScene and ProcContactScene start the exit once it
	/// holds another value.
	/// </summary>
	private int			m_iSceneID = -1;
	
	/// <summary>
	/// Cleared when the privacy window opens, so PlaySceneAnimation then animates the privacy
	/// window and web view instead of the main window.
	/// </summary>
	private bool		m_bMain = true;

	//**************************************************
	//!< @brief シーン状態
	//**************************************************
	private enum eSCENE_STEP
	{
		/// <summary>
		/// The start and end steps advance by +1, so their order matters. eMAIN, eCONTACT and
		/// ePRIVACY are set directly.
		/// </summary>
		eSTART,
		eSTART_ANIM,
		eSTART_ANIM_WAIT,
		eMAIN,
		eCONTACT,
		ePRIVACY,
		eEND_ANIM,
		eEND_ANIM_WAIT,
		eEND,
	};
	
	//*****************************************************************************
	//* ボタン
	//*****************************************************************************
	public void OnClickBack()
	{
		// Back acts only in the main and privacy states. It is ignored during the animations and
		// while the contact window is open.
		switch( m_iStep )
		{
		case eSCENE_STEP.eMAIN:
			// メニューシーンへ戻る
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			// Scene 2 is also the back target of CCosCatalog.
			m_iSceneID = 2;
			m_iStep = eSCENE_STEP.eEND_ANIM;
			break;
		case eSCENE_STEP.ePRIVACY:
			// Undoes the privacy branch of ProcContactScene: status clicks come back on, the main
			// window returns, the web view hides and the privacy window leaves.
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive(true);
			m_Main.PlayAnimation(true);
			m_PrivacyWebview.SetVisible(false);
			m_Privacy.PlayAnimation(false);
			m_bMain = true;
			m_iStep = eSCENE_STEP.eMAIN;
			break;
		}


	}
	
	//**************************************************
	//!< @brief 初期化メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Start () 
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
	}
	
	//**************************************************
	//!< @brief 更新メソッド
	//!< @param なし
	//!< @retval なし
	//**************************************************
	void Update ()
	{
		switch( m_iStep )
		{
		case eSCENE_STEP.eSTART:
			// 次へ
			m_iStep = (eSCENE_STEP)((int)m_iStep+1);
			break;
			
		case eSCENE_STEP.eSTART_ANIM:
			// 入場アニメ開始
			PlaySceneAnimation(true);
			
			m_iStep = (eSCENE_STEP)((int)m_iStep+1);;
			break;
			
		case eSCENE_STEP.eSTART_ANIM_WAIT:
			//シーン演出が来るまで待機
			if(IsPlaySceneAnimation() == false)
			{
				// Input is re-enabled once every scene part has finished its entry animation.
				CMonoSingleton<CControlMask>.Instance.SetActive(false);
				m_iStep = (eSCENE_STEP)((int)m_iStep+1);;
			}
			break;
			
		case eSCENE_STEP.eMAIN:
			ProcMainScene();
			break;
		
			case eSCENE_STEP.eCONTACT:
			ProcContactScene();
			break;
			
		case eSCENE_STEP.ePRIVACY:
			ProcPrivacyScene();
			break;
			
		case eSCENE_STEP.eEND_ANIM:
			// 退場アニメ開始
			PlaySceneAnimation (false);
			
			m_iStep = (eSCENE_STEP)((int)m_iStep+1);;
			break;
			
		case eSCENE_STEP.eEND_ANIM_WAIT:
			//アニメ待機
			if( IsPlaySceneAnimation() == false )
			{
				m_iStep = (eSCENE_STEP)((int)m_iStep+1);;
			}
			break;
			
		case eSCENE_STEP.eEND:
			// 終わったら遷移をする
			CSceneBase.CCreateSceneParameter Param = null;

			bool bJump = false;
			
			// Scene 13 gets a CHelp parameter only after FAQ. The help button passes null, and
			// scene 28 sets the jump flag.
			switch (m_iSceneID)
			{
			case 13:
				if (m_bFAQ)
				{
					Param = new CHelp.CHelpCreateParam();
					((CHelp.CHelpCreateParam)Param).m_defaultPage = CHelp.ePageType.eQUESTION;
				}
				break;
			case 28://an会員IDの引き継ぎ
				bJump = true;
				break;
			default:
				break;
			}

			CMonoSingleton<CSceneManager>.Instance.ChangeScene (m_iSceneID, Param, bJump);
			m_iSceneID = -1;
			break;
		}
	}

	//**************************************************
	//!< @brief メインの更新処理
	//**************************************************
	void ProcMainScene()
	{
		// The pressed ID stays until reset. The help and FAQ branches call
		// m_Main.PlayAnimation(false), which resets it to eMAIN, so each fires once.
		switch(m_Main.m_buttonID)
		{
		case CSupport.eBUTTON_ID.eMAIN:
			break;

		case CSupport.eBUTTON_ID.eHELP:
			// チュートリアルシーンに飛ぶ
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			m_Main.PlayAnimation(false);
			m_iSceneID = 13;
			break;

		case CSupport.eBUTTON_ID.eFAQ:
			// チュートリアルシーンにヘルプに飛ぶ
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			m_Main.PlayAnimation(false);
			m_iSceneID = 13;
			m_bFAQ = true;
			break;

		case CSupport.eBUTTON_ID.eCONTACT:
			// m_Main.m_buttonID stays at eCONTACT. ProcContactScene resets it on mail or cancel.
			m_Contact.PlayAnimation(true);
			m_iStep = eSCENE_STEP.eCONTACT;
			break;
		}

		// This check also catches IDs set by ChangeScene and ChangeStatusScene while the main
		// window shows.
		if (m_iSceneID != -1)
		{
			m_iStep = eSCENE_STEP.eEND_ANIM;
		}
	}

	//**************************************************
	//!< @brief 問い合わせの更新処理
	//**************************************************
	void ProcContactScene()
	{
		switch(m_Contact.m_buttonID)
		{
		case CSupportContact.eBUTTON_ID.ePRIVACY:
			m_Contact.PlayAnimation(false);
			// The web view is shown through the callback passed to the privacy window's animation,
			// not directly here.
			m_Privacy.PlayAnimation(true,
				() => {m_PrivacyWebview.SetVisible(true);});
			m_Main.PlayAnimation(false);
			// While privacy shows, input is unmasked but status clicks are off. OnClickBack turns
			// them back on.
			CMonoSingleton<CControlMask>.Instance.SetActive(false);
			CMonoSingleton<CCommonStatus>.Instance.SetClickActive(false);
			m_bMain = false;
			m_iStep = eSCENE_STEP.ePRIVACY;
			break;

		case CSupportContact.eBUTTON_ID.eMAIL:
			string UserInfo = GetMailUserInfo();

			Application.OpenURL("mailto:support@mail.example?subject=" + WWW.EscapeURL(m_sMailSubject) + "&body=" + WWW.EscapeURL(m_sMailBodyPrefix + UserInfo + m_sMailBodySurfix));
			m_Contact.PlayAnimation(false);

			// Without this reset, ProcMainScene would still see eCONTACT and reopen the contact
			// window on the next frame.
			m_Main.m_buttonID = CSupport.eBUTTON_ID.eMAIN;
			m_iStep = eSCENE_STEP.eMAIN;

			break;

		case CSupportContact.eBUTTON_ID.eCANCEL:
			m_Contact.PlayAnimation(false);
			m_Main.m_buttonID = CSupport.eBUTTON_ID.eMAIN;
			m_iStep = eSCENE_STEP.eMAIN;
			break;
		}

		// A scene change requested while the contact window is open starts the exit animation.
		if (m_iSceneID != -1 && m_iStep == eSCENE_STEP.eCONTACT)
		{
			// Closes the contact window first so it is not left open during the exit animation.
			m_Contact.PlayAnimation(false);
			m_iStep = eSCENE_STEP.eEND_ANIM;
		}
	}
	
	//**************************************************
	//!< @brief プライバシーの更新処理
	//**************************************************
	void ProcPrivacyScene()
	{
	}

	//**************************************************
	//!< @brief シーン演出のアニメーションを一気に再生する
	//**************************************************
	void PlaySceneAnimation(bool a_bIn)
	{
		// Shaped like CCosCatalog.PlaySceneAnim, except that m_bMain picks the main window or the
		// privacy window and web view.
		if (a_bIn)
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(a_bIn);
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(a_bIn);
		}

		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(a_bIn);
		
		if (m_bMain)
		{
			m_Main.PlayAnimation(a_bIn);
		}
		else
		{
			m_PrivacyWebview.SetVisible(a_bIn);
			m_Privacy.PlayAnimation(a_bIn);
		}
	}

	//**************************************************
	//!< @brief プレイヤーのステータスを文字列で用意する。
	//**************************************************
	public static string GetMailUserInfo()
	{
		// Builds five lines: model, app version, OS, user name and player ID. A null name or ID
		// becomes a fixed placeholder.
		string UserInfo = string.Empty;
		
		string sSystemName = CMonoSingleton<CDeviceManager>.Instance.GetModelName();
		// The version is this literal, not a value read from the device.
		string sAppVersion = "1.0.0";
		string sOSVersion = CMonoSingleton<CDeviceManager>.Instance.GetOSVersion();
		
		// ユーザー名を入れる
		string sUserName;
		CAsGetNowPlayerStatusAll PlayerStatus = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		if (PlayerStatus != null)
		{
			sUserName = PlayerStatus.name;
		}
		else
		{
			sUserName = "なし";
		}
		
		// PlayerIDを取得する
		string sPlayerID = CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
		if (sPlayerID == null)
		{
			sPlayerID = "なし";
		}

		UserInfo = "システム情報:" + sSystemName +
			"\nアプリバージョン:" + sAppVersion +
				"\nOS情報:" + sOSVersion +
				"\nユーザー名:" + sUserName +
				"\nユーザーID:" + sPlayerID ;

		return UserInfo;
	}

	//**************************************************
	//!< @brief シーン演出のアニメーションがすべて終わってるかを返す
	//**************************************************
	bool IsPlaySceneAnimation()
	{
		// A part's IsPlayingAnimation is true once it has played through, an idle part too, so this
		// is true while any one part still plays: the negation of CCosCatalog.IsPlaySceneAnim.
		bool bRet = false;
		
		// m_Main is checked even when m_bMain is false.
		if (CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false)
		{
			bRet = true;
		}
		if (CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false)
		{
			bRet = true;
		}
		if (CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false)
		{
			bRet = true;
		}
		
		if (m_Main.IsPlayingAnimation() == false)
		{
			bRet = true;
		}
		
		return bRet;
	}
	
	//**************************************************
	//!< @brief シーンの切り替えメソッド
	//!< @param CCommonMenu メニュー
	//!< @retval なし
	//**************************************************
	public void ChangeScene(CCommonMenu a_menu)
	{
		// A request for the current scene, or an ID of -1, is ignored.
		if (CMonoSingleton<CSceneManager>.Instance.IsSameScene(a_menu.m_SceneID))
		{
			return ;
		}

		if (a_menu.m_SceneID != -1)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			m_iSceneID = a_menu.m_SceneID;
			// Forcing eMAIN lets ProcMainScene's m_iSceneID check start the exit on the next
			// Update, even from contact or privacy.
			m_iStep = eSCENE_STEP.eMAIN;
			Debug.Log("Change Scene:" + a_menu.m_SceneID);
		}
	}
	
	//**************************************************
	//!< @brief ステータスボタンのシーンチェンジ
	//!< @param CCommonStatus ステータス
	//!< @retval なし
	//**************************************************
	public void ChangeStatusScene(CCommonStatus a_status)
	{
		// The step is left unchanged, so from the privacy state the exit waits until back returns
		// to main.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_status.m_SceneID;
		Debug.Log("Change Scene:" + a_status.m_SceneID);
	}

}
