/*
 * Runs the settings scene as a frame-by-frame state machine. Update advances m_Progress through
 * network start, table load, menu entrance and a main state. Each Func* helper walks its own
 * m_iSubProgress counter, and Update zeroes that counter whenever its switch changes m_Progress.
 * Button handlers and the menu/status callbacks only set flags, a popup type or m_iNextSceneID,
 * and the main state turns those into popup, tap-timing or scene-change flows. The voice download
 * sequence in UpdateDownLoad runs every frame ahead of the state switch, so it keeps going while
 * popups are shown. User settings are read from save data into the UI components once the tables
 * load, and most scene changes write them back.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 設定.
/// </summary>
public class CSetting : CSceneBase
{
		#region define
		/// <summary>
		/// States in the order Update steps through them with m_Progress++, so the order of the
		/// first entries matters. eMAX has no case in Update, so the scene idles there once a scene
		/// change has been requested.
		/// </summary>
		private enum ePROG
		{
				eINIT,
				eTABLE,
				eMENU_IN,
				eMENU_IN_WAIT,
				eMAIN,
				eCHANGE_SCENE,
				ePOPUP,
				eCHANGE_TAP,
				eTAP_TIMING,
				eMAX,	
		}		

		/// <summary>
		/// Each value also indexes m_PopupText, so that array needs an entry at every index
		/// FuncPopup reads from it.
		/// </summary>
		private enum ePOPUP
		{
				eTAP_TIMING,	//タップタイミング
				eAUTOTAP_END,	//オートタップ終了
				eDOWNLOAD_START,//ボイスダウンロード選択
				eDOWNLOADING,	//ボイスデータダウンロード中
				eDOWNLOAD_END,	//ボイスデータダウンロード完了
				eDOWNLOAD_CANCEL,	//ボイスデータダウンロードキャンセル
				eDOWNLOAD_CANCEL_END,//ボイスデータダウンロードキャンセル完了
				eDOWNLOAD_STRAGE, //ストレージに空きがない
				eDOWNLOAD_NONE, //音声データに更新なし
				eMAX
		}

		// 遷移先のシーンID (CSceneList.eSCENE の値)
		private const int SCENE_ID_PROFILE = (int)CSceneList.eSCENE.ePROFILE;
		private const int SCENE_ID_IDOLSELECT = (int)CSceneList.eSCENE.eIDOL_SELECT;
		private const int SCENE_ID_MUSIC_MAIN = (int)CSceneList.eSCENE.eMUSIC_REBOOT;	// テストプレイ(楽曲メイン)
		#endregion

		#region 生成パラム
		/// <summary>
		/// Passed in when the scene is created. Start substitutes a default instance when the
		/// incoming parameter is of another type, so the later casts of m_CreateParam succeed.
		/// </summary>
		public class CSettingCreateParam : CSceneBase.CCreateSceneParameter
		{
				public bool m_bTestPlay;

				public CSettingCreateParam ()
				{
						m_bTestPlay = false; //testPlay時に設定画面に戻っているかどうかのフラグ
				}
		}		
		#endregion

		#region field
		//UI
		public CSettingNetwork m_Network;
		public CWindowBaseExtension		m_Main;
		public CVolume					m_Volume;
		public CLivePart				m_LivePart;
		public CNotice					m_Notice;
		public CAthor					m_Athor;
		public CTapTiming				m_TapTiming;
		public CAutoTapTiming			m_TapTimingAuto;
		public CWindowBaseExtension		m_Download;
		public GameObject    			m_DownloadBar;	// ダウンロードバー
		public UILabel       			m_DownloadLabel;// ダウンロードラベル

		public CPopup					m_Popup;

		[Multiline ()]
		public string[] m_PopupText;
		/// <summary>
		/// Holds an ePOPUP value as int. It is set just before m_Progress becomes ePOPUP, and
		/// FuncPopup reads it to pick the text, the buttons and the OK action.
		/// </summary>
		int m_iPopupType;

		private CSetting.ePROG			m_Progress = ePROG.eINIT;
		/// <summary>
		/// Sub-step counter shared by FuncStartNetwork, FuncChangeScene, FuncPopup and
		/// FuncChangeTap. Update zeroes it only when its own switch changes m_Progress, so code
		/// that changes m_Progress elsewhere must zero it itself.
		/// </summary>
		private int						m_iSubProgress = 0;

		/// <summary>
		/// -1 means no scene change is pending; any other value makes the eMAIN state start leaving
		/// the scene.
		/// </summary>
		private  int  m_iNextSceneID = -1;

		private CPushNotification	m_Push = new CPushNotification ();

		/// <summary>
		/// True while entering the tap-timing screen and false while leaving it; FuncChangeTap and
		/// the eCHANGE_TAP exit both branch on it.
		/// </summary>
		private bool				m_bChangeTap;

		/// <summary>
		/// Step of UpdateDownLoad, 0 to 4; it is reset to 0 whenever the download sequence stops.
		/// </summary>
		private int				m_iDownloadProgress;
		/// <summary>
		/// Gate for UpdateDownLoad; set by confirming the download-start popup and cleared whenever
		/// the sequence stops.
		/// </summary>
		private bool				m_bDownloadStart;
		/// <summary>
		/// Set by confirming the cancel popup. The download step then calls Cancel each frame until
		/// the transfer ends, and afterwards the cancel-complete popup is chosen.
		/// </summary>
		private bool				m_bDownloadCancel;

		/// <summary>
		/// Tap timing value to restore if the tap-timing screen is backed out of. It is saved on
		/// entry and stored as tapTimingPrev when going to test play.
		/// </summary>
		private int 		  m_TapTimingSave;

		/// <summary>
		/// Step of FuncLoadTable, separate from m_iSubProgress and never reset, so the tables are
		/// requested only once.
		/// </summary>
		private int		m_iLoadProg;
		#endregion

		#region method
		// Use this for initialization
		void Start ()
		{

				// Input stays masked until the entrance animation finishes in eMENU_IN_WAIT, or
				// until the tap-timing screen is open on a test-play return.
				CMonoSingleton<CControlMask>.Instance.SetActive (true);

				//create-param無し対策
				if (!(m_CreateParam is CSetting.CSettingCreateParam)) {
						m_CreateParam = new CSetting.CSettingCreateParam ();
				}
		}

		// Update is called once per frame
		void Update ()
		{
				//ネットワーク中は処理しない
				if (m_Network.isRequest ()) {
						return;
				}

				// Runs before iPrevProgress is taken, so when it opens a popup the reset below
				// cannot see the change; it zeroes m_iSubProgress itself.
				UpdateDownLoad ();

				//前回の進行状況を覚えておく
				ePROG iPrevProgress = m_Progress;

				switch (m_Progress) {
				case ePROG.eINIT:
						if (FuncStartNetwork ()) {
								m_Progress++;
						}
						break;

				case ePROG.eTABLE:
						if (FuncLoadTable ()) {
								Load ();
								m_Progress++;
						}
						break;
			
				case ePROG.eMENU_IN:
						// On a return from test play the normal entrance is skipped and the flow
						// goes straight into the tap-timing screen.
						if (((CSetting.CSettingCreateParam)m_CreateParam).m_bTestPlay) {
								m_bChangeTap = true;
								m_Progress = ePROG.eCHANGE_TAP;
								
								CMonoSingleton<CFadeManager>.Instance.FadeOut (1.0f, 0);

						} else {
								// ﾒﾆｭｰIN
								PlaySceneAnim (true);
								m_Progress++;
						}
						break;
						
				case ePROG.eMENU_IN_WAIT:
						// IsPlaySceneAnim turns true once every tracked animation has finished,
						// not while they are running.
						if (IsPlaySceneAnim ()) {
								CMonoSingleton<CControlMask>.Instance.SetActive (false);
								m_Progress++;
						}
						break;

				case ePROG.eMAIN:

						// A pending scene change takes priority over the two m_Athor flags. No out
						// animation is started for SCENE_ID_MUSIC_MAIN or 28. Each flag is cleared
						// as it is consumed, so its popup opens once per press.
						if (m_iNextSceneID!=-1) {
								// シーン遷移を伴う時はOUTしない.
								if(m_iNextSceneID!=SCENE_ID_MUSIC_MAIN && m_iNextSceneID!=28)
								PlaySceneAnim (false);

								m_Progress = ePROG.eCHANGE_SCENE;

						} else if (m_Athor.m_bTapTiming) {
								m_Athor.m_bTapTiming = false;
								m_iPopupType = (int)ePOPUP.eTAP_TIMING;
								m_Progress = ePROG.ePOPUP;

						} else if (m_Athor.m_bVoiceDownload) {
								m_Athor.m_bVoiceDownload = false;
								m_iPopupType = (int)ePOPUP.eDOWNLOAD_START;
								m_Progress = ePROG.ePOPUP;
						}
						
						break;

				case ePROG.eCHANGE_SCENE:
						FuncChangeScene ();
						break;
				// FuncPopup leaves this state by setting m_Progress itself in its last step; its
				// return value is not used to move on.
				case ePROG.ePOPUP:
						if (FuncPopup ()) {
						}
						break;

				case ePROG.eCHANGE_TAP:
						// When the transition finishes, m_bChangeTap tells which way it went: into
						// the tap-timing screen or back to the main menu.
						if (FuncChangeTap ()) {
								if (m_bChangeTap) {
										m_Progress = ePROG.eTAP_TIMING;
								} else {
										m_Progress = ePROG.eMAIN;
								}
						}
						break;

				case ePROG.eTAP_TIMING:
						// Decision button pressed: leave the tap-timing screen through eCHANGE_TAP
						// with m_bChangeTap false.
						if (FuncTapTiming ()) {
								CMonoSingleton<CControlMask>.Instance.SetActive (true);
								m_bChangeTap = false;
								m_Progress = ePROG.eCHANGE_TAP;
						} else if (m_TapTimingAuto.m_bEndFlag) {
								// Auto measurement finished: its result is copied into the manual
								// control before the result popup opens. The auto end flag is
								// cleared only when that popup is confirmed with OK.
								m_TapTiming.SetTimingNum (m_TapTimingAuto.GetTapTiming ());
								m_iPopupType = (int)ePOPUP.eAUTOTAP_END;
								m_Progress = ePROG.ePOPUP;
						}
			
						break;

				}

				// Catches only the progress changes made inside the switch above.
				if (iPrevProgress != m_Progress) {
						m_iSubProgress = 0;
				}
		}
		/// <summary>
		/// Leaves the scene in sub-steps: wait for the fade and the animations, save and release,
		/// update the push registration, then build the next scene's parameter and request the
		/// change.
		/// </summary>
		private void FuncChangeScene()
		{
				switch (m_iSubProgress) {
				case 0://アニメが終わるのを待つ
					// Nothing is released until both the fade and the scene animations are done.
					if (CMonoSingleton<CFadeManager>.Instance.IsFade()) {
						return;
					}

					if(IsPlaySceneAnim()){
						// The test-play path persists only the tap timing in step 3, so the full
						// Save is skipped for it.
						if (m_iNextSceneID!=SCENE_ID_MUSIC_MAIN) {
							//一旦保存
							this.Save ();
						}

						ReleaseTable ();
						ReleaseDownloadManager ();

						m_Push.InitializeNotification();
						// Reads user data after Save, so the notice flags just chosen decide the
						// path. Both all and event notices on leads to Register; for example, all
						// on and event off leads to step 2 and UnRegister.
						CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter> (CSaveDataManager.eDATA_TYPE.eUSER_DATA);
						//リモート通知を取得
						if (user.noticeAll && user.noticeEvent) {
							// 取得
							m_iSubProgress++;
							} else {
							// 削除
							m_iSubProgress = 2;
						}

				}
					break;

				case 1:
					// Register and UnRegister are polled every frame until they return true, and
					// both paths meet at step 3.
					if(m_Push.Register())
					{
						m_iSubProgress=3;
					}
					break;

				case 2:
					if(m_Push.UnRegister())
					{
						m_iSubProgress=3;
					}
					break;

				case 3:

				// Scene IDs without a case below get a null parameter, a non-black fade and the
				// 0.5 second fade time.
				CSceneBase.CCreateSceneParameter createParam = null;
				CSceneBase.CCreateSceneParameter testplayParam = null;
				bool fade_color_black = false;
				float fade_time = 0.5f;
				switch (m_iNextSceneID) {
				case SCENE_ID_PROFILE:
						createParam = new CProfile.CProfileCreateParam ();
						((CProfile.CProfileCreateParam)createParam).m_iBackSceneID = 11;
						break;

				case SCENE_ID_IDOLSELECT: {
						createParam = new CIdolSelect.CIdolSelectCreateParam ();
						((CIdolSelect.CIdolSelectCreateParam)createParam).m_iBackSceneID = 11;
						break;
				}
				// Passes a settings parameter with m_bTestPlay set as the back parameter. When the
				// music scene returns here, eMENU_IN reopens the tap-timing screen.
				case SCENE_ID_MUSIC_MAIN: {
						//testplay時は戻ってきた時に設定画面を表示する為、パラメータをつなげる必要がある
						testplayParam = new CSetting.CSettingCreateParam ();
						((CSetting.CSettingCreateParam)testplayParam).m_bTestPlay = true;

						createParam = new CMusicMainReboot.CMusicMainCreateParam ();
						((CMusicMainReboot.CMusicMainCreateParam)createParam).m_BackSceneID = 11;
						((CMusicMainReboot.CMusicMainCreateParam)createParam).m_BackParameter = testplayParam;
						((CMusicMainReboot.CMusicMainCreateParam)createParam).m_isNetwork = false;
						((CMusicMainReboot.CMusicMainCreateParam)createParam).m_isSettingCheck = true;

						//タップタイミングは楽曲メインに遷移する時点で保存
						CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
						// Only the tap timing is persisted on this path, together with the value
						// to restore, so Load can rebuild m_TapTimingSave after returning.
						user.tapTiming = m_TapTiming.m_TimingNum;
						user.tapTimingPrev = m_TapTimingSave;
						CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

						fade_color_black = true;
						break;
				}
				case 28: {
						
						fade_color_black = true;
						break;
				}
				}
						
						//終了処理
						m_Volume.Release ();
						m_LivePart.Release();
			
						CMonoSingleton<CSceneManager>.Instance.ChangeScene (m_iNextSceneID, createParam, fade_color_black, fade_time);
						// eMAX has no case in Update, so this is the last frame that drives the
						// scene.
						m_Progress = ePROG.eMAX;
			
						break;
				}
		}
		
		// ﾈｯﾄﾜｰｸﾘｸｴｽﾄ開始
		private bool FuncStartNetwork ()
		{
				// Sends the start request once, then reports done on the next call. Update skips
				// frames while m_Network.isRequest() is true, so step 1 runs only once that guard
				// lets Update through.
				switch (m_iSubProgress) {
				case 0:
						m_Network.Request ((int)CSettingNetwork.eREQUEST_TYPE.eREQUEST_START);	//スタート
						m_iSubProgress++;
						break;
			
				case 1:
						return true;		
				}
		
				return false;
		}

		// ﾃｰﾌﾞﾙ読み込み.
		private bool FuncLoadTable ()
		{
				// Queues the three settings tables, then returns true on the first call where the
				// table manager's isLoad() is false.
				switch (m_iLoadProg) {
						case 0:
								//------テーブル系ロード指定------------------------------------------------		
								CMonoSingleton<CTableManager>.Instance.LoadRequest (CTableManager.eTABLE_TYPE.eSETTING_JUDGE_SE);
								CMonoSingleton<CTableManager>.Instance.LoadRequest (CTableManager.eTABLE_TYPE.eSETTING_EFFECT_AMOUNT);
								CMonoSingleton<CTableManager>.Instance.LoadRequest (CTableManager.eTABLE_TYPE.eSETTING_VOICE_SAMPLE);
								m_iLoadProg++;
								break;
			
						case 1:
								//------終了待ち------
								if (CMonoSingleton<CTableManager>.Instance.isLoad ()) {
										break;
								}
			
								return true;
				}

				return false;
		}
		
		//テーブル情報保持解除
		private void ReleaseTable ()
		{
				// Releases the same three tables that FuncLoadTable requested.
				CMonoSingleton<CTableManager>.Instance.ReleaseTable (CTableManager.eTABLE_TYPE.eSETTING_JUDGE_SE, false);
				CMonoSingleton<CTableManager>.Instance.ReleaseTable (CTableManager.eTABLE_TYPE.eSETTING_EFFECT_AMOUNT, false);
				CMonoSingleton<CTableManager>.Instance.ReleaseTable (CTableManager.eTABLE_TYPE.eSETTING_VOICE_SAMPLE, false);
		}
		
		// アセットバンドル情報保持解除.
		private void ReleaseDownloadManager ()
		{
				// Index i is cast to eDownload_Mode. The normal mode only has its list cleared,
				// while every other index from 0 to 3 has its data released.
				for (int i = 0; i < 4; i++) {
						if (i == (int)CDownloadManager.eDownload_Mode.eDM_NORMAL) {
								CMonoSingleton<CDownloadManager>.Instance.ClearDownloadDataList (CDownloadManager.eDownload_Mode.eDM_NORMAL);
						} else {
								CMonoSingleton<CDownloadManager>.Instance.ReleaseDownloadData (( CDownloadManager.eDownload_Mode)i);
						}
			
				}
				
				CMonoSingleton<CDownloadManager>.Instance.ReleaseRequestClass ();
		}
		
		private bool FuncPopup ()
		{
				// Sub-steps: build and show the popup, wait for its entrance, wait for a button,
				// then wait for its exit and act on the choice.
				switch (m_iSubProgress) {
				case 0:
						if (IsPlaySceneAnim ()) {
								string view_message = string.Empty;
								CPopup.ePOPUP_TYPE iType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;

								// Result and cancel-complete popups offer only OK. The start popup
								// uses fixed text instead of m_PopupText. All other popups are
								// YES/NO.
								if (m_iPopupType == (int)ePOPUP.eDOWNLOAD_END ||
										m_iPopupType == (int)ePOPUP.eAUTOTAP_END ||
										m_iPopupType == (int)ePOPUP.eDOWNLOAD_CANCEL_END) {
										view_message = m_PopupText [m_iPopupType];
										iType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;

								} else if (m_iPopupType == (int)ePOPUP.eDOWNLOAD_STRAGE) {
										// The storage entry is used as a format string, with the
										// total update size (for example "1.50MByte") as its first
										// argument.
										view_message = string.Format (m_PopupText [m_iPopupType], GetTotalDownloadSizeString ());
										iType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;

								} else if (m_iPopupType == (int)ePOPUP.eDOWNLOAD_START) {
										view_message = "音声データの状態をチェックします。\n\n新しいデータがあった場合はダウンロードを\n開始します。よろしいですか？\n\n※音声データのダウンロードは\n　Wi-Fi環境での実行を推奨します。";
								} else {
										view_message = m_PopupText [m_iPopupType];
										iType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
								}
								m_Popup.Create (view_message, iType);
								m_Popup.PlayViewAnimation (true);

								m_iSubProgress++;
						}
						break;

				case 1://準備待ち
						// Waits until the popup reports IsPlayingAnimation true before unmasking
						// input.
						if (!m_Popup.IsPlayingAnimation ()) {
								break;
						}

						CMonoSingleton<CControlMask>.Instance.SetActive (false);
			
						m_iSubProgress++;
						break;

				case 2://ボタン待ち
						// As soon as any button is reported, input is masked again and the exit
						// animation starts.
						if (m_Popup.GetPushButton () != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE) {
								CMonoSingleton<CControlMask>.Instance.SetActive (true);
								m_Popup.PlayViewAnimation (false);
				
								m_iSubProgress++;
						}
						break;

				case 3:
						if (!m_Popup.IsPlayingAnimation ()) {
								return false;
						}

						CMonoSingleton<CControlMask>.Instance.SetActive (false);

						// Defaults back to eMAIN; only OK on the tap-timing or auto-tap popups
						// moves elsewhere. A non-OK button has no further effect.
						m_Progress = ePROG.eMAIN;
			
						if (m_Popup.GetPushButton () == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK) {
				
								switch ((ePOPUP)m_iPopupType) {
								case ePOPUP.eTAP_TIMING:
										CMonoSingleton<CControlMask>.Instance.SetActive (true);
										// Remembers the value before editing so the back button
										// can restore it.
										m_TapTimingSave = m_TapTiming.m_TimingNum;
										m_bChangeTap = true;
										m_Progress = ePROG.eCHANGE_TAP;
										break;
									
								case ePOPUP.eAUTOTAP_END:
										m_Progress = ePROG.eTAP_TIMING;
										// Clearing the auto end flag stops eTAP_TIMING from
										// reopening this popup on the next frame.
										m_TapTimingAuto.m_bEndFlag = false;
										break;
									
								case ePOPUP.eDOWNLOAD_START://音声DL開始
										CMonoSingleton<CControlMask>.Instance.SetActive (true);
										// UpdateDownLoad picks this up on the next frame, and the
										// mask stays on until its check finishes.
										m_bDownloadStart = true;
										break;
									
								case ePOPUP.eDOWNLOADING://なし
										break;
									
								case ePOPUP.eDOWNLOAD_END://ダウンロード終了
										// Refreshes the download button with whether any update is
										// still needed.
										m_Athor.m_bVoiceDL = CMonoSingleton<CDownloadManager>.Instance.NeedUpdateResource (); //音声DLを可能に
										m_Athor.SetNow();
										break;
									
								case ePOPUP.eDOWNLOAD_CANCEL://ダウンロードキャンセル
										// Seen by UpdateDownLoad step 3, which then calls Cancel.
										m_bDownloadCancel = true;
										break;
									
								case ePOPUP.eDOWNLOAD_CANCEL_END://ダウンロードキャンセル完了
										break;
									
								case ePOPUP.eDOWNLOAD_STRAGE://ストレージなしで何もしない
										break;
								}
						}

						break;
				}
		
				return false;
		}

		// ストレージの空き容量確認
		private bool GetAvailableStrage ()
		{
				CStorage iStorage = new CStorage ();
		
				// Fails when the pending update size is at least the free space. For example, 200
				// MB needed with 200 MB free fails, and with 201 MB free it passes.
				if (CMonoSingleton<CDownloadManager>.Instance.GetUpdateSumSize () >= (ulong)iStorage.GetAvailableSize ()) {
						return false;
				}

				return true;
		}

		private bool FuncChangeTap ()
		{
				// Moves between the settings menu and the tap-timing screen; m_bChangeTap true
				// means entering and false means leaving.
				switch (m_iSubProgress) {
				case 0:	//終了待ち
						// Step 0 only waits one frame.
						m_iSubProgress++;
						break;

				case 1	://ボタン押した瞬間 or メイン画面に戻る時
						if (m_bChangeTap) {
								// BGMストップ
								CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_BGM);

								// On a test-play return the menu and status were never shown, so
								// only the back button is brought in.
								if (((CSetting.CSettingCreateParam)m_CreateParam).m_bTestPlay) {
										//戻るボタンを出力
									CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation (true);
								} else {
										//ヘッダ出力
										CMonoSingleton<CCommonMenu>.Instance.PlayAnimation (false);
										CMonoSingleton<CCommonStatus>.Instance.PlayAnimation (false);	
								}

								m_Main.PlayAnimation (false);

						} else {
								//BGMスタート
								int iBGMIndex = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam ().mst_class_id - 1;
								CMonoSingleton<CSoundManager>.Instance.Play (CSoundManager.eSoundType.eST_BGM, 5, 
			                                        CDefine.ClassBGMList [iBGMIndex]);

								// Clears the decision flag so that eTAP_TIMING does not end at
								// once on the next visit.
								m_TapTiming.m_bEndFlag = false;
								m_TapTiming.PlayAnimation (false);
						}

						m_iSubProgress++;
						break;
			

				case 2://アニメが終わるのを待つ
						if (!IsPlaySceneAnim ()) {
								break;
						}
			
						m_iSubProgress++;
						break;
					
				case 3://非表示するボタンを移動してから、アニメーションさせる
						// Refreshes the slider from m_TimingNum, which the back button or the auto
						// measurement may have changed.
						m_TapTiming.SetNow ();
			
						if (m_bChangeTap) {
								m_TapTiming.PlayAnimation (true);
						} else {
								CMonoSingleton<CCommonMenu>.Instance.PlayAnimation (true);
								CMonoSingleton<CCommonStatus>.Instance.PlayAnimation (true);
				
								m_Main.PlayAnimation (true);
						}
			
						m_iSubProgress++;
						break;

				case 4://アニメが終わるのを待つ
						if (!IsPlaySceneAnim ()) {
								break;
						}
			
						if (m_bChangeTap) {
								// The test-play flag is consumed here so later visits take the
								// normal path; in that case the auto-tap control is set up without
								// its entrance animation.
								if (((CSetting.CSettingCreateParam)m_CreateParam).m_bTestPlay) {
										((CSetting.CSettingCreateParam)m_CreateParam).m_bTestPlay = false;

										m_TapTimingAuto.SetStartSetting (CAutoTapTiming.eSTART_MODE.eAUTO, false);
								} else {
										m_TapTimingAuto.SetStartSetting (CAutoTapTiming.eSTART_MODE.eAUTO, true);
										m_TapTimingAuto.PlayAnimation (true);
								}
						}

						CMonoSingleton<CControlMask>.Instance.SetActive (false);
			
						return true;
				}
		
				return false;
		}
		
		private bool FuncTapTiming ()
		{
				// True once the tap-timing decision button has been pressed.
				return m_TapTiming.m_bEndFlag;
		}
		
		// ダウンロード処理.
		private void UpdateDownLoad ()
		{
				// Voice download steps: check the resource list, verify storage, show the progress
				// window, download with a live gauge, then report completion or cancellation by
				// popup.
				if (m_bDownloadStart == false) {
						return;
				}

				switch (m_iDownloadProgress) {
				case 0:
						// The network check is on only while the resource list is fetched, and it
						// is turned off once that succeeds.
						CMonoSingleton<CNetworkManager>.Instance.SetNetworkCheck (true);
			
						CDownloadManager dl = CMonoSingleton<CDownloadManager>.Instance;
						dl.DownloadResourceListAndCheckResource(CDownloadManager.eDownload_Mode.eDM_VOICE);
						m_iDownloadProgress++;
					break;
			
				case 1:
					if(CMonoSingleton<CDownloadManager>.Instance.IsEnd ()==false){
								break;
					}

					// Any file error stops the sequence and resets its step without a popup.
					if(CMonoSingleton<CDownloadManager>.Instance.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None){
							m_bDownloadStart=false;
							m_iDownloadProgress=0;
							break;
					}

					CMonoSingleton<CNetworkManager>.Instance.SetNetworkCheck(false);
					
					// Already up to date: stop without showing the download window and refresh the
					// button.
					if(!CMonoSingleton<CDownloadManager>.Instance.NeedUpdateResource()){
							//最新データ！
							CMonoSingleton<CControlMask>.Instance.SetActive(false);
							m_bDownloadStart=false;
							m_iDownloadProgress=0;

							//ボタンの見た目変更
							m_Athor.m_bVoiceDL = CMonoSingleton<CDownloadManager>.Instance.NeedUpdateResource(); //音声DLを可能に
							m_Athor.SetNow();
							break;
					}

					//ストレージチェック
					if(!GetAvailableStrage()){
						// Not enough space: stop and open the storage popup. m_iSubProgress is
						// zeroed here because this change happens before Update takes
						// iPrevProgress.
						CMonoSingleton<CControlMask>.Instance.SetActive(true);
						m_bDownloadStart=false;
						m_iDownloadProgress = 0;
						m_Progress = ePROG.ePOPUP;
						m_iSubProgress = 0;
						m_iPopupType = (int)ePOPUP.eDOWNLOAD_STRAGE;
						break;
					}
					
						//準備完了
						m_bDownloadCancel=false;
						
						//プログレスとか初期化
						m_DownloadBar.transform.localScale = new Vector3(0, 1, 1);
						m_DownloadLabel.text = string.Empty;
						
						//ダウンロード中寄りを出す
						m_Download.PlayAnimation(true);
						m_iDownloadProgress++;
						
						break;
					
			// Waits for the download window's entrance before unmasking input and starting the
			// transfer.
			case 2:
						//アニメが終わるのを待つ
						if (!IsPlaySceneAnim ()) {
								break;
						}
						
						//操作不能
						CMonoSingleton<CControlMask>.Instance.SetActive (false);
						
						//開始
						CMonoSingleton<CDownloadManager>.Instance.DownloadResource (CDownloadManager.eDownload_Mode.eDM_VOICE);
						m_iDownloadProgress++;
					break;
					
				case 3:
					// While the transfer runs, a pending cancel calls Cancel every frame.
					// Otherwise the gauge shows updated over total; for example, 30 MB of 120 MB
					// gives scale 0.25 and "25%".
					if(!CMonoSingleton<CDownloadManager>.Instance.IsEnd()){
						if(m_bDownloadCancel){
							CMonoSingleton<CDownloadManager>.Instance.Cancel();
						}else{
							//ゲージ更新
							float fRatio = (float)CMonoSingleton<CDownloadManager>.Instance.GetUpdatedSize() / (float)CMonoSingleton<CDownloadManager>.Instance.GetUpdateSumSize();
							
							Vector3 scale = m_DownloadBar.transform.localScale;
							scale.x = fRatio;
							m_DownloadBar.transform.localScale = scale;
							
							//数値を更新
							m_DownloadLabel.text = ((int)(fRatio*100)).ToString() + "%";
						}
					}
					else
					{
						// On success the download window is hidden and input stays masked until
						// step 4 shows the result popup.
						if(CMonoSingleton<CDownloadManager>.Instance.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None){
							m_bDownloadStart=false;
							m_iDownloadProgress=0;
						}else{
							//アニメーション
							m_Download.PlayAnimation(false);
							
							//操作不能解除
							CMonoSingleton<CControlMask>.Instance.SetActive(true);	// コントロールマスク解除
							m_iDownloadProgress++;
						}
					}
					break;
					
				case 4:
					// Waits for IsEnd again after the window exit has started.
					if(CMonoSingleton<CDownloadManager>.Instance.IsEnd()==false){
						break;
					}
					
					if(CMonoSingleton<CDownloadManager>.Instance.GetFileErrorType() != CDownloadManager.eFile_Error_Type.eError_None){
						m_bDownloadStart=false;
						m_iDownloadProgress=0;
					}
					else
					{
						m_bDownloadStart = false;
						m_iDownloadProgress = 0;
						
						// The popup shown depends on whether a cancel was requested;
						// m_iSubProgress is zeroed for the same reason as in the storage case.
						if(m_bDownloadCancel){
							m_iPopupType = (int)ePOPUP.eDOWNLOAD_CANCEL_END;
							m_Progress = ePROG.ePOPUP;
							m_iSubProgress = 0;

						}else{
								m_iPopupType = (int)ePOPUP.eDOWNLOAD_END;
								m_Progress = ePROG.ePOPUP;
								m_iSubProgress = 0;
						}
					}
					break;
				}
		}
		
		//----ボタンここから
		public void AutoButton ()
		{
				// Starts the auto measurement in manual mode; eTAP_TIMING watches its end flag.
				m_TapTimingAuto.SetStartSetting (CAutoTapTiming.eSTART_MODE.eMANUAL, true);
				m_TapTimingAuto.PlayAnimation (true);
		}

		public void TestPlayButtonDD ()
		{
				// Prepares the music data for a test play, then only sets m_iNextSceneID; the
				// eMAIN state performs the scene change.
				CMusicParameter music = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter> (CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
				music.Clear ();
				CMonoSingleton<CParamManager>.Instance.m_MusicListParam.SetMusicIDSelectParam (1, 1, 1);	
				// テストプレイは選んだセットが無いので、アイドルが着ているセットで
				music.m_SelectWearSetNum = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam ().wear_set_num;
		
				CMonoSingleton<CControlMask>.Instance.SetActive (true);
		
				m_iNextSceneID = SCENE_ID_MUSIC_MAIN;
				m_Progress = ePROG.eMAIN;
		}
		
		public void TestPlayButtonSS ()
		{
				CMusicParameter music = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter> (CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
				music.Clear ();
				// Same as TestPlayButtonDD except for the second argument here.
				CMonoSingleton<CParamManager>.Instance.m_MusicListParam.SetMusicIDSelectParam (1, 2, 1);		
				music.m_SelectWearSetNum = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam ().wear_set_num;
		
				CMonoSingleton<CControlMask>.Instance.SetActive (true);
		
				m_iNextSceneID = SCENE_ID_MUSIC_MAIN;
				m_Progress = ePROG.eMAIN;
		}
		
		public void DownloadCancelButton ()
		{
				// Opens the cancel confirmation. The download keeps running underneath, because
				// UpdateDownLoad does not depend on m_Progress.
				m_iPopupType = (int)ePOPUP.eDOWNLOAD_CANCEL;
				m_Progress = ePROG.ePOPUP;
		}
		
		//----非データ保持のオブジェクト関連をInとOut
		private void PlaySceneAnim (bool a_bIn)
		{
				//n秒後にメニュー、モード、プロフィールを出力
				if (a_bIn) {
						// Menu and status are only ever animated in; an out call affects only the
						// back button and the main window.
						CMonoSingleton<CCommonMenu>.Instance.PlayAnimation (a_bIn);
						CMonoSingleton<CCommonStatus>.Instance.PlayAnimation (a_bIn);
				}

				//戻るボタン
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(a_bIn);

				m_Main.PlayAnimation (a_bIn);
		}
		
		private bool IsPlaySceneAnim ()
		{
				// True only when all six animations report finished. The download window and
				// tap-timing control are included, so their transitions also hold back any step
				// that waits here.
				if (!CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation ()) {
						return false;
				}
				if (!CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation ()) {
						return false;
				}
				if (!CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation ()) {
						return false;
				}
				if (!m_Main.IsPlayingAnimation ()) {
						return false;
				}

				if (!m_TapTiming.IsPlayingAnimation ()) {
						return false;
				}
				if (!m_Download.IsPlayingAnimation ()) {
						return false;
				}
		
				return true;
		}

		//設定を読み込む
		private void Load ()
		{
				// Loads user data from storage, then pushes each group into its UI component and
				// calls SetNow so the widgets show it.
				CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter> (CSaveDataManager.eDATA_TYPE.eUSER_DATA);
				CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter> (CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		
				//Volume
				m_Volume.m_MusicVol = user.musicVolume;
				m_Volume.m_VoiceVol = user.voiceVolume;
				m_Volume.m_SeVol = user.seVolume;
				m_Volume.SetNow ();

				//ライブ設定
				m_LivePart.m_JudgeSeType = user.judgeSeType;
				m_LivePart.m_CutinPlay = user.cutinPlay;
				m_LivePart.m_EffectType = user.effectType;
				m_LivePart.SetNow ();

				//通知
				m_Notice.m_bAllNotice = user.noticeAll;
				m_Notice.m_bGenkiNotice = user.noticeGenki;
				m_Notice.m_bEventNotice = user.noticeEvent;
				m_Notice.SetNow ();

				//タッチタイミング
				m_TapTiming.m_TimingNum = user.tapTiming;
				m_TapTimingSave = user.tapTimingPrev;
				m_TapTiming.SetNow ();
		
				//クレジット
				m_Athor.m_bAutoDL = (user.autoVoiceDownload == 0 ? false : true);
				m_Athor.SetNow ();

				// autoVoiceDownload 0 reads as off and any other value as on; the result is also
				// mirrored into the option parameters.
				CMonoSingleton<CParamManager>.Instance.m_OptionParam.AutoVoiceDownload = m_Athor.m_bAutoDL;
		}

		private void Save ()
		{
				// Writes the UI values back into the cached user data and the option parameters.
				// tapTimingPrev is not written here, only on the test-play path.
				CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter> (CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		
				user.musicVolume = m_Volume.m_MusicVol;
				user.voiceVolume = m_Volume.m_VoiceVol;
				user.seVolume = m_Volume.m_SeVol;

				//ライブ設定
				user.judgeSeType = m_LivePart.m_JudgeSeType;
				user.cutinPlay = m_LivePart.m_CutinPlay;
				user.effectType = m_LivePart.m_EffectType;

				//通知
				user.noticeAll = m_Notice.m_bAllNotice;
				user.noticeGenki = m_Notice.m_bGenkiNotice;
				user.noticeEvent = m_Notice.m_bEventNotice;
		
				//タッチタイミング保持
				user.tapTiming = m_TapTiming.m_TimingNum;

				//クレジット
				user.autoVoiceDownload = (m_Athor.m_bAutoDL ? 1 : 0);

				//情報を保持
				CMonoSingleton<CParamManager>.Instance.m_OptionParam.AutoVoiceDownload = m_Athor.m_bAutoDL;
				CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeBGM = m_Volume.m_MusicVol;
				CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeVoice = m_Volume.m_VoiceVol;
				CMonoSingleton<CParamManager>.Instance.m_OptionParam.VolumeSe = m_Volume.m_SeVol;

				CMonoSingleton<CSaveDataManager>.Instance.Save (CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		}
	
		//DL容量をstringで取得
		private string GetTotalDownloadSizeString ()
		{
				string Str = string.Empty;

				// Picks the largest unit whose integer quotient is nonzero. For example, 1,572,864
				// bytes gives 1536 KB, 1 MB and 0 GB, so "1.50MByte"; 500 bytes gives "500Byte".
				ulong nDLSum = CMonoSingleton<CDownloadManager>.Instance.GetUpdateSumSize ();
		
				if ((nDLSum / 1024 / 1) <= 0) {
						//B.
						Str = nDLSum.ToString () + "Byte";
				} else if ((nDLSum / 1024 / 1024) <= 0) {
						//KB.
						Str = string.Format ("{0:f2}KByte", (float)nDLSum / 1024);
				} else if ((nDLSum / 1024 / 1024 / 1024) <= 0) {
						//MB
						Str = string.Format ("{0:f2}MByte", (float)nDLSum / 1024 / 1024);
				} else {
						//GB
						Str = string.Format ("{0:f2}GByte", (float)nDLSum / 1024 / 1024 / 1024);
				}
		
				return Str;
		}


		/// <param name="a_Back">戻るボタン</param>
		public void TouchBackButton (CBackButtonView a_Back)
		{
			// In the tap-timing screen, back discards the edit by restoring m_TapTimingSave and
			// leaving through eCHANGE_TAP. m_iSubProgress is zeroed because this runs outside
			// Update's reset.
			if (m_Progress == ePROG.eTAP_TIMING) {
				m_TapTiming.m_TimingNum=m_TapTimingSave;

					CMonoSingleton<CControlMask>.Instance.SetActive (true);
					m_bChangeTap = false;
					m_Progress = ePROG.eCHANGE_TAP;
					m_iSubProgress = 0;
					m_iNextSceneID = -1;
			} else {
				CMonoSingleton<CControlMask>.Instance.SetActive (true);
				// Elsewhere, back requests a scene change that the eMAIN state carries out.
				m_iNextSceneID = 2;
			}
		}
		/// <param name="a_menu">メニュー</param>
		public void ChangeScene (CCommonMenu a_menu)
		{
				CMonoSingleton<CControlMask>.Instance.SetActive (true);
				// The scene change is only requested here; eMAIN performs it on the next Update.
				m_iNextSceneID = a_menu.m_SceneID;
		
				Debug.Log ("Change Scene:" + a_menu.m_SceneID);
		}
		/// <param name="a_status">ステータス</param>
		public void ChangeStatusScene (CCommonStatus a_status)
		{
				CMonoSingleton<CControlMask>.Instance.SetActive (true);
				m_iNextSceneID = a_status.m_SceneID;
		
				Debug.Log ("Change Scene:" + a_status.m_SceneID);
		}
		#endregion
}
