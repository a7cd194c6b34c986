/*
 * Watches the download manager each frame and, when it reports a file error or a forced error is
 * set, cancels the download, shows an OK popup with a fixed message, then returns to the title
 * scene once the popup closes and every download has stopped. m_iProgress walks the ePROG steps in
 * order and goes back to eWAIT only after the scene change ends and both error sources are
 * cleared. Separately, UpdateAlways keeps the loading window up while downloads run, and
 * SetScreenMode rotates the popup, its backdrop and the loading window.
 */
using UnityEngine;

public class CDownloadManagerMonitor : CMonoSingleton<CDownloadManagerMonitor> {

	/// <summary>
	/// Steps advance with m_iProgress++, so their order must match the flow in Update;
	/// eCHANGE_SCENE is never used here, because ePOPUP_END jumps straight to eCHANGE_SCENE_END.
	/// </summary>
	private enum ePROG {

		eWAIT,
		eSTART,
		ePOPUP,
		ePOPUP_WAIT,
		ePOPUP_END,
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
	private const float		kDRAW_DLMSG_TIME				= 1f;					// データ取得中メッセージ残り表示時間

	//==============================================================
	// メンバ変数
	//==============================================================
	[SerializeField] private CPopup m_Popup;
	[SerializeField] private GameObject m_PopupBlack;
	[SerializeField] private GameObject m_LoadWindow;
	[SerializeField] private CSplitLabel m_splitLabel;
	[SerializeField] private GameObject m_CtrlMask;
	private 		float					m_drawDlMsgTimer;
	private			bool					m_isDrawDlMsg;
	private 		int						m_iProgress;
	private			string					m_sDownloadErrorString = "データダウンロード中に\nエラーが発生しました。\nタイトルへ戻ります。";

	private			bool					m_bForceErrorFlag;

	/// <summary>
	/// Starts as eHORIZONTAL, the enum default, so a first SetScreenMode(eHORIZONTAL) returns early
	/// without touching any transform.
	/// </summary>
	private			eSCREEN_MODE			m_eScreenMode;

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

				if ( CDownloadManager.eFile_Error_Type.eError_None != CDownloadManager.Instance.GetFileErrorType() ||
					 m_bForceErrorFlag ) {
					CDownloadManager.Instance.Cancel();
					
					m_iProgress++;
				}
				break;

			case (int)ePROG.eSTART:

				// 通信エラーポップアップを表示
				m_Popup.Create(  m_sDownloadErrorString, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				// 演出開始
				m_Popup.PlayViewAnimation( true );
				m_CtrlMask.SetActive( true );

 				m_iProgress++;
				break;

			case (int)ePROG.ePOPUP:
				
				if ( ! m_Popup.IsPlayingAnimation() ) {
					break;
				}

				m_iProgress++;
				break;

			case (int)ePROG.ePOPUP_WAIT:
				
				if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ) {
					break;
				}

				// ポップアップ演出開始
				m_Popup.PlayViewAnimation( false );

 				m_iProgress++;
				break;

			case (int)ePROG.ePOPUP_END:
				
				if ( ! m_Popup.IsPlayingAnimation() ) {
					break;
				}

				//本体と手動イベントデータがダウンロード中の場合は待たせる
				if ( !CDownloadManager.Instance.IsEnd() ) {
					break;
				}

				//リソースダウンロード中の場合も待たせる
				if ( CResourceManager.Instance.IsDownloadNow() ) {
					break;
				}

				// タイトルに戻る
				CSceneManager.Instance.SetApplySameSceneOnce( true );
				CSceneBase.CCreateSceneParameter tempSceneParam = new CTitle.CTitleCreateParam();
				( tempSceneParam as CTitle.CTitleCreateParam ).m_bIsFade = true;
				
				CSceneManager.Instance.ChangeScene( (int)CSceneManager.eSCENE_LIST.eSCENE_TITLE, tempSceneParam, isFadeSkip:true );

 				m_iProgress = (int)ePROG.eCHANGE_SCENE_END;

				break;

			case (int)ePROG.eCHANGE_SCENE_END:
				
				if ( ! CSceneManager.Instance.IsChangeSceneEnd() ) {
					break;
				}

				m_CtrlMask.SetActive( false );

				// Both error sources are reset before returning to eWAIT; otherwise the next frame
				// would see the same error and start the popup again.
				m_bForceErrorFlag = false;
				CDownloadManager.Instance.ClearFileErrorType();		// エラータイプを戻しておきます

				m_iProgress = (int)ePROG.eWAIT;

				break;
		}

		UpdateAlways();
	}

	// 常に更新する処理.
	private void UpdateAlways() {
		// Example with kDRAW_DLMSG_TIME 1: while downloading, the timer is reset to 1 every frame;
		// after IsEnd turns true it drops by deltaTime each frame, and because the check precedes
		// the decrement, the window hides on the first frame that starts with the timer at or
		// below 0, about one second later.
		bool enableDrawDlMessage = ! CDownloadManager.Instance.IsEnd();
		if( enableDrawDlMessage == true ) {
			if( m_isDrawDlMsg == false ) {
				if( m_LoadWindow != null ) {
					m_LoadWindow.SetActive(true);
				}
				m_isDrawDlMsg = true;
			}
			m_drawDlMsgTimer = kDRAW_DLMSG_TIME;
		}
		else {
			if( m_isDrawDlMsg == true ) {
				if( m_drawDlMsgTimer <= 0f ) {
					if( m_LoadWindow != null ) {
						m_LoadWindow.SetActive(false);
					}
					m_isDrawDlMsg = false;
				}
				m_drawDlMsgTimer -= Time.deltaTime;
			}
		}
	}

	public void SetDownloadMessage( string a_msg ) {

		if ( m_splitLabel == null ) {
			return;
		}

		m_splitLabel.SetText( a_msg );
	}

	/// <summary>
	/// True in every step but eWAIT, from the frame an error is seen until the title scene change
	/// completes.
	/// </summary>
	public bool IsError() {
		return ( 0 != m_iProgress );
	}
	public void SetForceError() { m_bForceErrorFlag = true; }

	public void SetScreenMode( eSCREEN_MODE a_Mode ) {

		if ( m_eScreenMode == a_Mode ) {
			return;
		}

		m_eScreenMode = a_Mode;

		// Transforms are read, only the z angles and the window's x/y position are changed, and
		// they are written back, so other axes keep their values; the loading window uses local
		// values, the popup and backdrop world rotation.
		Vector3			v										= m_LoadWindow.transform.localPosition;
		Quaternion		Rot										= m_LoadWindow.transform.localRotation;
		Vector3			Angle 									= Rot.eulerAngles;
		Quaternion		PopupRot								= m_Popup.transform.rotation;
		Vector3			PopupAngle								= PopupRot.eulerAngles;
		Quaternion		PopupBlackRot							= m_PopupBlack.transform.rotation;
		Vector3			PopupBlackAngle							= PopupBlackRot.eulerAngles;

		switch( m_eScreenMode ) {
			case eSCREEN_MODE.eHORIZONTAL:
				v.x = 0f;
				v.y = 0f;
				Angle.z = 0f;
				PopupAngle.z = 0f;
				PopupBlackAngle.z = 0f;
				break;
			case eSCREEN_MODE.eVERTICAL:
				v.x = 229f;
				v.y = 235f;
				Angle.z = 90f;
				PopupAngle.z = 90f;
				PopupBlackAngle.z = 180f;
				break;
		}

		m_LoadWindow.transform.localPosition = v;

		Rot.eulerAngles = Angle;
		m_LoadWindow.transform.localRotation = Rot;

		PopupRot.eulerAngles = PopupAngle;
		m_Popup.transform.rotation = PopupRot;
		PopupBlackRot.eulerAngles = PopupBlackAngle;
		m_PopupBlack.transform.rotation = PopupBlackRot;
	}
}
