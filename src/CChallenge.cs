/*
 * Runs the challenge screen as a frame-by-frame progress machine driven from Update. It fetches
 * the challenge list, loads reward thumbnails (atlases first, then plain textures) and plays the
 * tutorial and entry animations. It then idles in eUPDATE, where clicks swap between the category
 * menu and a sorted, filtered list of one category. Claiming a reward goes from eRECEIVE to ePOPUP
 * and back to eUPDATE, and leaving the scene saves the sort choices and frees thumbnails and
 * pooled rows. Update does nothing while a network request is pending, and m_iSubProgress restarts
 * at 0 on every progress change, so each sub-step function begins at its case 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//! チャレンジシーンクラス
public class CChallenge : CSceneBase
{
	//  ポップアップテキスト
	const string kPOPUP_TEXT = "報酬を受け取りBOXに送りました！\n\n" +
							   "※受け取りBOXは新しい順に\n50個まで表示されます。\n" + 
							   "50個を超えた分は見えているものを\n受け取ることで順次表示されます。";
	/// <summary>
	/// The single placeholder takes the idol name that FuncPopup looks up for a class reward.
	/// </summary>
	const string kPOPUP_TEXT_CLASS = "{0}の\n新しいクラスが解放されました！\n\n" + 
									"アイドルステータス→アイドルセレクトを\nチェックしてみましょう！";
	const string kPOPUP_TEXT_SONG = "チャレンジの報酬として\n新しい『エリア』を獲得しました！";
	const string kPOPUP_TEXT_NICKNAME = "チャレンジの報酬として\n新しい『通り名』を獲得しました！";


	/// <summary>
	/// Thumbnail edge in pixels: plain textures are drawn at exactly this size, while atlas sprites
	/// are shrunk by the ratio of the sprite size to its padded size.
	/// </summary>
	const int kTHUMB_SIZE_DEF = 96;

	//  メニュー種別
	enum eMENU_KIND
	{
		eNONE = 0,
		eKIND_START = 1,
		/// <summary>
		/// eNORMAL shares eKIND_START's value, so the kinds run 1 to 4, the same indices kMENU_NAME
		/// uses for its non-empty names.
		/// </summary>
		eNORMAL = eKIND_START,
		eDAILY,
		eWEEKLY,
		eSPECIAL,
		eMAX,
	}

	//!< 進行
	enum ePROG
	{
		eINIT = 0,          //!< 初期化
		eSTART_NETWORK,		//!< ネットワーク通信開始
		eTUTORIAL_LOAD,		//!< チュートリアルロード
		eTUTORIAL_LOAD_WAIT,//!< チュートリアルロード終了
		eSTART,				//!< シーン開始
		eSTART_WAIT,		//!< シーン開始終了
		eTUTORIAL,			//!< チュートリアル
		eTUTORIAL_WAIT,		//!< チュートリアル終了
		eUPDATE,			//!< 更新
		eCHANGE_SCENE,		//!< シーン変更

		/// <summary>
		/// Reached only through OnClickItem: eRECEIVE runs FuncReceive, then ePOPUP shows the
		/// result and returns to eUPDATE.
		/// </summary>
		ePOPUP,
		eRECEIVE,

		eMAX,				//!< 最大数
	}

	//!< 進行(ロード)
	enum ePROG_LOAD
	{
		/// <summary>
		/// LoadIcon switches on m_iLoadProgress as raw integers 0 to 4, so these values must keep
		/// this order.
		/// </summary>
		eSTART = 0,			//!< 開始
		eLOAD_SET,			//!< ロード設定
		eLOAD,				//!< ロード
		eLOAD_TEX_SET,		//!< ロード設定
		eLOAD_TEX,			//!< ロード
		eSETTING,			//!< セットアップ

		eMAX,               //!< 最大数
	}

	/// <summary>
	/// Update returns early while this reports a request in flight, so every Request call also
	/// pauses the progress machine until the reply arrives.
	/// </summary>
	public CChallengeNetwork	m_Network = null;
	public CWindowBaseExtension	m_Main = null;
	public CWindowBaseExtension	m_List = null;
	public CPopup				m_Popup = null;
	public CPopupSort			m_PopupSort = null;

	public UILabel				m_LabelType	 = null;
	public UILabel				m_LabelFilter = null;
	public UILabel				m_LabelStatus = null;
	public UILabel				m_LabelSort = null;
	public UIGrid				m_MainGrid = null;
	public GameObject			m_MainItemNormal   = null;  //! 通常チャレンジ表示
	public GameObject			m_MainItemDaily    = null;  //! デイリーチャレンジ表示
	public GameObject			m_MainItemWeekly   = null;  //! ウィークリーチャレンジ表示
	/// <summary>
	/// Daily and special entries join m_MainGrid only when challenges of that type exist; normal
	/// and weekly always do.
	/// </summary>
	public GameObject			m_MainItemSpecial  = null;

	public UIScrollView 		m_ListView = null;
	public UIGrid				m_ListGrid = null;
	public GameObject			m_ListItem = null;

	//--------------
	// サムネイル画像ロード関連 	--------------☆

	private int					m_iThumLoadOffset;		//!< サムネロードオフセット
	/// <summary>
	/// Resource load handles in load order: every atlas handle, then every texture handle.
	/// ReleaseIcon unloads them all.
	/// </summary>
	private List<int>			m_iThumLoadID = new List<int>();  // 画像取得ID


	// サムネイルで利用する画像リスト
	private List<UIAtlas>		m_ThumAtlas = new List<UIAtlas>();
	/// <summary>
	/// Parallel to m_ThumAtlas: index j pairs a reward_resource_id with its loaded atlas, and
	/// m_ThumTextureNum pairs with m_ThumTexture the same way.
	/// </summary>
	private List<int>			m_ThumAtlasNum = new List<int>();
	private List<Texture>		m_ThumTexture = new List<Texture>();
	private List<int>			m_ThumTextureNum = new List<int>();

	//--------------

	//-----------------------------☆

	//!< 進行
	private ePROG				m_Progress;
	/// <summary>
	/// Step counter shared by FuncStartNetwork, FuncPopup and FuncReceive; Update zeroes it
	/// whenever m_Progress changes.
	/// </summary>
	private int					m_iSubProgress;

	private int					m_iLoadProgress;	//!< ロード進行
	/// <summary>
	/// -1 means no pending change; any other value makes eUPDATE start the exit animation and then
	/// switch to that scene.
	/// </summary>
	private int					m_iNextSceneID = -1;
	/// <summary>
	/// usr_challenge_id of the clicked row, read back from the row's GameObject name set in
	/// CreateListMenu.
	/// </summary>
	private string				m_SelectID = "0";

	
	/// <summary>
	/// Compared with each challenge's challenge_type in CreateListMenu; OnClickMenu sets it.
	/// </summary>
	private int 				m_iSelectCategory = 0;
	/// <summary>
	/// True while the category menu is shown; SceneChange flips it only after its animations
	/// finish.
	/// </summary>
	private bool 				m_bMain = true;
	/// <summary>
	/// Indexed by challenge type value, and each name must equal a menu item's GameObject name.
	/// OnClickMenu maps a clicked object back to its type, and UpdateNotification finds each badge.
	/// Index 0 is unused.
	/// </summary>
	private string[] kMENU_NAME = {  
									   string.Empty, 
									   "Normal", 
									   "Daily",
									   "Weekly",
									   "Special",
								   };


	/// <summary>
	/// Pool of instantiated list rows. UpdateList grows it, CreateListMenu reuses it, and a scene
	/// change destroys it.
	/// </summary>
	private List<GameObject> m_ListObj = new List<GameObject>();

	/// <summary>
	/// Local copy of the fetched challenges, so ListSort reorders only this list.
	/// </summary>
	private List<CAsGetChallengeList>	m_ChallengeList = new List<CAsGetChallengeList>();
	private CChallengeSort 				m_ChallengeSort = new CChallengeSort();

	//=========================================================================
	// public
	//=========================================================================

	//!< 開始
	void Start ()
	{
		// Resets all progress so the machine starts at eINIT; SetupSort must run before any list
		// is built because CreateListMenu reads the popup's choices.
		m_Progress		= ePROG.eINIT;
		m_iSubProgress	= 0;
		m_iLoadProgress = 0;
		m_iNextSceneID	= -1;
		m_SelectID		= "0";
		m_iSelectCategory = 0;
		m_bMain = true;

		SetupSort();

		//  コントロールマスク設定
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
	}

	void SetupSort()
	{
		// One init entry per sort category; the loop below indexes both this array and
		// user.challengeSort up to eSORT_CATEGORY.eMAX.
		CPopupSort.PopupInitParam[] PopupPrm = m_ChallengeSort.SetUpSort();

		// Loads the saved user data first so GetData returns the stored sort choices used as
		// defaults.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		for (int i=0; i<(int)CChallengeSort.eSORT_CATEGORY.eMAX; i++)
		{
			PopupPrm[i].m_DefaultIndex = user.challengeSort[i];
		}

		List<EventDelegate> OnDecide = new List<EventDelegate>();
		// CallPopupSortDone runs when the user confirms the sort popup.
		OnDecide.Add(new EventDelegate(CallPopupSortDone));
		
		m_PopupSort.Entry(PopupPrm, OnDecide);
		// Applies the defaults so the three labels below show the restored choices.
		m_PopupSort.Apply();

		m_LabelFilter.text = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eFILTER	);
		m_LabelStatus.text = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eSTATUS	);
		m_LabelSort.text   = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eSORT		);
	}

	/// <summary>
	/// Writes the popup's current index for each category into user data and saves it; runs on
	/// every scene change.
	/// </summary>
	void Save()
	{
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		for (int i=0; i<(int)CChallengeSort.eSORT_CATEGORY.eMAX; i++)
		{
			user.challengeSort[i] = m_PopupSort.GetPopupSortListIndex(i);
		}

		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
	}

	//!< 更新
	void Update ()
	{
		//  ネットワーク通信中
		if (m_Network.isRequest())
		{
			// The whole machine, including any sub-step waiting on a reply, resumes only after the
			// request ends.
			return;
		}

		// Kept to detect a state change at the end of the frame and reset m_iSubProgress.
		ePROG oldStat = m_Progress;

		switch(m_Progress)
		{
			//  初期化
		case ePROG.eINIT:
			m_Progress = ePROG.eSTART_NETWORK;
			break;


			//  ネットワーク通信開始
		case ePROG.eSTART_NETWORK:
			// Can take many frames, since it waits for the request and then for every thumbnail to
			// load.
			if (FuncStartNetwork())
			{
				m_Progress = ePROG.eTUTORIAL_LOAD;
			}
			break;

			//  チュートリアルロード
		case ePROG.eTUTORIAL_LOAD:
			// Loads the tutorial with the same arguments later passed to TutorialStart in
			// eTUTORIAL.
			CMonoSingleton<CTutorialMain>.Instance.TutorialLoad( 12 , 1 );
			m_Progress = ePROG.eTUTORIAL_LOAD_WAIT;
			break;

			//  チュートリアルロード終了待機
		case ePROG.eTUTORIAL_LOAD_WAIT:
			if (CMonoSingleton<CTutorialMain>.Instance.IsEnd())
			{
				m_Progress = ePROG.eSTART;
			}
			break;

			//  シーン開始
		case ePROG.eSTART:
			// Entry animation: the shared menu, status bar, back button and the main window.
			PlaySceneAnim( true );
			m_Main.PlayAnimation( true );
			m_Progress = ePROG.eSTART_WAIT;
			break;

			//  シーン開始待機
		case ePROG.eSTART_WAIT:
			// Moves on only when IsPlaySceneAnim reports true for all five views.
			if ( IsPlaySceneAnim() )
			{
				m_Progress = ePROG.eTUTORIAL;
			}
			break;

			//  チュートリアル
		case ePROG.eTUTORIAL:
			CMonoSingleton<CTutorialMain>.Instance.TutorialStart( 12 , 1 );
			m_Progress = ePROG.eTUTORIAL_WAIT;
			break;

			//  チュートリアル終了待機
		case ePROG.eTUTORIAL_WAIT:
			if (CMonoSingleton<CTutorialMain>.Instance.IsEnd())
			{
				//  コントロールマスク設定
				CMonoSingleton<CControlMask>.Instance.SetActive(false);

				// Input has been masked since Start; it is unmasked here, only after the tutorial
				// ends.
				m_Progress = ePROG.eUPDATE;
			}
			break;

			//  動作中
		case ePROG.eUPDATE:
			// TouchBackButton, ChangeScene and ChangeStatusScene set this id.
			if (m_iNextSceneID != -1)
			{
				// With false, PlaySceneAnim animates only the back button; the windows are
				// animated out separately.
				PlaySceneAnim(false);
				m_Main.PlayAnimation( false );
				m_List.PlayAnimation( false );

				m_Progress = ePROG.eCHANGE_SCENE;
			}
			break;

			//  シーン変更
		case ePROG.eCHANGE_SCENE:
			if (IsPlaySceneAnim())
			{
				//  シーンパラメータ
				CSceneBase.CCreateSceneParameter CreateParam = null;
				bool bEnableSameScene = false;
				// Only targets 15 and 8 get a create parameter with a back-scene id, and 28 allows
				// changing to the current scene; every other target passes null.
				switch(m_iNextSceneID)
				{
				case 15:
					CreateParam = new CProfile.CProfileCreateParam();
					( ( CProfile.CProfileCreateParam )CreateParam ).m_iBackSceneID = 12;
					break;
				//アイドル一覧
				case 8:
					CreateParam = new CIdolSelect.CIdolSelectCreateParam();
					( ( CIdolSelect.CIdolSelectCreateParam )CreateParam ).m_iBackSceneID = 12;
					break;
				case 28:
					bEnableSameScene = true;
					break;
				}

				// Sort choices are saved, thumbnails unloaded and pooled rows destroyed before
				// ChangeScene is called.
				Save();

				ReleaseIcon();

				for (int i = 0; i < m_ListObj.Count; i++)
				{
					GameObject.DestroyImmediate(m_ListObj[i]);
				}
				m_ListObj.Clear();

				CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iNextSceneID , CreateParam, bEnableSameScene );
				// Cleared so eUPDATE does not start the same change again on the next frame.
				m_iNextSceneID = -1;

				m_Progress = ePROG.eUPDATE;
			}
			break;

			//  ポップアップ
		case ePROG.ePOPUP:
			if (FuncPopup())
			{
				m_Progress = ePROG.eUPDATE;
			}
			break;

			//  報酬受け取り
		case ePROG.eRECEIVE:
			if (FuncReceive())
			{
				m_Progress = ePROG.ePOPUP;
			}
			break;

			//  その他
		default:
			break;
		}

		//  反映
		if (oldStat != m_Progress)
		{
			// Each sub-step function therefore starts at case 0 on entry to its state.
			m_iSubProgress = 0;
		}
	}

	//=========================================================================
	// private
	//=========================================================================

	bool FuncStartNetwork()
	{
		// Case 0 sends the list request, and Update then waits out the reply. Case 1 builds
		// everything from the fetched params and returns true.
		switch ( m_iSubProgress )
		{
		   //  通信リクエスト
		   case 0:
			  //  チャレンジリストリクエスト
			  m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_START );
			  m_iSubProgress = 1;
		      break;

		   //  通信リクエスト待機
		   case 1:
			  // With no challenges, thumbnail loading and the list build are skipped, but the main
			  // menu is still laid out.
			  if( CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMax() > 0 ) {

				// LoadIcon does one load step per call; breaking here keeps sub-step 1, so it is
				// called again next frame until it returns true.
				if( !LoadIcon() ) {
					break;
				}

				UpdateList();
				UpdateNotification();
			  }

			  // Builds the menu, then reports completion.
			  CreateListMain();
			  return true;
		}

		return false;
	}

	/// <summary>
	/// Daily and special items are first parented outside the grid under ItemRoot and moved into it
	/// only when entries of that type exist. Reposition therefore lays out just those items.
	/// FuncReceive calls this again after a claim.
	/// </summary>
	private void CreateListMain()
	{
		// デフォルト
		m_MainItemNormal.gameObject.SetActive( true );
		m_MainItemNormal.gameObject.transform.parent = m_MainGrid.gameObject.transform;

		// デイリー
		m_MainItemDaily.gameObject.transform.parent = m_Main.gameObject.FindDeep("ItemRoot").transform;
		// Example: zero daily challenges leaves the daily item under ItemRoot, so the grid holds
		// normal and weekly only.
		if( CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMaxByType( (int)CChallengeNetwork.eCHALLENGE_TYPE.DAILY ) > 0 ) {
			m_MainItemDaily.gameObject.SetActive( true );
			m_MainItemDaily.gameObject.transform.parent = m_MainGrid.gameObject.transform;
		}

		// ウィークリー
		m_MainItemWeekly.gameObject.SetActive( true );
		m_MainItemWeekly.gameObject.transform.parent = m_MainGrid.gameObject.transform;

		// スペシャル
		m_MainItemSpecial.gameObject.transform.parent = m_Main.gameObject.FindDeep("ItemRoot").transform;
		if( CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMaxByType( (int)CChallengeNetwork.eCHALLENGE_TYPE.SPECIAL ) > 0 ) {
			m_MainItemSpecial.gameObject.SetActive( true );
			m_MainItemSpecial.gameObject.transform.parent = m_MainGrid.gameObject.transform;
		}

		// Re-lays out the grid after the children change.
		m_MainGrid.Reposition();
	}

	/// <summary>
	/// Stepwise loader called once per frame; returns true when all thumbnails are loaded, or when
	/// there are none.
	/// </summary>
	private bool LoadIcon()
	{
		CResourceManager r = CMonoSingleton<CResourceManager>.Instance;
		bool bAdd = false;
		int	 iID  = 0;

		switch( m_iLoadProgress ) {
			case 0:
				// Step 0 resets the lists and gathers distinct reward_resource_id values, skipping
				// duplicates by linear search. An empty sprite name means a plain texture;
				// otherwise the id is an atlas. Example: ids 5 (sprite), 5 (sprite), 7 (no sprite)
				// give atlas ids [5] and texture ids [7].
				m_iThumLoadOffset = 0;

				m_iThumLoadID.Clear();

				// サムネ用画像
				m_ThumAtlas.Clear();
				m_ThumAtlasNum.Clear();
				m_ThumTexture.Clear();
				m_ThumTextureNum.Clear();

				for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMax(); i++ ) {
					CAsGetChallengeList param = CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParam( i );

					bAdd = true;
					// A resource id of 0 or less means the reward has no thumbnail.
					if( param.reward_resource_id > 0 ) {
						if( string.IsNullOrEmpty( param.reward_sprite_name )) {
							for( int j=0; j<m_ThumTextureNum.Count; j++ ) {
								if( param.reward_resource_id == m_ThumTextureNum[j] ) {
									bAdd = false;
									break;
								}
							}
							if( bAdd ) {
								m_ThumTextureNum.Add( param.reward_resource_id );
							}
						}
						else {
							for( int j=0; j<m_ThumAtlasNum.Count; j++ ) {
								if( param.reward_resource_id == m_ThumAtlasNum[j] ) {
									bAdd = false;
									break;
								}
							}
							if( bAdd ) {
								m_ThumAtlasNum.Add( param.reward_resource_id );
							}
						}
					}
				}

				// Atlases load before textures; with no atlases it jumps straight to the texture
				// phase.
				if( m_ThumAtlasNum.Count > 0 ) {
					m_iLoadProgress = (int)ePROG_LOAD.eLOAD_SET;
				}
				else if( m_ThumTextureNum.Count > 0 ) {
					m_iLoadProgress = (int)ePROG_LOAD.eLOAD_TEX_SET;
				}
				else {
					// Nothing to load: it logs an error but returns true so startup continues.
					Debug.LogError( "[LoadIcon]  Thumnail Zero Error" );
					m_iLoadProgress = (int)ePROG_LOAD.eSTART;
					return true;
				}
				break;

			case 1:
				// Starts the atlas load at the current offset and keeps its handle.
				iID = r.Load( ( int )CResourceManager.eMENUICON_CATEGORY.MENUICON_CATEGORY_THUMNAIL, m_ThumAtlasNum[m_iThumLoadOffset] );
				m_iThumLoadID.Add( iID );
				m_iLoadProgress = (int)ePROG_LOAD.eLOAD;
				break;

			case 2:
				// Polls until the load ends; atlases are added in the same order as
				// m_ThumAtlasNum, keeping the lists parallel.
				if( r.IsLoadEnd( m_iThumLoadID[m_iThumLoadOffset] ) ) {
					GameObject obj = r.GetData( m_iThumLoadID[m_iThumLoadOffset] ) as GameObject;

					m_ThumAtlas.Add( obj.GetComponent<UIAtlas>() );

					m_iThumLoadOffset++;
					if( m_iThumLoadOffset < m_ThumAtlasNum.Count ) {
						m_iLoadProgress = (int)ePROG_LOAD.eLOAD_SET;
					}
					else if( m_ThumTextureNum.Count > 0 ) {
						// Offset restarts at 0 for the texture list.
						m_iThumLoadOffset = 0;
						m_iLoadProgress = (int)ePROG_LOAD.eLOAD_TEX_SET;
					}
					else {
						// Resetting to step 0 lets a later call start a fresh load.
						m_iLoadProgress = (int)ePROG_LOAD.eSTART;
						return true;
					}
				}
				break;

			case 3:
				iID = r.Load( ( int )CResourceManager.eMENUICON_CATEGORY.MENUICON_CATEGORY_THUMNAIL_TEXTURE, m_ThumTextureNum[m_iThumLoadOffset] );
				m_iThumLoadID.Add( iID );
				m_iLoadProgress = (int)ePROG_LOAD.eLOAD_TEX;
				break;

			case 4:
				// Texture handles sit after all atlas handles. Example: with 2 atlases, the
				// texture at offset 1 uses handle index 3.
				if( r.IsLoadEnd( m_iThumLoadID[m_ThumAtlasNum.Count + m_iThumLoadOffset] ) ) {
					Texture tex = r.GetData( m_iThumLoadID[m_ThumAtlasNum.Count + m_iThumLoadOffset] ) as Texture;

					m_ThumTexture.Add( tex );

					m_iThumLoadOffset++;
					if( m_iThumLoadOffset < m_ThumTextureNum.Count ) {
						m_iLoadProgress = (int)ePROG_LOAD.eLOAD_TEX_SET;
					}
					else {
						m_iLoadProgress = (int)ePROG_LOAD.eSTART;
						return true;
					}
				}
				break;

			default:
				break;
		}

		return false;
	}

	/// <summary>
	/// Unloads every recorded handle; the atlas and texture lists are cleared on the next LoadIcon
	/// step 0.
	/// </summary>
	private void ReleaseIcon()
	{
		CResourceManager r = CMonoSingleton<CResourceManager>.Instance;
		for( int i=0; i<m_iThumLoadID.Count; i++ ) {
			r.Unload( m_iThumLoadID[i] );
		}
		m_iThumLoadID.Clear();
	}

    /// <summary>
    /// Copies the fetched challenges, then grows the row pool to the largest count of any one type,
    /// since the list shows one type at a time. Example: type counts 3, 10, 2 and 1 give a 10-row
    /// pool. The pool never shrinks.
    /// </summary>
    void UpdateList()
    {
        m_ChallengeList.Clear();

        for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMax(); i++)
        {
            m_ChallengeList.Add(CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParam(i));
        }

        int iMax = -1;
        int iTemp = 0;
        for (int i = (int)CChallengeNetwork.eCHALLENGE_TYPE.NORMAL; i < (int)CChallengeNetwork.eCHALLENGE_TYPE.MAX; i++)
        {
            iTemp = CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMaxByType(i);
            if (iMax < iTemp)
            {
                iMax = iTemp;
            }
        }

        int iNum = m_ListObj.Count;
        if (iNum < iMax)
        {
            GameObject obj = null;
            for (int i = iNum; i < iMax; i++)
            {
                obj = (GameObject)Instantiate(m_ListItem);
                m_ListObj.Add(obj);
            }
        }
    }

	/// <summary>
	/// For each type, counts challenges that are cleared but not yet claimed and shows that count
	/// on the menu item's No_Receive badge, or hides the badge at zero.
	/// </summary>
	void UpdateNotification()
	{
		GameObject obj = null;
		int iNum = 0;
		for( int type=(int)CChallengeNetwork.eCHALLENGE_TYPE.NORMAL; type<(int)CChallengeNetwork.eCHALLENGE_TYPE.MAX; type++ ) {
			iNum = 0;
			for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParamMax(); i++ ) {
				if( CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParam(i).challenge_type == type &&
					CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParam(i).status == (int)CChallengeNetwork.eSTATUS.CLEAR && 
					CMonoSingleton<CParamManager>.Instance.m_ChallengeParam.GetChallengeParam(i).reward_flag == (int)CChallengeNetwork.eBOOL.BOOL_FALSE ) {
					iNum++;
				}
			}

			// The menu item is found by kMENU_NAME[type], so the names must follow the type
			// values.
			obj = m_Main.gameObject.FindDeep( kMENU_NAME[type] ).gameObject.FindDeep("No_Receive");
			if( iNum > 0 ) {
				obj.SetActive( true );
				obj.FindDeep("No_Receive_Num").GetComponent<UILabel>().text = string.Format("{0}", iNum );
			}
			else {
				obj.SetActive( false );
			}
		}
	}


	/// <summary>
	/// Step 0 builds and shows the message. Step 1 waits for the show animation and unmasks input.
	/// Step 2 waits for OK, masks input and hides the popup. Step 3 waits for the hide animation,
	/// unmasks input and returns true.
	/// </summary>
	bool FuncPopup()
	{
		CChallengeParam pm = CMonoSingleton<CParamManager>.Instance.m_ChallengeParam;
		string work = string.Empty;
		int iType = 0;
		int iID = 0;
		switch (m_iSubProgress)
		{
			//  ポップアップの生成
		case 0:
			//  ステータス情報の取得
			for (int i = 0; i < pm.GetChallengeParamMax(); ++i)
			{
				// Finds the selected challenge to learn its reward type and the object id used for
				// the class message.
				if (m_SelectID == pm.GetChallengeParam(i).usr_challenge_id)
				{
					iType = pm.GetChallengeParam(i).mst_reward_type_id;
					iID = pm.GetChallengeParam(i).obj_id;
					break;
				}
			}
			switch( ( CDefine.eITEM_TYPE )iType )
			{
			case CDefine.eITEM_TYPE.eCLASS:
				// A class reward names the idol found by the reward's object id.
				work = string.Format(kPOPUP_TEXT_CLASS, CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolNameFromMstID(iID,false) );
				break;
			case CDefine.eITEM_TYPE.eSONG:
				work = kPOPUP_TEXT_SONG;
				break;
			case CDefine.eITEM_TYPE.eNICKNAME_FIRST:
			case CDefine.eITEM_TYPE.eNICKNAME_LAST:
				work = kPOPUP_TEXT_NICKNAME;
				break;
			// Any other reward type gets the generic received-to-box message.
			default:
				work = string.Format(kPOPUP_TEXT, 
									 CMonoSingleton<CParamManager>.Instance.m_PresentParam.GetPresentMax(),
									 CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.PRESENTBOX_COUNT_MAX.int_value.ToString());
				break;
			}

			m_Popup.Create( work , CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
			m_Popup.PlayViewAnimation( true );
			m_iSubProgress = 1;
			break;

			//  OKイン終了待機
		case 1:
			// Stays on this step until IsPlayingAnimation returns true.
			if (!m_Popup.IsPlayingAnimation())
			{
				break;
			}

			//  コントロールマスク解除
			CMonoSingleton<CControlMask>.Instance.SetActive( false );

			m_iSubProgress = 2;
			break;

			//  コントロールマスク設定
		case 2:
			// Waits on this step until the OK button is reported.
			if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
			{
				//  コントロールマスク設定
				CMonoSingleton<CControlMask>.Instance.SetActive( true );
				m_Popup.PlayViewAnimation( false );
				m_iSubProgress = 3;
			}
			break;

			//  OKアウト終了待機
		case 3:
			if (!m_Popup.IsPlayingAnimation())
			{
				break;
			}

			//  コントロールマスク解除
			CMonoSingleton<CControlMask>.Instance.SetActive( false );

			// Input is unmasked again and Update returns to eUPDATE.
			return true;
		}
		return false;
	}

	/// <summary>
	/// Step 0 sends the claim for m_SelectID, and step 1 sends the follow-up request, each after
	/// the previous reply. Step 2 rebuilds list data, rows and the main menu from the refreshed
	/// params. Step 3 returns true so Update shows the popup.
	/// </summary>
	bool FuncReceive()
	{
		switch( m_iSubProgress )
		{
	        //  報酬受け取り
	    	case 0:
				m_Network.SetUsrChallengeID( m_SelectID );
				m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE );
				m_iSubProgress = 1;
	    		break;

		    case 1:
				m_Network.Request( (int)CChallengeNetwork.eREQUEST_TYPE.eREQUEST_RECEIVE_AFTER );
				m_iSubProgress = 2;
				break;

			// 一覧作成
	    	case 2:
				UpdateList();
				// The badges are refreshed later, when SceneChange returns to the main menu.
				CreateListMenu();
				CreateListMain();
	    		m_iSubProgress = 3;
	    		break;

	    	case 3:
	    		return true;
	    }

		return false;
	}

	/// <summary>
	/// Sorts, hides every pooled row, then fills rows in order for each challenge of the selected
	/// category that passes the filter. Only one category is filled, so the row count stays within
	/// the pool UpdateList sized.
	/// </summary>
	void CreateListMenu()
	{
		ListSort();

		for( int i=0; i<m_ListObj.Count; i++ ) {
			m_ListObj[i].SetActive( false );
		}

		CAsGetChallengeList param;
        GameObject obj;
		UILabel label;
		UISprite cosRare;
		UITexture thum;

		int iNum= 0;
		for( int i=0; i<m_ChallengeList.Count; i++ ) {
			param = m_ChallengeList[i];

			// Only the category chosen in OnClickMenu is listed.
			if( param.challenge_type != m_iSelectCategory ) {
				continue;
			}

			bool bView = false;
			// All shows everything. Not-achieved needs NOT_CLEAR. Not-received needs CLEAR and an
			// unclaimed reward. Clear needs a claimed reward.
			switch( m_PopupSort.GetPopupSortListIndex( (int)CChallengeSort.eSORT_CATEGORY.eFILTER ) )
			{
				case (int)CChallengeSort.eSORT_FILTER.eALL:
					bView = true;
					break;

				case (int)CChallengeSort.eSORT_FILTER.eNOT_ACHIEVED:
					if( param.status == (int)CChallengeNetwork.eSTATUS.NOT_CLEAR ) { bView = true; }
					break;

				case (int)CChallengeSort.eSORT_FILTER.eNOT_RECEIVE:
					if( param.status == (int)CChallengeNetwork.eSTATUS.CLEAR && param.reward_flag == (int)CChallengeNetwork.eRECEIVE_FLG.RECEIVE_FALSE) { bView = true; }
					break;

				case (int)CChallengeSort.eSORT_FILTER.eCLEAR:
					if( param.reward_flag == (int)CChallengeNetwork.eRECEIVE_FLG.RECEIVE_TRUE ) { bView = true; }
					break;
			}

			if( !bView ) {
				continue;
			}

			// Reuses the next pooled row, reparents it into the grid and resets its transform.
			obj = m_ListObj[iNum];
			obj.SetActive( true );
			m_ListGrid.AddChild( obj.transform );
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
			// The row name carries the challenge id that OnClickItem reads back.
			obj.name = param.usr_challenge_id;
			
			// The clear icon is visible only on rows whose reward can be claimed now.
			if( param.status == (int)CChallengeNetwork.eSTATUS.CLEAR && param.reward_flag == (int)CChallengeNetwork.eRECEIVE_FLG.RECEIVE_FALSE) {
				obj.FindDeep("ClearIcon").GetComponent<UISprite>().alpha = 1.0f;
			}
			else {
				obj.FindDeep("ClearIcon").GetComponent<UISprite>().alpha = 0.0f;
            }

            obj.FindDeep("Receive").gameObject.SetActive(param.reward_flag == (int)CChallengeNetwork.eRECEIVE_FLG.RECEIVE_TRUE);

            label = obj.FindDeep("ItemName").GetComponent<UILabel>();
			label.text = param.name;

			label = obj.FindDeep("ItemTerms").GetComponent<UILabel>();
			label.text = "条件：" + param.detail;

			label = obj.FindDeep("ItemRemaining").GetComponent<UILabel>();
			label.text = "報酬：" + param.reward_name;

			label = obj.FindDeep("ItemReward_Num").GetComponent<UILabel>();
			label.text = param.execution_num.ToString();

			label = obj.FindDeep("ItemReward_Max").GetComponent<UILabel>();
			label.text = param.condition_num.ToString();

			// サムネ
			if( param.reward_resource_id > 0 ) {
				thum = obj.FindDeep("ItemThumbnail").GetComponent<UITexture>();
				thum.enabled = true;

				if( string.IsNullOrEmpty( param.reward_sprite_name )) {
					// テクスチャ
					for( int j=0; j<m_ThumTextureNum.Count; j++ ) {
						if( m_ThumTextureNum[j] != param.reward_resource_id ) {
							continue;
						}
						thum.mainTexture = m_ThumTexture[j];
						thum.uvRect      = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );
						thum.width       = kTHUMB_SIZE_DEF;
						thum.height      = kTHUMB_SIZE_DEF;
					}
				}
				else {
					// 画像
					for( int j=0; j<m_ThumAtlasNum.Count; j++ ) {
						if( m_ThumAtlasNum[j] != param.reward_resource_id ) {
							continue;
						}

						UIAtlas atlas = m_ThumAtlas[j];
						UISpriteData sp = atlas.GetSprite( param.reward_sprite_name );

						//  画像表示設定
						int iTextureW  = sp.width  + sp.paddingLeft + sp.paddingRight;
						int iTextureH  = sp.height + sp.paddingTop + sp.paddingBottom;

						thum.mainTexture = atlas.texture;
						// The v origin turns the sprite's top-based y into a bottom-based UV.
						// Example: on a 512-high atlas, y 100 and height 60 give (512-160)/512 =
						// 0.6875.
						thum.uvRect      = new Rect(  ( float )sp.x/( float )atlas.texture.width,
													( float )( atlas.texture.height - ( sp.y + sp.height ))/( float )atlas.texture.height,
													( float )sp.width/( float )atlas.texture.width,
													( float )sp.height/( float )atlas.texture.height );
						thum.width       = ( int )( kTHUMB_SIZE_DEF * (( float )sp.width/( float )iTextureW ) );
						thum.height      = ( int )( kTHUMB_SIZE_DEF * (( float )sp.height/( float )iTextureH ) );
					}
				}
			}
			else {
				thum = obj.FindDeep("ItemThumbnail").GetComponent<UITexture>();
				thum.enabled = false;
			}

			// A non-zero wear color shows costume rarity, color and genre from the wear master
			// data. The genre icon is hidden when experience is 0.
			if( param.mst_wear_color_id != 0 ) {
				CMstWear.CMstWearData wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData( param.obj_id );

				cosRare = obj.FindDeep("ItemCosRarity").GetComponent<UISprite>();
				cosRare.gameObject.SetActive( true );
				cosRare.spriteName = "tex_31mana_01cosbtnrare_0" + wear_data.mst_wear_rarity_id;

				cosRare = obj.FindDeep("ItemCosColor").GetComponent<UISprite>();
				cosRare.gameObject.SetActive( true );
				cosRare.color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(param.mst_wear_color_id);


				cosRare = obj.FindDeep("ItemCosGenre").GetComponent<UISprite>();

				if( wear_data.experience == 0 ) {
					cosRare.gameObject.SetActive( false );
				}
				else {
					cosRare.gameObject.SetActive( true );
					cosRare.spriteName = "tex_07common_attS0" + wear_data.mst_genre_id;
				}
			}
			else {
				cosRare = obj.FindDeep("ItemCosRarity").GetComponent<UISprite>();
				cosRare.gameObject.SetActive( false );
			
				cosRare = obj.FindDeep("ItemCosColor").GetComponent<UISprite>();
				cosRare.gameObject.SetActive( false );
			
				cosRare = obj.FindDeep("ItemCosGenre").GetComponent<UISprite>();
				cosRare.gameObject.SetActive( false );
			}

			iNum++;
		}

		// Shows the empty-list notice when no row was filled.
		m_List.gameObject.FindDeep("NoList").SetActive( iNum == 0 );

		m_ListGrid.Reposition();

	}

	/// <summary>
	/// Sorts ascending with CompareFunc, then reverses for descending order, which also reverses
	/// the id tie-break.
	/// </summary>
	void ListSort()
	{
		m_ChallengeList.Sort( CompareFunc );

		if( m_PopupSort.GetPopupSortListIndex( (int)CChallengeSort.eSORT_CATEGORY.eSORT ) == (int)CChallengeSort.eSORT_ORDER.eDOWN ) {
			m_ChallengeList.Reverse();
		}
	}

	/// <summary>
	/// The primary key comes from the status choice; ties fall back to the numeric difference of
	/// usr_challenge_id, which must parse as an int. Progress compares truncated percentages: 3/10
	/// gives 30 and 1/3 gives 33.
	/// </summary>
	int CompareFunc( CAsGetChallengeList a, CAsGetChallengeList b )
	{
		int iRet = 0;
		switch( m_PopupSort.GetPopupSortListIndex( (int)CChallengeSort.eSORT_CATEGORY.eSTATUS ) )
		{
			case (int)CChallengeSort.eSORT_STATUS.eNAME:
				iRet = string.Compare( a.name, b.name );
				break;
			case (int)CChallengeSort.eSORT_STATUS.eACHIEVE:
				iRet = string.Compare( a.detail, b.detail );
				break;
			case (int)CChallengeSort.eSORT_STATUS.eREWARD:
				iRet = string.Compare( a.reward_name, b.reward_name );
				break;
			case (int)CChallengeSort.eSORT_STATUS.ePROGRESS:
				int iaa = (int)(((float)a.execution_num / (float)a.condition_num) * 100);
				int ibb = (int)(((float)b.execution_num / (float)b.condition_num) * 100);
				iRet = iaa - ibb;
				break;
		}

		if( iRet == 0 )
		{
			iRet = int.Parse( a.usr_challenge_id ) - int.Parse( b.usr_challenge_id );
		}

		return iRet;
	}

	/// <summary>
	/// Entering animates the shared menu, status bar and back button; leaving animates only the
	/// back button.
	/// </summary>
	private void PlaySceneAnim( bool a_bIn )
	{
		if( a_bIn ){
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn );
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn );
		}
		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( a_bIn );
	}

	/// <summary>
	/// True only when all five views return true from IsPlayingAnimation; callers poll it to wait
	/// for animations.
	/// </summary>
	private bool IsPlaySceneAnim()
	{
		if( !CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() ){ return false; }
		if( !CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() ){ return false; }
		if( !CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() ){ return false; }

		if( !m_Main.IsPlayingAnimation() ){ return false; }
		if( !m_List.IsPlayingAnimation() ){ return false; }

		return true;
	}

	/// <summary>
	/// Copies the clicked item's label into the header, maps the object name to a category through
	/// kMENU_NAME, then switches views. An unmatched name keeps the previous category.
	/// </summary>
	public void OnClickMenu(GameObject a_Obj)
	{
		UILabel menuLabel = a_Obj.FindDeep("Label").GetComponent<UILabel>();
		m_LabelType.text = menuLabel.text;

		for (int i = (int)CChallengeNetwork.eCHALLENGE_TYPE.NORMAL; i < (int)CChallengeNetwork.eCHALLENGE_TYPE.MAX; i++)
		{
			if (a_Obj.name == kMENU_NAME[i])
			{
				m_iSelectCategory = i;
				break;
			}
		}

		StartCoroutine(SceneChange());

	}


	/// <summary>
	/// Coroutine that swaps views with input masked. From the menu, it builds the rows and hides
	/// the menu; from the list, it refreshes badges and hides the list. After one frame it shows
	/// the other view and waits for the animations. m_bMain flips only at the end, so it still
	/// names the old view throughout.
	/// </summary>
	IEnumerator SceneChange()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		if( m_bMain ){
			CreateListMenu();	

			m_Main.PlayAnimation( false );

		}
		else {
			UpdateNotification();

			m_List.PlayAnimation( false );
			
		}

		yield return null;

		if( m_bMain ){
			m_List.PlayAnimation( true );
			// Scrolls the list to its start before it animates in.
			m_ListView.SetDragAmount( 0.0f, 0.0f, false );
		}
		else {
			m_Main.PlayAnimation( true );
		}
		

		while( !IsPlaySceneAnim() )
		{
			yield return null;
		}

		if( m_bMain ){
			// Settles the scroll view once the list is fully shown.
			m_ListView.ResetPosition();
		}

		CMonoSingleton<CControlMask>.Instance.SetActive(false);

		m_bMain = !m_bMain;

	}

	/// <summary>
	/// A challenge that is cleared and unclaimed plays one sound, masks input and enters eRECEIVE;
	/// any other row plays a different sound. The mask stays on until FuncPopup lifts it.
	/// </summary>
	public void OnClickItem(GameObject a_Obj)
	{
		m_SelectID = a_Obj.name;

		bool bReady = false;

		CChallengeParam pm = CMonoSingleton<CParamManager>.Instance.m_ChallengeParam;
		for (int i = 0; i < pm.GetChallengeParamMax(); ++i)
		{
			if ( m_SelectID == pm.GetChallengeParam(i).usr_challenge_id )
			{
				if( pm.GetChallengeParam(i).status == (int)CChallengeNetwork.eSTATUS.CLEAR && 
					pm.GetChallengeParam(i).reward_flag == (int)CChallengeNetwork.eRECEIVE_FLG.RECEIVE_FALSE) {
					bReady = true;
				}
				break;
			}
		}

		if( bReady ) {
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 8 , 2 );

			//  コントロールマスク設定
			CMonoSingleton<CControlMask>.Instance.SetActive( true );

			m_Progress = ePROG.eRECEIVE;
		}
		else
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 7 , 5 );
		}
	}

	public void ChangeButtonClick ()
	{
		// Opens the sort popup; CallPopupSortDone handles the confirm.
		m_PopupSort.In(false);
	}
	
	public void CallPopupSortDone()
	{
		// Refreshes the labels and rebuilds the rows with the new choices; the choices are saved
		// only on a scene change.
		m_LabelFilter.text = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eFILTER	);
		m_LabelStatus.text = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eSTATUS	);
		m_LabelSort.text   = m_PopupSort.GetPopupSortListName( (int)CChallengeSort.eSORT_CATEGORY.eSORT	);

		CreateListMenu();
		m_ListView.ResetPosition();

		m_PopupSort.Out();
	}

	//=========================================================================
	// 関数
	//=========================================================================
	//!< 戻るボタン
	public void TouchBackButton(CBackButtonView a_Back)
	{
		// From the menu it masks input and requests scene 2; from the list it just returns to the
		// menu.
		if( m_bMain ) {
			//  コントロールマスク設定
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
	
			m_iNextSceneID = 2;
		}
		else {
			StartCoroutine(SceneChange());
		}
	}

	public void ChangeScene( CCommonMenu a_menu )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// eUPDATE picks up this id on the next frame and starts the exit animation.
		m_iNextSceneID = a_menu.m_SceneID;
		Debug.Log("Change Scene:"+a_menu.m_SceneID);
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// Same hand-off as ChangeScene, with the target taken from the status bar.
		m_iNextSceneID = a_status.m_SceneID;
		Debug.Log("Change Scene:"+a_status.m_SceneID);
	}
}
