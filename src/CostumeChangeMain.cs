/*
 * Runs the costume menu scene as an integer state machine. It locks input, loads and runs a
 * tutorial step, plays the in animations, optionally fades, then unlocks input and waits in eMAIN.
 * ItemClick, ChangeScene or ChangeStatusScene set m_iSceneID, which moves Update on to the out
 * animation (skipped for IDs 9, 25 and 28) and the scene change. The state then passes to eMAX,
 * where no case matches, so Update does nothing more.
 */
using UnityEngine;

/// <summary>
/// 衣装変更管理メイン.
/// </summary>
public class CManage : CWindowBase
{
}

/// <summary>
/// メニューシーンメイン.
/// </summary>
public class CManageMain : CSceneBase
{
	/// <summary>
	/// 衣装変更管理.
	/// </summary>
	[SerializeField]
	private CManage m_Manage = null;

	//進行状態.
	private enum eSTATE{
		/// <summary>
		/// Values must stay consecutive from 0 because Update advances with m_State++.
		/// </summary>
		eMENU_START = 0,							//始まり.
		eMENU_TUTORIAL_LOAD,						//チュートリアルロード(メニューフェード完了後).
		eMENU_TUTORIAL_LOAD_WAIT,					//チュートリアルロード終了待ち.
		eMENU_IN,									//メニュー演出:イン.
		eMENU_IN_WAIT,								//メニュー演出:イン終了待ち.
		eMENU_TUTORIAL,								//チュートリアル開始(メニュー演出完了後).
		eMENU_TUTORIAL_WAIT,						//チュートリアル終了待ち.
		eMAIN,										//メイン.
		eMENU_OUT,									//メニュー演出:アウト.
		eMENU_OUT_WAIT,								//メニュー演出:アウト終了待ち.
		eCHANGE_SCENE,								//シーン変更.
		eMAX,
	}

	//シーンステート.
	private int m_State = (int)eSTATE.eMENU_START;

	//変更先のシーンID.
	private int m_iSceneID = -1;

	/// <summary>
	/// 開始
	/// </summary>
	void Start ()
	{
		//全体のコントロールロック.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update ()
	{
		//ステート毎の処理.
		switch(m_State)
		{
			case (int)eSTATE.eMENU_START:
				m_State++;
				break;
	
			case (int)eSTATE.eMENU_TUTORIAL_LOAD:
				CMonoSingleton<CTutorialMain>.Instance.TutorialLoad(CTutorialMain.TUTORIAL_STEP.STEP_INITIALIZING_MENU);
				m_State++;
				break;
			
			case (int)eSTATE.eMENU_TUTORIAL_LOAD_WAIT:
				if(CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true)
				{
					m_State++;
				}
				break;
			
			case (int)eSTATE.eMENU_IN:
				AllAnimation(true);
				m_State++;
				break;

			case (int)eSTATE.eMENU_IN_WAIT:
				if(IsAllAnimation() == true)
				{
					// A non-null create parameter must be a CManageCreateParam or the cast throws;
					// the fade runs only when m_bFade is set.
					if(CSceneBase.m_CreateParam != null && ((CManageMain.CManageCreateParam)CSceneBase.m_CreateParam).m_bFade)
					{
						CMonoSingleton<CFadeManager>.Instance.FadeOut(1.0f, 0);
					}
					m_State++;
				}
				break;

			case (int)eSTATE.eMENU_TUTORIAL:
				// Waits for any fade to end before starting the tutorial step.
				if(CMonoSingleton<CFadeManager>.Instance.IsFade() == false)
				{
					CMonoSingleton<CTutorialMain>.Instance.TutorialStart(CTutorialMain.TUTORIAL_STEP.STEP_INITIALIZING_MENU);
					m_State++;
				}
				break;
	
			case (int)eSTATE.eMENU_TUTORIAL_WAIT:
				if(CMonoSingleton<CTutorialMain>.Instance.IsEnd() == true)
				{
					// Input stays locked from Start until the tutorial ends here.
					CMonoSingleton<CControlMask>.Instance.SetActive(false);
					m_State++;
				}
				break;

			case (int)eSTATE.eMAIN:
				
				//変更先のシーンが決まった時.
				if(m_iSceneID != -1)
				{
					// m_iSceneID may be set earlier, but it is acted on only in this state.
					m_State++;
				}

				break;

			case (int)eSTATE.eMENU_OUT:
				//特定のシーンへの変更は演出をスキップ.
				if(m_iSceneID == 9 ||
				   m_iSceneID == 25 ||
				   m_iSceneID == 28)
				{
					// These IDs skip the out animation and also go to ChangeScene with the skip
					// flag.
					m_State = (int)eSTATE.eCHANGE_SCENE;
				}
				else
				{
					m_State++;
					m_Manage.PlayAnimation(false);
				}
				break;

			case (int)eSTATE.eMENU_OUT_WAIT:

				//現在のシーンのステータスアニメーション終了を待って.
				if(CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == true
						&&m_Manage.IsPlayingAnimation() == true)
				{
					// Both the status and the window must report true before moving on.
					m_State++;
				}
				break;			

			case (int)eSTATE.eCHANGE_SCENE:

				if(m_Manage.IsPlayingAnimation() == true)
				{
					//シーンチェンジ.
					CSceneBase.CCreateSceneParameter param = null;
					bool bAnimSkip = false;

					//変更先に応じたパラメータを設定.
					if(m_iSceneID == 15)
					{
						// Targets 15 and 8 get a parameter with back scene 7; other targets pass
						// null.
						param = new CProfile.CProfileCreateParam();
						((CProfile.CProfileCreateParam)param).m_iBackSceneID = 7;
					}
					else if(m_iSceneID == 8)
					{
						param = new CIdolSelect.CIdolSelectCreateParam();
						((CIdolSelect.CIdolSelectCreateParam)param).m_iBackSceneID = 7;
					}
					//スキップする場合
					else if(m_iSceneID == 9 ||
					   m_iSceneID == 25 ||
					   m_iSceneID == 28) 
					{
						bAnimSkip = true;
					}
					
					CMonoSingleton<CSceneManager>.Instance.ChangeScene(m_iSceneID,param,bAnimSkip);
					// Moves to eMAX, so the change is requested once.
					m_State++;
				}
				break;
		}
	}

	/// <summary>
	/// アイテムを押した時のコールバック.
	/// </summary>
	public void ItemClick(GameObject a_Obj)
	{
		// Only these three names set a target; other names are ignored, and unlike ChangeScene
		// this does not lock input.
		switch(a_Obj.name)
		{
			case "CostumeChange":
					m_iSceneID = 9;
					break;

			case "CostumeManage":
					m_iSceneID = 25;
					break;
				
			case "CostumeList":
					m_iSceneID = 24;
					break;
		}
	}

	/// <summary>
	/// メニューとステータスの演出.
	/// </summary>
	private void AllAnimation(bool a_bIn)
	{
		//メニューとステータスを下げる.
		if(a_bIn == true)
		{
			// Menu and status animate only on the way in; the window animates both ways.
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(a_bIn);
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(a_bIn);
		}
		m_Manage.PlayAnimation(a_bIn);
	}

	/// <summary>
	/// メニュー & ステータスのアニメーション終了判定.
	/// </summary>
	private bool IsAllAnimation()
	{
		// True only when all three report true; checks stop at the first false.
		bool bRet = true;
		if ( CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false )
		{
			bRet = false;
		}
		else if ( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false )
		{
			bRet = false;
		}
		else if ( m_Manage.IsPlayingAnimation() == false )
		{
			bRet = false;
		}

		return ( bRet );
	}

	/// <summary>
	/// 指定したシーンへチェンジ.
	/// </summary>
	public void ChangeScene( CCommonMenu a_menu )
	{
		//現在のシーンと同じシーンへの遷移は抑制.
		if(CMonoSingleton<CSceneManager>.Instance.IsSameScene(a_menu.m_SceneID) == true)
		{
			return;
		}
		// Same-scene requests return before locking input or disabling the menu.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_menu.m_SceneID;
		a_menu.SetClickActive(false);
		Debug.Log("Change Scene:"+a_menu.m_SceneID);
	}

	/// <summary>
	/// ステータスに設定されているシーンにチェンジ.
	/// </summary>
	public void ChangeStatusScene( CCommonStatus a_status )
	{
		// Unlike ChangeScene, there is no same-scene check here.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		m_iSceneID = a_status.m_SceneID;
		Debug.Log("Change Scene:"+a_status.m_SceneID);
	}

	/// <summary>
	/// メニューシーンメインのカスタムパラメータ.
	/// </summary>
	public class CManageCreateParam : CSceneBase.CCreateSceneParameter
	{
		/// <summary>
		/// メニュー初期化時にフェードするかどうか.
		/// </summary>
		public bool m_bFade = false;
	}
}
