/*
 * Runs the login bonus screen as a state machine that advances once per frame. Play moves it out
 * of idle. Update then sends a start request, checks that bonus data exists, loads a table, a
 * render texture, a character model and the thumbnail atlases, builds one panel per bonus entry,
 * and plays the panels one after another behind a black overlay. A fade-in before the first panel
 * and a fade-out after the last set a rendering flag, which LateUpdate clears once the fade
 * manager stops fading. The end state waits for the overlay, the panels and the fade to finish,
 * then releases everything and returns to idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLoginBonus : MonoBehaviour {

	//================================================================================
	//!	管理.
	//================================================================================
	enum ePROG
	{
		/// <summary>
		/// Idle state: Update does nothing here. Play leaves it, and eCHECK and eEND return to it.
		/// </summary>
		eINIT,	//!< 初期化.
		eSTART,	//!< 開始.
		eCHECK,	//!< データチェック.
		eTABLE,	//!< テーブル開始.
		eCREATE,	//!< 画面作成.
		eCHARA,	//!< キャラクターモデル
		eRESOURCE,	//!< リソース更新.
		ePLAY,	//!< 再生.
		ePLAY_WAIT,	//!< 再生中.
		eEND,	//!< 終了.
		eMAX,
	};

	public CLoginBonusNetwork m_Network;

	//================================================================================
	//!	リソース.
	//================================================================================
	public CLoginBonusPanel m_Base;												//!< リソース.
	public CLoginBonusBlack m_Black;											//!< リソース.
	/// <summary>
	/// Turned on by Play and off when the first panel plays or when no bonus data exists, so it
	/// covers the whole loading phase.
	/// </summary>
	public GameObject m_CtrlMask;
	public GameObject m_AttachRoot;
	public GameObject m_Model;													//!< キャラクターモデル.
	public CLoginBonusChara m_Chara;
	public CRenderTexture m_RenderTexture;	//!< レンダーテクスチャ.
	public Camera m_Camera;																		//!< カメラコンポーネント.
	private List<CLoginBonusPanel> m_Panel = new List<CLoginBonusPanel>();  		//!< パネル.

	ePROG m_Progress;
	/// <summary>
	/// Index into m_Panel. Only ReleasePanel resets it to 0, which ePLAY relies on to fade in just
	/// once.
	/// </summary>
	int m_iNowPanel;															//!< 再生中のパネル.
	/// <summary>
	/// Set by StartRenderTex and cleared by UpdateRenderTex when the fade ends. eEND waits for it
	/// to be false.
	/// </summary>
	bool m_bRenderingStart;
	/// <summary>
	/// The model's layer, saved before SetRenderObject so that UpdateRenderTex can restore it.
	/// </summary>
	int m_iBackupLayerNum;														//!< バックアップレイヤー番号.
	/// <summary>
	/// Resource manager handles, one per loaded atlas and in the same order as m_ThumAtlasNum.
	/// ReleaseResource unloads each one.
	/// </summary>
	private List<int> m_iLoadID = new List<int>();													//!< 読み込みＩＤ.
	/// <summary>
	/// Step of LoadResource: 0 collects ids, 1 requests an atlas, 2 waits for it, 3 finishes.
	/// </summary>
	int m_iLoadProgress;
	int m_iLoadOffset;
	/// <summary>
	/// m_ThumAtlas[k] is the atlas loaded for resource id m_ThumAtlasNum[k]. Both lists are passed
	/// together to each panel's Setup.
	/// </summary>
	private List<UIAtlas> m_ThumAtlas = new List<UIAtlas>();
	private List<int> m_ThumAtlasNum = new List<int>();

	//------------------------------------------------------------------------------
	// 関数:Start
	// 概要:Start
	//------------------------------------------------------------------------------
	void Start()
	{
		m_Panel.Clear();
		m_iLoadID.Clear();
		m_ThumAtlas.Clear();
		m_ThumAtlasNum.Clear();

		m_Progress = ePROG.eINIT;
		m_iNowPanel = 0;
		m_bRenderingStart = false;
		m_iBackupLayerNum = 0;
    m_iLoadProgress = 0;
    m_iLoadOffset = 0;
	}

	//------------------------------------------------------------------------------
	// 関数:Update
	// 概要:更新.
	//------------------------------------------------------------------------------
	void Update()
	{
		// While a request is pending, no state advances, so eCHECK reads the login data only after
		// the server answers.
		if (m_Network.isRequest()) { return; }

		switch (m_Progress) {

		// 初期化.
		case ePROG.eINIT:
			break;

		// 開始.
		case ePROG.eSTART:
			m_Network.Request((int)CLoginBonusNetwork.eREQUEST_TYPE.eREQUEST_START );
			// Increments depend on the declaration order of ePROG, so reordering the enum changes
			// the flow.
			m_Progress ++;
			break;

		// データチェック.
		case ePROG.eCHECK:
			// With zero entries the mask is dropped and the machine returns to idle before
			// anything is loaded, so nothing needs releasing.
			if (CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetLoginBonusDataMax() == 0) {
				//データが無い場合.
				m_CtrlMask.SetActive(false);
				m_Progress = ePROG.eINIT;
			}else{
				m_Progress ++;
			}
			break;
			
		// テーブル開始.
		case ePROG.eTABLE:
			m_Camera.enabled = true;
			//フェード初期化.
			CMonoSingleton<CRenderTexFadeManager>.Instance.m_RenderCamera = m_RenderTexture.m_RenderCamera;

			//テーブル.
			CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_WEAR);
			m_Progress ++;
			break;
			
		// キャラ読み込み.
		case ePROG.eCREATE:
			// isLoad is true while the table is still loading, and this step repeats every frame
			// until it is false.
			if (CMonoSingleton<CTableManager>.Instance.isLoad()) {
				break;
			}

			// Retried each frame until CreateRenderTex returns true.
			if(!CMonoSingleton<CRenderTexFadeManager>.Instance.CreateRenderTex(Screen.width,Screen.height)) {
				break;
			}
		
			//キャラモデル
			m_Chara.LoadRequest();

			m_Progress ++;
			break;

		// キャラ読み込み待ち.
		case ePROG.eCHARA:
			// IsLoad stays true until CLoginBonusChara.Update has instantiated the model.
			if (m_Chara.IsLoad()) {
				break;
			}
		                	
			m_Progress ++;
			break;

		// リソース更新.
		case ePROG.eRESOURCE:
			// LoadResource advances one step per call, so this state lasts several frames. Panels
			// are built only afterwards because Setup needs the loaded atlases.
			if (LoadResource() == false) {
				break;
			}
			CreatePanel();
			m_Progress ++;
			break;
			
		// 再生.
		case ePROG.ePLAY:
			if( m_iNowPanel == 0){
				// Convert.ToInt32(false) is 0, which selects a 0.5 second fade-in. This happens
				// only for the first panel.
				StartRenderTex(System.Convert.ToInt32(false),0.5f);
			}
			m_CtrlMask.SetActive(false);

			//パネル表示.
			m_Panel[m_iNowPanel].Play();
			m_Black.PlayAnimation(true);
			m_Progress ++;
			break;
			
		// 再生中.
		case ePROG.ePLAY_WAIT:
			// With 3 panels, the index runs 0, 1, 2 through ePLAY and ePLAY_WAIT. After the third
			// finishes, the index is 3, which is not less than Count 3, so the fade-out (true
			// becomes 1) and the overlay out-animation start.
			if (m_Panel[m_iNowPanel].IsPlay() == false) {
				m_iNowPanel ++;
				if (m_Panel.Count <= m_iNowPanel) {
					StartRenderTex(System.Convert.ToInt32(true),0.2f);
					
					m_Black.PlayAnimation(false);
					m_Progress ++;
				}else{			
					m_Progress = ePROG.ePLAY;
				}
			}
			break;
			
		// 終了.
		case ePROG.eEND:
			// Teardown waits for two things: the overlay and every panel report their animations
			// finished, and LateUpdate has cleared the rendering flag after the fade-out.
			if( IsPlayingAnimation() == true){
				if( m_bRenderingStart == false){
					m_Camera.enabled = false;
					ReleasePanel();
					ReleaseResource();
					m_Chara.Release();
					// Back to idle so Play can run again. m_iLoadProgress was already reset to 0
					// by LoadResource.
					m_Progress = ePROG.eINIT;
				}
			}
			break;
		}
	}

	//------------------------------------------------------------------------------
	// 関数:LateUpdate
	// 概要:レイト更新処理.
	//------------------------------------------------------------------------------
	void LateUpdate()
	{
		// Runs after Update each frame, so a fade that ends is noticed in the same frame.
		UpdateRenderTex();
	}

	//------------------------------------------------------------------------------
	// 関数:Play
	// 概要:デイリーボーナス画面再生.
	// 引数:nothing.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	public void Play() {
		// Ignored unless idle, so calling it again while the screen runs does not restart it.
		if( m_Progress != ePROG.eINIT) {
			return;
		}
		m_CtrlMask.SetActive(true);
		m_Progress = ePROG.eSTART;
	}

	//------------------------------------------------------------------------------
	// 関数:IsPlay
	// 概要:デイリーボーナス画面が再生中か.
	// 引数:nothing.
	// 戻値:再生中か.
	//------------------------------------------------------------------------------
	public bool IsPlay() {
		// True from Play until eEND finishes or eCHECK finds no data.
		return !(m_Progress == ePROG.eINIT);
	}
	
	//------------------------------------------------------------------------------
	// 関数:LoadResource
	// 概要:リソース更新.
	// 引数:nothing.
	// 戻値:更新完了か.
	//------------------------------------------------------------------------------
	bool LoadResource()
	{
		// Singletonキャッシュ
		CResourceManager resMan = CMonoSingleton<CResourceManager>.Instance;
		bool isTrue = false;	//同じデータがないか。
		int thumResID = 0;

		// Each call runs one step and returns true only when loading is complete. The caller keeps
		// calling until then.
		switch( m_iLoadProgress){
		case 0:
			m_iLoadOffset = 0;
			m_iLoadID.Clear();
			m_ThumAtlas.Clear();
			m_ThumAtlasNum.Clear();

			//同じＩＤは切り捨て
			for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetLoginBonusDataMax(); i++) {
				// Deduplicates resource ids by linear search and drops id 0. For example, ids 5,
				// 5, 0, 7 give m_ThumAtlasNum = [5, 7].
				isTrue = true;
				for (int k = 0; k < m_ThumAtlasNum.Count; k++) {
					if (CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetLoginBonusData(i).resource_id == m_ThumAtlasNum[k]) {
						isTrue = false;
						break;
					}
				}
				if (isTrue && CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetLoginBonusData(i).resource_id != 0) {
					m_ThumAtlasNum.Add(CMonoSingleton<CParamManager>.Instance.m_LoginParam.GetLoginBonusData(i).resource_id);
				}
			}
			// No atlas is needed. m_iLoadProgress stays 0, so the next play starts collecting
			// afresh.
			if( m_ThumAtlasNum.Count == 0){
				return true;
			}
			m_iLoadProgress ++;
			break;
		//アトラス.
		case 1:
			thumResID = resMan.Load(2,m_ThumAtlasNum[m_iLoadOffset]);
			m_iLoadID.Add(thumResID);
			m_iLoadProgress ++;
			break;
		case 2:
			// The atlas is the UIAtlas component of the loaded GameObject. The handle is kept for
			// ReleaseResource.
			if (resMan.IsLoadEnd(m_iLoadID[m_iLoadOffset])){
				GameObject thumAtlas = CMonoSingleton<CResourceManager>.Instance.GetData(m_iLoadID[m_iLoadOffset]) as GameObject;

				m_ThumAtlas.Add(thumAtlas.GetComponent<UIAtlas>());
				m_iLoadOffset ++;
				// Loops back to step 1 for the next id. With two ids the steps run 1, 2, 1, 2, 3.
				if( m_iLoadOffset < m_ThumAtlasNum.Count){
					m_iLoadProgress = 1;
				}else{
					m_iLoadProgress ++;
				}
			}
			break;
		//完了
		case 3:
			// Reset so that the next load starts again from collecting ids.
			m_iLoadProgress = 0;
			return true;
		}
		return false;
	}
	
	//------------------------------------------------------------------------------
	// 関数:ReleaseResource
	// 概要:リソース解放.
	// 引数:nothing.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	void ReleaseResource()
	{
		// Singletonキャッシュ
		CResourceManager resMan = CMonoSingleton<CResourceManager>.Instance;
		// m_iLoadID is not cleared here. Step 0 of the next LoadResource clears it.
		for( int i=0;i<m_iLoadID.Count;i++){
			resMan.Unload(m_iLoadID[i]);
		}
	}
	
	//------------------------------------------------------------------------------
	// 関数:CreatePanel
	// 概要:パネル作成.
	// 引数:nothing.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	void CreatePanel()
	{
		//前の物がのこっていたら消す.
		if (m_Panel.Count > 0) {
			// Panels left over from an earlier run are destroyed before new ones are made.
			for (int i = 0; i < m_Panel.Count; i++) {
				DestroyImmediate(m_Panel[i].gameObject);
			}
			m_Panel.Clear();
		}
		//パネル作る.
		CLoginBonusPanel tLoginBonus;
		CLoginParam local_LoginParam = CMonoSingleton<CParamManager>.Instance.m_LoginParam;

		for (int i = 0; i < local_LoginParam.GetLoginBonusDataMax(); i++) {
			//パネル作成.
			tLoginBonus = (CLoginBonusPanel)Instantiate(m_Base);	// == prefabBase.
			// The copy is activated regardless of the template's own active state.
			tLoginBonus.gameObject.SetActive(true);
			tLoginBonus.transform.parent = m_AttachRoot.transform;
			tLoginBonus.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			tLoginBonus.transform.localScale = new Vector3(1f, 1f, 1f);
			tLoginBonus.Setup(local_LoginParam.GetLoginBonusData(i),m_ThumAtlas,m_ThumAtlasNum);
			m_Panel.Add(tLoginBonus);
		}
	}

	//------------------------------------------------------------------------------
	// 関数:ReleasePanel
	// 概要:パネル解放.
	// 引数:nothing.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	void ReleasePanel()
	{
		for (int i = 0; i < m_Panel.Count; i++) {
			DestroyImmediate(m_Panel[i].gameObject);
		}
		m_Panel.Clear();
		// Resetting the index makes the next run fade in again at panel 0.
		m_iNowPanel = 0;
	}

	//------------------------------------------------------------------------------
	// 関数:IsPlayingAnimation
	// 概要:アニメーション動作中か.
	// 引数:nothing.
	// 戻値:アニメーション動作中か.
	//------------------------------------------------------------------------------
	public bool IsPlayingAnimation(){
		//黒背景のアニメーション
		if( m_Black.IsPlayingAnimation() == false){ return false; }

		//パネルアニメーション
		for (int i = 0; i < m_Panel.Count; i++) {
			// Returns true only when the overlay and every panel report true. With no panels, the
			// result depends on the overlay alone.
			if (m_Panel[i].IsPlayingAnimation() == false) {
				return false;
			}
		}
		return true;
	}

	//------------------------------------------------------------------------------
	// 関数:StartRenderTex
	// 概要:レンダーテクスチャを作成して描画開始.
	// 引数:a_iFadeInOutNum フェード種別(0:イン), a_fFadeTime フェード時間.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	public void StartRenderTex(int a_iFadeInOutNum , float a_fFadeTime)
	{
		//フェードマネージャー
		CRenderTexFadeManager fadeMan = CMonoSingleton<CRenderTexFadeManager>.Instance;
		// Depth 100 while fading; UpdateRenderTex sets it back to 0.
		CMonoSingleton<CRenderTexFadeManager>.Instance.SetCameraDepth(100);
		// 0 means fade-in; any other value means fade-out.
		if( a_iFadeInOutNum == 0){
			fadeMan.FadeIn(a_fFadeTime,0);
		}else{
			fadeMan.FadeOut(a_fFadeTime,0);
		}
		//描画開始
		m_RenderTexture.StartRendering();
		//レイヤー確保・変更
		m_iBackupLayerNum = m_Model.layer;
		m_RenderTexture.SetRenderObject(m_Model);
        // 開始時は非アクティブにしているので、強制的にtrueにする
        if( fadeMan.m_eRenderTexState == CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_IN)
        {
          // The model is activated only when the fade manager is in its fade-in state.
          m_Model.SetActive(true);
        }
        //フェード用のマテリアルを有効にする
        fadeMan.gameObject.SetActive(true);
		//描画開始中フラグ
		m_bRenderingStart = true;
	}

	//------------------------------------------------------------------------------
	// 関数:UpdateRenderTex
	// 概要:フェード中のレンダーテクスチャを描画するために行う処理.
	// 引数:nothing.
	// 戻値:nothing.
	//------------------------------------------------------------------------------
	private void UpdateRenderTex()
	{
		//描画開始中以外は実行しない
		if (m_bRenderingStart == false)
		{
			// Nothing to clean up unless StartRenderTex has run.
			return;
		}
		//フェード管理.
		CRenderTexFadeManager fadeMan = CMonoSingleton<CRenderTexFadeManager>.Instance;

		//フェード中は実行しない
		if (fadeMan.IsFade() == true)
		{
			// Cleanup waits until the fade has finished.
			return;
		}

		//レンダーテクスチャの掃除.
		CMonoSingleton<CRenderTexFadeManager>.Instance.SetCameraDepth(0);
		m_RenderTexture.EndRendering();
		//フェードマネージャーを非表示にして終了
		fadeMan.gameObject.SetActive(false);
		//描画開始フラグをfalse置き
		m_bRenderingStart = false;
		//レイヤー戻し.
		m_Model.SetLayer(m_iBackupLayerNum, true);
        // フェードアウトが終了したら初期化する
        if( fadeMan.m_eRenderTexState == CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_OUT)
        {
          // After a fade-out the model is hidden again, so the next run's fade-in reactivates it.
          m_Model.SetActive(false);
        }
        // Resetting to none keeps a later StartRenderTex or cleanup from seeing the old state.
        fadeMan.m_eRenderTexState = CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_NONE;
	}
}
