/*
 * Runs the friend screen as a per-frame state machine: Update dispatches on m_eProgress to a Func*
 * step routine, and each routine walks m_iSubProgress through its steps, returning true when
 * finished. Update returns early while m_Network has a request in flight, so each step that sends
 * a request resumes only after the reply. UI callbacks (card, search, sort, popup and menu
 * buttons) only store the selected friend or dialog type and switch m_eProgress; the next Update
 * does the work. After a friend action, FuncListReload sends the request, reloads status, then
 * rebuilds the card list and counters. Render-texture fades of the character model start in
 * StartRenderTex and are closed out in LateUpdate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CFriend : CSceneBase
{
	// ダイアログ種類.
	private enum eDIALOG {
		eCANCEL,
		eACCEPT,
		eCUT,

		eMAX,
	};

	// ダイアログテキスト
	[Multiline]
	public string[] m_DialogText = new string[ (int)eDIALOG.eMAX ];
	// ダイアログの種類.
	private int m_iDialogType;

	// 通信を管理するクラス
	public CFriendNetwork m_Network;
	/// <summary>
	/// The card list, card detail panel, search panel and search result panel each get their
	/// callbacks from this class during setup.
	/// </summary>
	public CFriendCodeCardList m_CardList;
	public CFriendCodeCardInfo m_CardInfo;
	public CFriendSearch m_Search;
	public CFriendSearchResult m_Result;
	//　ソートボタンリスト.
	public CButtonList m_Sort;
	//　ポップアップ.
	public CPopup m_Popup;
	// モデルのルートオブジェクト.
	public GameObject m_Model;
	// キャラクター.
	public CLoginBonusChara m_Chara;
	//　全員にCuteボタン.
	public UIButton m_CuteAll;
	//　ファン友人数.
	public UILabel m_FrindNum;
	//　ファン友最大数.
	public UILabel m_FrindMax;
	//　通知.
	public GameObject m_Notice;

	// 進行状態.
	private enum ePROG {
		/// <summary>
		/// Every state from eSEARCH_DECIDE to eCUT is handled by FuncListReload, which picks the
		/// server request from the current value; eMAX is the idle state after a scene change has
		/// been issued.
		/// </summary>
		eNETWORK,
		eSETUP,
		eSETUP_WAIT,
		eFADE_WAIT,
		eUPDATE,
		eCHANGE_SCENE,
		ePOPUP,
		eSEARCH,
		eSEARCH_INPUT,
		eSEARCH_DECIDE,
		eCUTE,
		eCUTE_ALL,
		eACCEPT,
		eREJECT,
		eCANCEL,
		eCUT,

		eMAX,
	};

	/// <summary>
	/// -1 means no scene change is pending; eUPDATE fades to white and leaves once a menu or
	/// back-button handler sets a scene ID here.
	/// </summary>
	private int m_iNextSceneID = -1;
	/// <summary>
	/// Selects which list the cards show; onListSortFunc sets it, and FuncSetup and FuncListReload
	/// rebuild the list with it.
	/// </summary>
	private CFriendParam.eFRIEND_STATUS m_eStatusMode = CFriendParam.eFRIEND_STATUS.eFRIEND;
	/// <summary>
	/// Target of the next friend action: set by card buttons, the cut button and a successful
	/// search, and read for its id by FuncListReload and for its name in popups.
	/// </summary>
	private CAsGetMyFriend m_SelectFriend;

	/// <summary>
	/// Set when an action request returns status codes, so FuncListReload skips the accept popup
	/// and returns straight to eUPDATE.
	/// </summary>
	private bool m_bButtonError;

	private ePROG	m_eProgress;
	/// <summary>
	/// Step counter for the current Func* routine; Update resets it to 0 whenever a routine changes
	/// m_eProgress.
	/// </summary>
	private int		m_iSubProgress;

	/// <summary>
	/// Keeps onSearchButton from starting a second opening coroutine while one is still running.
	/// </summary>
	private bool m_bButtonClick = false;
	/// <summary>
	/// True from StartRenderTex until UpdateRenderTex sees the render-texture fade end.
	/// </summary>
	private bool m_bRenderingStart;

	private int			m_iBackupLayerNum;
	public CRenderTexture m_RenderTexture;

	void Start()
	{
		// Input stays masked until the opening fade and back-button animation finish in
		// eFADE_WAIT.
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive( false );
	}

	//--------------------------------------------------------
	// 進行.
	//--------------------------------------------------------
	void Update()
	{
		// Every step that calls m_Network.Request relies on this early return to wait for the
		// reply before its next step runs.
		if ( m_Network.isRequest() ) {
			// 通信中.
			return;
		}

		// Kept so that a state change made during this frame can be detected below and the step
		// counter reset.
		ePROG	prog = m_eProgress;

		switch ( m_eProgress ) {
		case ePROG.eNETWORK:
			if ( FuncNetwork() ) {
				m_eProgress = ePROG.eSETUP;
			}
			break;

		case ePROG.eSETUP:
			if ( FuncSetup() ) {
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );
				m_eProgress = ePROG.eSETUP_WAIT;
			}
			break;

		// Fades the screen in over 0.3 seconds with the FadeOut call; eFADE_WAIT then waits for
		// the fade to end.
		case ePROG.eSETUP_WAIT:
			CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.3f, 0 );
			m_eProgress = ePROG.eFADE_WAIT;
			break;

		case ePROG.eFADE_WAIT:
			if ( !CMonoSingleton<CFadeManager>.Instance.IsFade() ) {
				// Input is unmasked only once the back-button view's IsPlayingAnimation reports
				// true.
				if ( IsPlayingAnimation() == true ){
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_eProgress = ePROG.eUPDATE;
				}
			}
			break;

		case ePROG.eUPDATE:
			// Handlers change m_iNextSceneID only from this state's point of view; the white fade
			// runs for 0.3 seconds before eCHANGE_SCENE leaves.
			if ( m_iNextSceneID != -1 ) {
				CMonoSingleton<CFadeManager>.Instance.SetColor( 255, 255, 255 );
				CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.3f, 0 );
				m_eProgress = ePROG.eCHANGE_SCENE;
			}
			break;

		case ePROG.eCHANGE_SCENE:
			if ( !CMonoSingleton<CFadeManager>.Instance.IsFade() ) {
			CCreateSceneParameter a_Param = null;
			// Only scene IDs 15, 8, 34 and 1 get creation parameters; any other ID is passed to
			// ChangeScene with a null parameter.
			switch( m_iNextSceneID ) {
			case 15:
				a_Param = new CProfile.CProfileCreateParam();
				CProfile.CProfileCreateParam profile = ( CProfile.CProfileCreateParam )a_Param;
				// Scenes opened from here receive 29 as their back-scene ID.
				profile.m_iBackSceneID = 29;
				profile.m_bOutFade = true;
				break;

			case 8:
				a_Param = new CIdolSelect.CIdolSelectCreateParam();
				CIdolSelect.CIdolSelectCreateParam idol = ( CIdolSelect.CIdolSelectCreateParam )a_Param;
				idol.m_iBackSceneID = 29;
				idol.m_bOutFade = true;
				break;

			case 34:
				a_Param = new CRankingMain.CRankingMainCreateParam();
				CRankingMain.CRankingMainCreateParam ranking = ( CRankingMain.CRankingMainCreateParam )a_Param;
				ranking.m_bFade = true;
				break;

			case 1:
				a_Param = new CHome.CHomeCreateParam();
				CHome.CHomeCreateParam home = ( CHome.CHomeCreateParam )a_Param;
				home.m_bFade = true;
				break;
			}

			// The nickname table and the character are released before leaving; eMAX then keeps
			// Update from doing anything more.
			ReleaseTable();
			m_Chara.Release();
			CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iNextSceneID, a_Param, false, 0f, 0, null );
			m_eProgress = ePROG.eMAX;
			}
			break;

		case ePROG.ePOPUP:
			// FuncPopup sets m_eProgress itself, so its return value is not used.
			if ( FuncPopup() ) {
			}
			break;

		case ePROG.eSEARCH:
			if ( FuncSearch() ) {
				m_eProgress = ePROG.eUPDATE;
			}
			break;

		case ePROG.eSEARCH_INPUT:
			if ( FuncSearchInput() ) {
				m_eProgress = ePROG.eUPDATE;
			}
			break;

		case ePROG.eSEARCH_DECIDE:
		case ePROG.eCUTE:
		case ePROG.eCUTE_ALL:
		case ePROG.eACCEPT:
		case ePROG.eREJECT:
		case ePROG.eCANCEL:
		case ePROG.eCUT:
			// FuncListReload sets the next state itself, so its return value is not used.
			if ( FuncListReload() ) {
			}
			break;
		}

		// Handlers that change m_eProgress outside Update are not seen here, so they rely on
		// m_iSubProgress already being 0; that holds whenever the screen was in eUPDATE, because
		// every return to eUPDATE passes through this reset.
		if ( prog != m_eProgress ) {
			m_iSubProgress = 0;
		}
	}

	void LateUpdate()
	{
		UpdateRenderTex();
	}

	//--------------------------------------------------------
	// 起動時の通信
	//--------------------------------------------------------
	bool FuncNetwork()
	{
		// Each case sends one request and advances; the next case runs only after Update stops
		// waiting on the network.
		switch( m_iSubProgress ) {
		case 0:
			m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_STATUS );
			++m_iSubProgress;
			break;

		case 1:
			m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_START );
			++m_iSubProgress;
			break;

		case 2:
			// Reached after both the status and start replies have arrived.
			CMonoSingleton<CCoordinateCardResourceManager>.Instance.SaveURLFriend();
			return true;
		}

		return false;
	}

	//--------------------------------------------------------
	// セットアップ
	//--------------------------------------------------------
	bool FuncSetup()
	{
		switch ( m_iSubProgress ) {
		case 0:
			CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_NICKNAME );
			++m_iSubProgress;
			break;

		case 1:
			// Stays on this step while the nickname table is still loading.
			if ( CMonoSingleton<CTableManager>.Instance.isLoad() ) {
				break;
			}

			CMonoSingleton<CRenderTexFadeManager>.Instance.m_RenderCamera = m_RenderTexture.m_RenderCamera;
			++m_iSubProgress;
			break;

		case 2:
			// CreateRenderTex is retried every frame until it succeeds at screen size.
			if ( !CMonoSingleton<CRenderTexFadeManager>.Instance.CreateRenderTex( Screen.width, Screen.height ) ) {
				break;
			}

			m_Chara.LoadRequest();
			++m_iSubProgress;
			break;

		case 3:
			// Card setup needs the character loaded first; the list and search panels are wired
			// only after both loads.
			if ( m_Chara.IsLoad() ) {
				break;
			}

			m_CardList.Setup( m_eStatusMode );
			m_CardList.SetFunc( onCardButton, onCardPressButton );
			m_Search.Setup( onSearchDecide, onSearchInput );
			m_Result.Setup( onResultDecide, onResultAnimPlay );

			// Sort items are added in the order 0, 1, 2 that onListSortFunc maps to friend,
			// received and sent statuses.
			m_Sort.AddItem( "ファン友" );
			m_Sort.AddItem( "申請通知" );
			m_Sort.AddItem( "申請済み" );
			m_Sort.SetOnListClickFunc( onListSortFunc );
			UpdateInfoUI();

			return true;
		}

		return false;
	}

	//------------------------------------------------------------
	// テーブルを解放する.
	//------------------------------------------------------------
	void ReleaseTable(){
		//　ニックネームのテーブルを開放.
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_NICKNAME, false );
	}


	//--------------------------------------------------------
	// ポップアップ
	//--------------------------------------------------------
	bool FuncPopup()
	{
		switch ( m_iSubProgress ) {
		case 0:
			// m_DialogText is indexed by the eDIALOG value, so its entries must follow eCANCEL,
			// eACCEPT, eCUT order.
			string strMsg = m_DialogText[ m_iDialogType ];
			CPopup.ePOPUP_TYPE type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_NONE;

			switch( (eDIALOG)m_iDialogType ) {
			case eDIALOG.eCANCEL:
				type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
				break;

			case eDIALOG.eACCEPT:
				// The accept and cut texts are used as format strings with the selected friend's
				// name as argument 0; the cancel text is shown unchanged.
				strMsg = string.Format( strMsg,	m_SelectFriend.name );
				type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
				break;

			case eDIALOG.eCUT:
				strMsg = string.Format( strMsg,	m_SelectFriend.name );
				type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
				break;
			}

			m_Popup.Create( strMsg, type );
			m_Popup.PlayViewAnimation( true );
			++m_iSubProgress;
			break;

		case 1:
			// Input is unmasked once the popup reports IsPlayingAnimation true after its open
			// animation was started.
			if ( m_Popup.IsPlayingAnimation() ) {
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				++m_iSubProgress;
			}
			break;

		case 2:
			// Waits for any popup button, then masks input again and plays the close animation.
			if ( m_Popup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ) {
				CMonoSingleton<CControlMask>.Instance.SetActive( true );
				m_Popup.PlayViewAnimation( false );
				++m_iSubProgress;
			}
			break;

		case 3:
			if ( m_Popup.IsPlayingAnimation() ) {
				// OK on cancel or cut moves to the matching network state, where FuncListReload
				// later unmasks input; OK on the accept notice and every other button return to
				// eUPDATE with input unmasked here.
				if ( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK ) {
					switch( (eDIALOG)m_iDialogType ) {
					case eDIALOG.eCANCEL:
						m_eProgress = ePROG.eCANCEL;
						break;

					case eDIALOG.eACCEPT:
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						m_eProgress = ePROG.eUPDATE;
						break;

					case eDIALOG.eCUT:
						m_eProgress = ePROG.eCUT;
						break;
					}
				}
				else {
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_eProgress = ePROG.eUPDATE;
				}

				return true;
			}
			break;
		}

		return false;
	}

	//--------------------------------------------------------
	// 検索画面.
	//--------------------------------------------------------
	bool FuncSearch()
	{
		switch( m_iSubProgress ) {
		case 0:
			// Closes the search panel before the request is sent.
			m_Search.PlayAnimation( false );
			++m_iSubProgress;
			break;

		case 1:
			if ( !m_Search.IsPlayingAnimation() ) {
				break;
			}

			++m_iSubProgress;
			break;

		case 2:
			// The ID typed into the search panel becomes the friend ID for the search request.
			m_Network.SetFriendID( m_Search.GetSearchID() );
			m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_SEARCH );
			++m_iSubProgress;
			break;

		case 3:
			// Runs after the search reply; a null result shows the first network error message in
			// the result panel and sets the character's Failure parameter.
			m_SelectFriend = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetSearchFriendData();
			if ( m_SelectFriend != null ) {
				// On a hit, the friend's card URL is saved and step 4 waits for that save before
				// showing the result with the Success parameter set.
				CMonoSingleton<CCoordinateCardResourceManager>.Instance.SaveURLFriend( m_SelectFriend );
				++m_iSubProgress;
			}
			else {
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_Result.SetMode( CFriendSearchResult.eMODE.eERROR, null, m_Network.GetErrorMessage()[ 0 ] );
				m_Chara.GetAnim().SetBool( "Failure", true );
				m_Result.PlayAnimation( true );
				return true;
			}
			break;

		case 4:
			if ( CMonoSingleton<CCoordinateCardResourceManager>.Instance.IsEndSaveURL() ) {
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_Result.SetMode( CFriendSearchResult.eMODE.eRESULT, m_SelectFriend, null );
				m_Chara.GetAnim().SetBool( "Success", true );
				m_Result.PlayAnimation( true );
				return true;
			}
			break;
		}
		return false;
	}

	bool FuncSearchInput()
	{
		switch ( m_iSubProgress ) {
		case 0:
			// Opens a number-pad keyboard, passing 9 and the current search ID; the typed text
			// replaces the search ID when the keyboard ends.
			GetComponent<CMobileKeyboard>().Create( 9, m_Search.GetSearchID(), false, TouchScreenKeyboardType.NumberPad );
			++m_iSubProgress;
			break;

		case 1:
			if ( GetComponent<CMobileKeyboard>().isEnd() ) {
				string	inputString	= GetComponent<CMobileKeyboard>().m_InputStr;
				m_Search.SetSearchID( inputString );
				++m_iSubProgress;
			}
			break;

		case 2:
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			return true;
		}
		return false;
	}


	//--------------------------------------------------------
	// リスト更新.
	//--------------------------------------------------------
	bool FuncListReload()
	{
		switch( m_iSubProgress ) {
		case 0:
			// Both the search result and the card detail panel are closed before the request,
			// whichever one started the action.
			m_Result.PlayAnimation( false );
			m_CardInfo.PlayAnimation( false );
			++m_iSubProgress;
			break;

		case 1:
			if ( !m_Result.IsPlayingAnimation() ) {
				break;
			}

			++m_iSubProgress;
			break;

		case 2:
			// For cute actions the targets come from SetSendCuteList, set earlier by the card or
			// cute-all handler.
			if ( m_SelectFriend != null ) {
				m_Network.SetFriendID( m_SelectFriend.id );
			}

			// Chooses the request from the state that sent us here; m_bButtonError is cleared only
			// for accept, the one state whose error flag is read in step 6.
			switch( m_eProgress ) {
			case ePROG.eACCEPT:
				m_bButtonError = false;
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_ACCEPT );
				break;

			case ePROG.eREJECT:
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_REJECT );
				break;

			case ePROG.eCANCEL:
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_CANCEL );
				break;

			case ePROG.eCUT:
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_CUT );
				break;

			case ePROG.eSEARCH_DECIDE:
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_SEND );
				break;

			case ePROG.eCUTE:
			case ePROG.eCUTE_ALL:
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_CUTE );
				break;

			default:
				break;
			}
			++m_iSubProgress;
			break;

		case 3:
			// Any returned status code skips the reload and jumps to step 6 with the error flag
			// set; otherwise status and start are requested again. For example a successful accept
			// runs steps 0 to 6 and then shows the eACCEPT popup.
			if( m_Network.GetStatusCodes().Count > 0 ) {
				m_bButtonError = true;
				m_iSubProgress = 6;
			}
			else {
				m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_STATUS );
				++m_iSubProgress;
				break;
			}
			break;

		case 4:
			m_Network.Request( (int)CFriendNetwork.eREQUEST_TYPE.eREQUEST_START );
			++m_iSubProgress;
			break;

		case 5:
			// Rebuilds the cards for the current list mode from the reloaded data and refreshes
			// the counters and cute-all button.
			m_CardList.Setup( m_eStatusMode );
			m_CardList.SetFunc( onCardButton, onCardPressButton );
			UpdateInfoUI();
			++m_iSubProgress;
			break;

		case 6:
			// Releases the back-button block set when the search panel was opened, and unmasks
			// input.
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			if( m_eProgress == ePROG.eACCEPT && m_bButtonError == false ) {
				m_iDialogType = (int)eDIALOG.eACCEPT;
				m_eProgress = ePROG.ePOPUP;
			}
			else {
				m_eProgress = ePROG.eUPDATE;
			}
			return true;
		}

		return false;
	}

	//--------------------------------------------------------
	// ファン友情報.
	//--------------------------------------------------------
	void UpdateInfoUI()
	{
		// Friend count shows GetMyFriendMax and the limit shows the player's max_friend.
		m_FrindNum.text = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetMyFriendMax().ToString();
		m_FrindMax.text = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().max_friend.ToString();

		// The notice badge appears only when there is at least one unapproved request, and then
		// shows that number.
		if ( CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFrinedUnapprovedNum() > 0 ) {
			m_Notice.SetActive( true );
			m_Notice.FindDeep( "Num" ).GetComponent<UILabel>().text = CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFrinedUnapprovedNum().ToString();
		}
		else {
			m_Notice.SetActive( false );
		}

		CheckCuteAllButton();
	}

	void CheckCuteAllButton()
	{
		// Cute-all is disabled when no listed friend can be sent cute or the player has no sends
		// left; the remaining count is shown either way.
		if( m_CardList.GetCanCuteFriendList().Count == 0 || CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().remain_cute_num == 0 ) {
			m_CuteAll.isEnabled = false;
			GameObject Frame = m_CuteAll.gameObject.FindDeep( "Frame" );
			Frame.GetComponent<UISprite>().spriteName = "tex_01home_remwin_02";
		}
		else {
			m_CuteAll.isEnabled = true;
			GameObject Frame = m_CuteAll.gameObject.FindDeep( "Frame" );
			Frame.GetComponent<UISprite>().spriteName = "tex_01home_remwin_01";
		}
		GameObject Num = m_CuteAll.gameObject.FindDeep( "Num" );
		Num.GetComponent<UILabel>().text = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().remain_cute_num.ToString();
	}


	//------------------------------------------------------------
	//	アニメーションの再生中かどうかを返す.
	//-----------------------------------------------------------
	bool IsPlayingAnimation()
	{
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false ){
			return false;
		}
		
		return true;
	}

	//--------------------------------------------------------
	// 検索ボタンを押した時.
	//--------------------------------------------------------	
	public void onSearchButton()
	{
		// Ignored while the previous open animation is still being awaited.
		if( m_bButtonClick == true ){ return; }

		StartCoroutine( SearchButtonClickProc() );
	}

	private IEnumerator SearchButtonClickProc()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		
		m_bButtonClick = true;
		
		m_Search.PlayAnimation( true );
		
		// Back-button input stays blocked until FuncListReload clears this flag.
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
		
		// Waits until the search panel reports IsPlayingAnimation true before unmasking input.
		while( m_Search.IsPlayingAnimation() != true ){
			yield return null;
		}
		
		CMonoSingleton<CControlMask>.Instance.SetActive( false );
		m_bButtonClick = false;
	}



	//--------------------------------------------------------
	// ID入力欄を押した時.
	//--------------------------------------------------------	
	public void onSearchInput()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_eProgress = ePROG.eSEARCH_INPUT;
	}

	//--------------------------------------------------------
	// 検索けってい.
	//--------------------------------------------------------	
	public void onSearchDecide()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_eProgress = ePROG.eSEARCH;
	}

	//--------------------------------------------------------
	// 検索結果けってい.
	//--------------------------------------------------------	
	public void onResultDecide()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_eProgress = ePROG.eSEARCH_DECIDE;
	}

	//--------------------------------------------------------
	// 検索結果のアニメーション再生.
	//--------------------------------------------------------	
	public void onResultAnimPlay( bool a_bIn )
	{
		if( a_bIn == true ) {
			// true fades the render texture in and false fades it out, each over 1/6 second, about
			// 0.167 seconds.
			StartRenderTex( 0, 1.0f/6.0f );

		}
		else {
			StartRenderTex( 1, 1.0f/6.0f );
		}
	}

	//--------------------------------------------------------
	// カードのボタンを押した.
	//--------------------------------------------------------	
	public void onCardButton( CFriendCodeCard.eBUTTON_TYPE a_eType, CAsGetMyFriend a_Friend )
	{
		// Input stays masked until the popup or FuncListReload unmasks it.
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		m_SelectFriend = a_Friend;

		switch( a_eType ) {
		case CFriendCodeCard.eBUTTON_TYPE.eCUTE:
			// A single-friend cute uses the same one-entry target list format as cute-all.
			m_Network.SetSendCuteList( GetCuteList( m_SelectFriend ) );
			m_eProgress = ePROG.eCUTE;
			break;

		case CFriendCodeCard.eBUTTON_TYPE.eCANCEL:
			m_iDialogType = (int)eDIALOG.eCANCEL;
			// Cancel asks for confirmation first; accept and reject go straight to FuncListReload.
			m_eProgress = ePROG.ePOPUP;
			break;

		case CFriendCodeCard.eBUTTON_TYPE.eACCEPT:
			m_eProgress = ePROG.eACCEPT;
			break;

		case CFriendCodeCard.eBUTTON_TYPE.eREJECT:
			m_eProgress = ePROG.eREJECT;
			break;
		}

		
	}

	//--------------------------------------------------------
	// カードのボタンを押した.
	//--------------------------------------------------------	
	public void onCardPressButton( CAsGetMyFriend a_Friend )
	{
		// The detail panel receives whether the current list is the friend list, and its cut
		// button calls onFriendCutButton.
		m_CardInfo.Setup( a_Friend, m_eStatusMode == CFriendParam.eFRIEND_STATUS.eFRIEND );		
		m_CardInfo.SetFunc( onFriendCutButton );	
		m_CardInfo.PlayAnimation( true );
	}

	//-------------------------------------------------------------
	//　Cuteするフレンドのリストを作る.
	//-------------------------------------------------------------
	private string[] GetCuteList( CAsGetMyFriend a_Friend )
	{	
		// Each target is the friend id and usr_coordinate_id joined by an underscore, so id 123
		// with coordinate 45 gives "123_45".
		string[] CuteList = new string[ 1 ];
		//　プレイヤーidと、coodinate_idの合成
		CuteList[ 0 ] = a_Friend.id + "_" + a_Friend.usr_coordinate_id;

		return CuteList;
	}

	//--------------------------------------------------------
	// フレンドの切るボタンを押した.
	//--------------------------------------------------------	
	public void onFriendCutButton( CAsGetMyFriend a_Friend )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		m_SelectFriend = a_Friend;

		m_iDialogType = (int)eDIALOG.eCUT;
		m_eProgress = ePROG.ePOPUP;
	}

	//-------------------------------------------------------
	//　全員にCuteボタンが押された.
	//-------------------------------------------------------
	public void onCuteAllButton()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		// Set before the list is built; Update only acts on it next frame, after SetSendCuteList
		// below.
		m_eProgress = ePROG.eCUTE_ALL;

		// With no cute-able friends the array is empty, though CheckCuteAllButton disables the
		// button in that case.
		List<CAsGetMyFriend> a_List = m_CardList.GetCanCuteFriendList();

		//　Cuteする対象の文字列を作る.
		string [] UserIDList = new string[ a_List.Count ];
		int i = 0;
		foreach( CAsGetMyFriend Url in a_List ) {
			//　プレイヤーidと、coodinate_idの合成
			UserIDList[ i ] = Url.id + "_" + Url.usr_coordinate_id;
			i++;
		}

		m_Network.SetSendCuteList( UserIDList );
	}

	//-------------------------------------------------------
	//　ソートボタンが押された.
	//-------------------------------------------------------
	void onListSortFunc()
	{
		// An index outside 0 to 2 keeps the previous mode but still re-sorts the list.
		switch( m_Sort.GetSelectIdx() ) {
		case 0:
			m_eStatusMode = CFriendParam.eFRIEND_STATUS.eFRIEND;
			break;

		case 1:
			m_eStatusMode = CFriendParam.eFRIEND_STATUS.eRECEIVE;
			break;
		case 2:
			m_eStatusMode = CFriendParam.eFRIEND_STATUS.eREQUEST;
			break;
		}

		m_CardList.SortList( m_eStatusMode );
	}

	//--------------------------------------------------------
	// カードの移り変わり.
	//--------------------------------------------------------	
	void UpdateRenderTex()
	{
		// Called each LateUpdate; does nothing until StartRenderTex has begun a fade.
		if ( !m_bRenderingStart ) {
			return;
		}

		CRenderTexFadeManager	rtm = CMonoSingleton<CRenderTexFadeManager>.Instance;
		if ( !rtm.IsFade() ) {
			// When the fade ends, the camera depth, rendering, manager object and model layer are
			// all restored to their state before StartRenderTex.
			CMonoSingleton<CRenderTexFadeManager>.Instance.SetCameraDepth( 0 );

			m_RenderTexture.EndRendering();
			
			rtm.gameObject.SetActive( false );
				
			m_bRenderingStart = false;
			
			m_Model.SetLayer( m_iBackupLayerNum );

			// After a fade-out the character model's children are hidden and both result
			// parameters cleared, so the next search starts from a neutral pose.
			if ( rtm.m_eRenderTexState == CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_OUT ) {
				GameObject [] children = m_Model.FindDeep( "CharaModel" ).GetChildren( true );
				for ( int i = 0; i < children.Length; ++i ) {
					children[ i ].SetActive( false );
				}
				m_Chara.GetAnim().SetBool( "Success", false );
				m_Chara.GetAnim().SetBool( "Failure", false );
			}
			rtm.m_eRenderTexState = CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_NONE;
		}
	}
	
	void StartRenderTex(int a_iFadeInOutNum, float a_fFadeTime)
	{
		CRenderTexFadeManager	rtm = CMonoSingleton<CRenderTexFadeManager>.Instance;
		// Depth 100 here is undone to 0 in UpdateRenderTex.
		rtm.SetCameraDepth( 100 );

		if ( a_iFadeInOutNum == 0 ) {
			rtm.FadeIn(a_fFadeTime, 0);
		}
		else {
			rtm.FadeOut(a_fFadeTime, 0);
		}

		m_RenderTexture.StartRendering();

		// The layer is saved before the model is handed to the render texture so UpdateRenderTex
		// can put it back.
		m_iBackupLayerNum = m_Model.layer;
		m_RenderTexture.SetRenderObject( m_Model );

		// On a fade-in the character model's children are shown so they appear in the faded image.
		if ( rtm.m_eRenderTexState == CRenderTexFadeManager.eRENDER_TEX_STATE.eRENDER_TEX_FADE_IN ) {
			GameObject [] children = m_Model.FindDeep( "CharaModel" ).GetChildren( true );
			for ( int i = 0; i < children.Length; ++i ) {
				children[ i ].SetActive( true );
			}
		}

		rtm.gameObject.SetActive( true );

		m_bRenderingStart = true;
	}


	
	//--------------------------------------------------------
	// 戻る処理
	//--------------------------------------------------------
	public void TouchBackButton(CBackButtonView a_Back)
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );

		// Scene 1 is the back target; eUPDATE picks this up and starts the change.
		m_iNextSceneID = 1;
	}

	public void ChangeScene( CCommonMenu a_menu )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		
		m_iNextSceneID = a_menu.m_SceneID;
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		
		m_iNextSceneID = a_status.m_SceneID;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}
}
