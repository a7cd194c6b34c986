/*
 * Queues failed requests passed to Add and, each frame, shows them one at a time in a popup whose
 * buttons and layout depend on the request's status code, then acts on the answer: drop it, queue
 * it for retry, or return to the title scene. m_iProgress steps through ePROG; eSTART always takes
 * the head of m_Request, and a handled request is removed, so the next eSTART shows the next one.
 * A few codes are handled with no popup at all. Callers read IsEnd, GetRetryList and
 * GetPopupResult once the queue is drained and the manager is back in eWAIT.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class CNetworkErrorManager : CMonoSingleton<CNetworkErrorManager> {

	private enum ePROG {

		eWAIT,
		eSTART,
		ePOPUP,
		ePOPUP_WAIT,
		ePOPUP_END,
		eRETRY,
		eCHANGE_SCENE,
		eCHANGE_SCENE_END,
	};

	public enum eSCREEN_MODE {
		
		eHORIZONTAL,
		eVERTICAL,
	};

	//==============================================================
	// 定数
	//==============================================================

	//==============================================================
	// メンバ変数
	//==============================================================
	public CPopup m_Popup;
	public GameObject m_PopupBlack;
	public GameObject m_CtrlMask;
	/// <summary>
	/// m_Request holds pending failed requests in arrival order; m_Retry collects those the user
	/// chose to retry and is emptied when a new batch starts in eWAIT and after a scene change.
	/// </summary>
	private List<CRequestBase> m_Request 						= new List<CRequestBase>();
	private List<CRequestBase> m_Retry 							= new List<CRequestBase>();

	private CRequestBase m_NowRequest;
	
	private 		int						m_iProgress;
	/// <summary>
	/// Set while the "return to title" confirmation is up, so ePOPUP_END reads that popup's answer
	/// instead of branching on the request's status code.
	/// </summary>
	private			bool					m_bGoTitleCheck;

	private			eSCREEN_MODE			m_eScreenMode;

	// ポップアップの戻り値を保持しておく
	private	CPopup.ePOPUP_BUTTON_RET		m_ePopupResult;

	// 次のシーン番号
	private			int						m_iNextScene;
	
	// シーンのパラメーター
	private			CSceneBase.CCreateSceneParameter m_SceneParam;
	//==============================================================
	// メソッド
	//==============================================================

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		switch ( m_iProgress ) {
			case (int)ePROG.eWAIT:

				if ( 0 < m_Request.Count ) {

					// The control mask stays on through a batch except while the popup waits for a
					// button, when ePOPUP turns it off.
					m_CtrlMask.SetActive( true );

					m_Retry.Clear();

					m_iProgress++;
				}

				break;

			case (int)ePROG.eSTART:
		
				if ( m_Request.Count > 0 ) {
					
					m_NowRequest = m_Request [0];

					// ポップアップのタイプ.
					CPopup.ePOPUP_TYPE popupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
					bool isNetworkButton = false;
					bool isCenter = false;

					// ステータスコードにより違うエラーのテキストが欲しいので、Reqで拾ってきます。
					string message = m_NowRequest.GetErrorMessage();
					message = ReplaceErrorText( message, m_NowRequest.GetStatusCode() );
					
					switch( m_NowRequest.GetStatusCode() ) {
					case 20000:
					case 20003:
					case 20004:
					case 20005:
					case 36000:
						break;
					case 20001:
						isNetworkButton = true;
						break;

					// Yes Noポップアップ
					case 30000:
					case 30001:
					case 30003:
					case 30004:
					case -10010:
					case 34000:
						popupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
						isNetworkButton = true;
						break;

					case -10009:
					case 35000:
						// These codes hide the read icon; ePOPUP_END turns it back on before
						// heading to the title.
						CMonoSingleton<CFadeManager>.Instance.SetReadIconDraw( false );
						isNetworkButton = true;
						isCenter = true;
						break;

					// 32001 and 32002 load the music save, save it, clear m_isLive on the loaded
					// data and save again, then drop the request with no popup; returning leaves
					// the step at eSTART, so the next frame handles the next queued request.
					case 32001:
						CSaveDataManager.Instance.Load<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						CSaveDataManager.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						CMusicParameter tempParam = CSaveDataManager.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						tempParam.m_isLive = false;
						CSaveDataManager.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						m_Request.Remove( m_NowRequest );
						return;

					case 32002:
						CSaveDataManager.Instance.Load<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						CSaveDataManager.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						CMusicParameter tempParam2 = CSaveDataManager.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						tempParam2.m_isLive = false;
						CSaveDataManager.Instance.Save( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
						m_Request.Remove( m_NowRequest );
						return;

					case 33007:
					case 33009:
						popupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
						isCenter = true;
						break;
					case 33005:
					case 33006:
					case 33008:
					case 33010:
					case 33011:
						isCenter = true;
						break;
					case 33004:
						m_Request.Remove( m_NowRequest );
						return;
					case 30002:
						isNetworkButton = true;
						isCenter = true;
						break;
					default:						
						break;
					}

					// ネットワークボタンを表示するかどうか
					m_Popup.SetNetworkErrorButton( isNetworkButton );
					// 文字を中央に表示するかどうか
					m_Popup.SetCenter( isCenter );
					
					// 通信エラーポップアップを表示
					m_Popup.Create(  message, popupType );
					// 演出開始
					m_Popup.PlayViewAnimation( a_bIn:true );
				
					m_CtrlMask.SetActive( true );

 					m_iProgress++;

				} else {
				
					// Queue drained: release the mask and go back to eWAIT, where IsEnd becomes
					// true.
					m_CtrlMask.SetActive( false );

					m_Request.Clear();
	 				m_iProgress = (int)ePROG.eWAIT;
				}

				break;

			case (int)ePROG.ePOPUP:
				
				if ( ! m_Popup.IsPlayingAnimation() ) {
					break;
				}

				m_CtrlMask.SetActive( false );

				m_iProgress++;
				break;

			case (int)ePROG.ePOPUP_WAIT:
				
				if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ) {
					break;
				}

				//err message('This application needs to be updated.Please visit app store and update it.')
				if(m_NowRequest.GetStatusCode()== 20005){
					//UIがある場合は、AppStoreに飛ばす.
					Application.OpenURL(CAppSetting.Instance.AppStoreURL);
					m_Popup.RestPushButton();
				}else{
					m_CtrlMask.SetActive( true );

					// ポップアップ演出開始
					m_Popup.PlayViewAnimation( a_bIn:false );

					m_iProgress++;
				}
				break;

			case (int)ePROG.ePOPUP_END:
				
				if ( ! m_Popup.IsPlayingAnimation() ) {
					break;
				}
				
				// Answer to the title confirmation: OK changes to the title scene; any other
				// button returns to eSTART with the request still at the head, so its original
				// popup is shown again.
				if ( m_bGoTitleCheck ) {
					m_bGoTitleCheck = false;
					if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
						// タイトルに戻る
						CSceneManager.Instance.SetApplySameSceneOnce( true );
						CSceneBase.CCreateSceneParameter tempSceneParam = new CTitle.CTitleCreateParam();
						( tempSceneParam as CTitle.CTitleCreateParam ).m_bIsFade = true;
				
						CSceneManager.Instance.ChangeScene( (int)CSceneManager.eSCENE_LIST.eSCENE_TITLE, tempSceneParam, isFadeSkip:true );

 						m_iProgress = (int)ePROG.eCHANGE_SCENE_END;
					} else {
						m_iProgress = (int)ePROG.eSTART;
					}
					break;
				}

				switch ( m_NowRequest.GetStatusCode() ) {
					case 20000:
					case 20001:
					case 20003:
					case 20004:
					case -10009:
					case 35000:
					case 36000:
						// These codes end the batch by going to the title scene through
						// eCHANGE_SCENE, whose completion clears both lists.
						CMonoSingleton<CFadeManager>.Instance.SetReadIconDraw( true );
						m_iNextScene = (int)CSceneManager.eSCENE_LIST.eSCENE_TITLE;
						m_iProgress = (int)ePROG.eCHANGE_SCENE;
						break;

					case 30000:
					case 30001:
					case 30003:
					case 30004:
					case -10010:
					case 34000:
						// Retry codes: OK moves the request to m_Retry and continues with the next
						// one; any other button keeps it queued and shows a yes/no title
						// confirmation, reusing the ePOPUP steps with m_bGoTitleCheck set.
						if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK ) {
							m_Retry.Add(m_NowRequest);
							m_Request.Remove( m_NowRequest );
							m_iProgress = (int)ePROG.eSTART;
						} else {

							m_bGoTitleCheck = true;
	
							m_Popup.SetNetworkErrorButton( false );
							// 通信エラーポップアップを表示
							m_Popup.Create(  "タイトル画面へ戻ります。\nよろしいですか。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
							// 演出開始
							m_Popup.PlayViewAnimation( a_bIn:true );

							m_iProgress = (int)ePROG.ePOPUP;
						}
						break;
					
					case 33007:
					case 33009:
						m_ePopupResult = m_Popup.GetPushButton();
						m_Request.Remove( m_NowRequest );
						m_iProgress = (int)ePROG.eSTART;
						break;
					default:
						m_Request.Remove( m_NowRequest );
						m_iProgress = (int)ePROG.eSTART;
						break;
				}

				break;

			// Only the title and resource download scenes get a creation parameter with fade on;
			// for any other m_iNextScene the parameter passed is null.
			case (int)ePROG.eCHANGE_SCENE:
				m_SceneParam = null;
				if ( (int)CSceneManager.eSCENE_LIST.eSCENE_TITLE == m_iNextScene ) {
					m_SceneParam = new CTitle.CTitleCreateParam();
					( m_SceneParam as CTitle.CTitleCreateParam ).m_bIsFade = true;
				}

				if ( (int)CSceneManager.eSCENE_LIST.eSCENE_RESOURCE_DOWNLOAD == m_iNextScene ) {
				 	m_SceneParam = new CResourceDownloadScene.CResourceDownloadSceneCreateParam();
				 	(  m_SceneParam as CResourceDownloadScene.CResourceDownloadSceneCreateParam ).m_bIsFade = true;
				}

				CSceneManager.Instance.SetApplySameSceneOnce( true );
				CSceneManager.Instance.ChangeScene( m_iNextScene, m_SceneParam, isFadeSkip:true, fadeInterval:0.5f );

				m_iProgress = (int)ePROG.eCHANGE_SCENE_END;

				break;

			case (int)ePROG.eCHANGE_SCENE_END:
				
				if ( ! CSceneManager.Instance.IsChangeSceneEnd() ) {
					break;
				}

				m_CtrlMask.SetActive( false );

				// Requests still queued behind the one that caused the scene change are dropped,
				// and GetRetryList returns an empty list afterwards.
				m_Retry.Clear();

				m_Request.Clear();

				m_iProgress = (int)ePROG.eWAIT;

				break;
		}
	}
	
	// エラー文言をリプレースする
	public string ReplaceErrorText( string a_Text, int a_Codes ) {
		// For the listed codes the text is a string.Format pattern filled with the selected idol's
		// name as argument 0; for other codes the text is returned unchanged.
		string modifyText = a_Text;
		switch( a_Codes ) {
		case 33004:
		case 33005:
		case 33007:
		case 33008:
		case 33009:
		case 33010:
			modifyText = string.Format( modifyText, CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolName( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().usr_character_id, false ) );
			break;
		}

		return modifyText;
	}

	// 画面モードの切り替え
	public void SetScreenMode( eSCREEN_MODE a_Mode ) {

		if ( m_eScreenMode == a_Mode ) {
			return;
		}

		m_eScreenMode = a_Mode;

		// Vertical mode turns the popup 90 and its backdrop 180 degrees about z; horizontal resets
		// both to 0. The mode starts as eHORIZONTAL, so a first horizontal call does nothing.
		Quaternion		PopupRot								= m_Popup.transform.rotation;
		Vector3			PopupAngle								= PopupRot.eulerAngles;
		Quaternion		PopupBlackRot							= m_PopupBlack.transform.rotation;
		Vector3			PopupBlackAngle							= PopupBlackRot.eulerAngles;
		
		switch( m_eScreenMode ) {
		case eSCREEN_MODE.eHORIZONTAL:
			PopupAngle.z = 0f;
			PopupBlackAngle.z = 0f;
			break;
		case eSCREEN_MODE.eVERTICAL:
			PopupAngle.z = 90f;
			PopupBlackAngle.z = 180f;
			break;
		}

		PopupRot.eulerAngles = PopupAngle;
		m_Popup.transform.rotation = PopupRot;
		PopupBlackRot.eulerAngles = PopupBlackAngle;
		m_PopupBlack.transform.rotation = PopupBlackRot;
	}

	// 通信エラーリストへ追加する
	public void Add( CRequestBase a_Request ) {
		m_Request.Add( a_Request );
	}
	
	// 処理が正常に終了したか.
	public bool IsEnd() {
		// True only in eWAIT; a request added with Add keeps this true until the next Update picks
		// it up.
		return ( m_iProgress == 0 );
	}
	// 失敗したリクエストを見る
	public List<CRequestBase> GetRetryList() { return m_Retry; }


	public CPopup.ePOPUP_BUTTON_RET GetPopupResult() {
		return m_ePopupResult;
	}
}
