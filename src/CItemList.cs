/*
 * Runs the item-list screen as a per-frame state machine. Update steps m_Progress from a start
 * network request, through icon loading and the in-animation, to an idle state; from there a
 * popup, a stamina-heal sequence or a scene change can follow. Handlers outside Update only set
 * m_iSelectType, m_iSelectNum or m_iNextSceneID, and Update acts on them on a later frame.
 * CreateList builds one row per owned item and per costume material. It draws icons from atlases
 * and textures that LoadIcon loaded ahead of time, and ReleaseIcon unloads them before the scene
 * changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class CItemList : CSceneBase
{
	// 内部クラス.
	public class CItemListCreateParam : CCreateSceneParameter
	{
		public bool	m_bIsFade;

		/// <summary>
		/// The flag defaults to false, so a scene opened without a parameter plays no fade and
		/// starts no BGM.
		/// </summary>
		public CItemListCreateParam()
		{
			m_bIsFade	= false;
		}
	}

	enum ePROG
	{
		/// <summary>
		/// Update advances most steps with m_Progress++, so the order of these members is the order
		/// the steps run in; eMAX is never reached by that increment.
		/// </summary>
		eINIT		= 0,
		eNETWORK,
		eTABLE,
		eSTART,
		eSTART_WAIT,
		eUPDATE,
		eCHANGE_SCENE,
		ePOPUP,
		eGENKI,

		eMAX
	}

	// 移動先シーンID(CSceneList.eSCENE と同じ値).
	enum eSCENE_ID
	{
		/// <summary>
		/// Each value equals its CSceneList.eSCENE counterpart, so m_iNextSceneID can hold IDs
		/// taken straight from the common menu or status bar and be passed unchanged to
		/// CSceneManager.ChangeScene.
		/// </summary>
		eSCENE_ID_MENU				= CSceneList.eSCENE.eMENU,
		eSCENE_ID_IDOLSELECT		= CSceneList.eSCENE.eIDOL_SELECT,
		eSCENE_ID_ACCESSORY			= CSceneList.eSCENE.eCOSTUME_NEW,
		eSCENE_ID_ITEM_SHOP			= CSceneList.eSCENE.eSHOP,
		eSCENE_ID_CLASSSELECT		= CSceneList.eSCENE.ePROFILE,
		eSCENE_ID_ITEMLIST			= CSceneList.eSCENE.eITEM_LIST,
		eSCENE_ID_ADDIDOL_SELECT	= CSceneList.eSCENE.eADD_IDOL_SELECT,
	}

	// 使用できるアイテムのID(mst_item_id).
	enum eSTATUS_RECOVERY_ITEM_ID
	{
		/// <summary>
		/// Purchased and free stones are shown as one combined row and one combined count; see
		/// CreateList and FuncPopup.
		/// </summary>
		eRECOVER_ITEM_STONE		= 1,	// スターストーン(購入分)
		eRECOVER_ITEM_GEM		= 2,	// スターストーン(無料分)
		eRECOVER_ITEM_GENKI		= 7,	// どりんくばー(体力回復)
		eRECOVER_ITEM_RECOVERY	= 6,	// トレ壺(アイドルとの出会い)
	}

	public CItemListNetwork m_Network;
	public CItemListPresent	m_Present;
	public CWindowBase		m_Main;			//!< メイン画面.
	public CPopup			m_Popup;		//!< ポップアップ.

	public UIGrid	m_ListGrid;
	public GameObject	m_ListItem;
	public GameObject	m_NoList;

	/// <summary>
	/// Rows CreateList made, kept so that the next CreateList call can destroy them before
	/// rebuilding.
	/// </summary>
	private	List<GameObject>	m_ListObj		= new List<GameObject>();
	private int					m_iThumLoadOffset;
	/// <summary>
	/// Resource-manager load handles, in load order: every atlas handle first, then every texture
	/// handle. ReleaseIcon unloads each one.
	/// </summary>
	private List<int>			m_iThumLoadID	= new List<int>();
	/// <summary>
	/// Parallel to m_ThumAtlasNum: entry j is the atlas loaded for resource ID m_ThumAtlasNum[j].
	/// </summary>
	private List<UIAtlas>		m_ThumAtlas		= new List<UIAtlas>();
	private List<int>			m_ThumAtlasNum	= new List<int>();
	/// <summary>
	/// Parallel to m_ThumTextureNum in the same way as the atlas pair.
	/// </summary>
	private List<Texture>		m_ThumTexture	= new List<Texture>();
	private List<int>			m_ThumTextureNum	= new List<int>();
	
	private	ePROG	m_Progress;
	/// <summary>
	/// Step counter inside the current m_Progress state. Update resets it to 0 whenever m_Progress
	/// changes during that frame.
	/// </summary>
	private	int		m_iSubProgress;

	enum ePROG_LOAD
	{
		eSTART		= 0,
		eLOAD_SET,
		eLOAD,
		eLOAD_TEX_SET,
		eLOAD_TEX,
		eSETTING,

		eMAX
	}
	private	int		m_iLoadProgress;

	enum ePOPUP
	{
		/// <summary>
		/// Negative, so these popup codes can share m_iSelectNum with positive item and wear IDs
		/// without clashing; FuncPopup tells them apart by sign.
		/// </summary>
		eGENKI_SUCCESS	= -1,
		eIDOL_MAX		= -2,
		eITEM_NONE		= -3,
	}
	private int		m_iSelectType;
	private	int		m_iSelectNum;
	/// <summary>
	/// -1 means no scene change is pending. Any other value makes the eUPDATE step start leaving
	/// for that scene.
	/// </summary>
	private	int		m_iNextSceneID	= -1;

	void Start()
	{
		// Replaces a missing or foreign create parameter so the cast in the eTABLE step yields a
		// CItemListCreateParam with m_bIsFade false.
		if( !(CSceneBase.m_CreateParam is CItemListCreateParam) )
		{
			// なんか知らないところから来た.
			m_CreateParam	= new CItemListCreateParam();
		}
	}
	
	void Update()
	{
		// While a network request is in flight no step runs, so every step after a Request call
		// sees that request's finished result.
		if( m_Network.isRequest() )
			return;	// 一応.

		ePROG	old	= m_Progress;
		switch( m_Progress )
		{
		case ePROG.eINIT :
			m_Progress++;
			break;
		case ePROG.eNETWORK :
			{
				if( FuncStartNetwork() )
				{
					m_Progress++;
				}
			}
			break;
		case ePROG.eTABLE :
			{
				if( FuncLoadTable() )
				{
					CItemListCreateParam	localparam	= m_CreateParam as CItemListCreateParam;
					if( localparam.m_bIsFade )
					{
						CMonoSingleton<CFadeManager>.Instance.FadeOut( 1.0f );
						// mst_class_id is one-based and ClassBGMList is indexed from zero, so
						// class 1 plays ClassBGMList[0].
						int	class_id	= CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;
						class_id	-= 1;
						CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_BGM, 5, CDefine.ClassBGMList[class_id] );
					}
					m_Progress++;
				}
			}
			break;
		case ePROG.eSTART :
			{
				// フェードアウト待ち.
				if( CMonoSingleton<CFadeManager>.Instance.IsFade() )
				{
					break;
				}
				PlaySceneAnim( true );
				m_Progress++;
			}
			break;
		case ePROG.eSTART_WAIT :
			{
				if( IsPlaySceneAnim() )
				{
					m_Progress++;
				}
			}
			break;
		case ePROG.eUPDATE :
			{
				// 切り替え発生時処理
				if( m_iNextSceneID != -1 )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					// Moving to the add-idol scene skips the out-animation. eCHANGE_SCENE still
					// waits on IsPlaySceneAnim before it changes scene.
					if( m_iNextSceneID != (int)eSCENE_ID.eSCENE_ID_ADDIDOL_SELECT )
					{
						PlaySceneAnim( false );	//< イン,アウト待ちは行わない
					}
					m_Progress++;
				}
			}
			break;
		case ePROG.eCHANGE_SCENE :
			{
				if( IsPlaySceneAnim() )
				{
					// Only the profile, idol-select and add-idol destinations get a create
					// parameter; the others receive null.
					CCreateSceneParameter createparam = null;
					bool BackForce = false;
					// 移動先よって保持
					switch( m_iNextSceneID )
					{
					case (int)eSCENE_ID.eSCENE_ID_CLASSSELECT:
						{
							CProfile.CProfileCreateParam sceneparam = new CProfile.CProfileCreateParam();
							sceneparam.m_iBackSceneID = (int)eSCENE_ID.eSCENE_ID_ITEMLIST;
							createparam = sceneparam;
						}
						break;
					case (int)eSCENE_ID.eSCENE_ID_IDOLSELECT:
						{
							CIdolSelect.CIdolSelectCreateParam sceneparam = new CIdolSelect.CIdolSelectCreateParam();
							sceneparam.m_iBackSceneID	= (int)eSCENE_ID.eSCENE_ID_ITEMLIST;
							createparam = sceneparam;
						}
						break;
					case (int)eSCENE_ID.eSCENE_ID_ADDIDOL_SELECT:
						{
							// トレスキー
							CAddIdolSelect.CAddIdolSelectCreateParam	sceneparam	= new CAddIdolSelect.CAddIdolSelectCreateParam();
							// A selected item ID from 2000 to 2099 gives that idol number, for
							// example 2015 gives 15; the tray item (ID 6) gives 0, so m_iNewIdol
							// stays unset.
							int	nopenidolid	= GetOpenIdolID();
							if( nopenidolid == 0 )
							{
								// トレ壺
								sceneparam.m_iUseItem	= 1;
							}
							else
							{
								// 出会いチケット
								sceneparam.m_iUseItem	= 1;
								sceneparam.m_iNewIdol	= nopenidolid;
							}
							createparam = sceneparam;
							// Set for the add-idol and accessory destinations and passed to
							// ChangeScene as its third argument.
							BackForce = true;
						}
						break;
					case (int)eSCENE_ID.eSCENE_ID_ACCESSORY:
						BackForce = true;
						break;
					}

					// Thumbnail handles are unloaded here, before the scene switch; the state then
					// returns to eUPDATE with no change pending.
					ReleaseIcon();
					ReleaseTable();
					CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iNextSceneID, createparam, BackForce );
					m_iNextSceneID = -1;
					m_Progress = ePROG.eUPDATE;
				}
			}
			break;
		case ePROG.ePOPUP :
			FuncPopup();
			break;
		case ePROG.eGENKI :
			FuncGenki();
			break;
		}

		// Resetting here lets each Func* routine begin at sub-step 0 in its new state. A
		// transition from ePOPUP back to ePOPUP does not count as a change, so FuncPopup sets the
		// counter to 0 itself.
		if( old != m_Progress )
		{
			m_iSubProgress = 0;
		}
	}
	
	/// <summary>
	/// ネットワーク開始.
	/// </summary>
	private bool FuncStartNetwork()
	{
		// Update gates each Request on isRequest, so case 1 reads the item list only after the
		// start request has completed.
		switch( m_iSubProgress )
		{
		case 0:
			{
				// アイテムまとめ
				m_Network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_START );
				m_iSubProgress++;
			}
			break;
		case 1:
			{
				// The character-check request is sent only when the player holds the tray item (ID
				// 6); otherwise the step just advances.
				if( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax() > 0 )
				{
					bool	openidol_ticket_have	= false;
					for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax(); i++ )
					{
						if( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListData(i).mst_item_id == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_RECOVERY )
						{
							openidol_ticket_have	= true;
							break;
						}
					}
					if( openidol_ticket_have )
					{
						m_Network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_CHARA_CHECK );
					}
				}
				m_iSubProgress++;
			}
			break;
		case 2:
			{
				// With neither items nor materials there is nothing to load, so the list is built
				// at once and m_NoList is shown.
				if( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax() > 0
				|| CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialMax() > 0 )
				{
					// LoadIcon advances one step per call and returns false until every thumbnail
					// is loaded, so this case repeats across frames.
					if( !LoadIcon() )
					{
						// アイコンロード.
						break;
					}
				}
				
				CreateList();
				m_iSubProgress++;
			}
			break;
		case 3:
			return true;
		}
		return		false;
	}
	
	/// <summary>
	/// アイコンロード.
	/// </summary>
	private	bool	LoadIcon()
	{
		// Loads thumbnails across frames in a fixed order: it collects the needed resource IDs,
		// loads each atlas in turn, then each texture in turn, and returns true when done.
		CResourceManager	resourcemanager	= CMonoSingleton<CResourceManager>.Instance;
		bool				is_load_success = false;
		int					load_id;
		switch( m_iLoadProgress )
		{
		case (int)ePROG_LOAD.eSTART :
			{
				// A fresh pass empties every list, so loading again rebuilds them from the current
				// items and materials.
				m_iThumLoadOffset	= 0;
				m_iThumLoadID.Clear();
				m_ThumAtlas.Clear();
				m_ThumAtlasNum.Clear();
				m_ThumTexture.Clear();
				m_ThumTextureNum.Clear();

				// どうせロードするのだからまとめてロードしちゃう.
				for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax(); i++ )
				{
					CAsItem	itemparam	= CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListData(i);
					
					is_load_success	= true;
					// An item with resource_id 0 or less gets no icon and adds nothing to either
					// list. An empty sprite_name means a plain texture; a non-empty one means a
					// sprite inside an atlas.
					if( itemparam.resource_id > 0 )
					{
						// リソースIDがある.
						if( string.IsNullOrEmpty( itemparam.sprite_name ) )
						{
							// スプライト指定なしは直接テクスチャだからテクスチャちゃんのリストへ.
							for( int j=0; j<m_ThumTextureNum.Count; j++ )
							{
								if( itemparam.resource_id == m_ThumTextureNum[j] )
								{
									// Removes duplicates: if two items share resource ID 30, it is
									// queued and loaded only once.
									is_load_success	= false;
									break;
								}
							}
							
							if( is_load_success )
							{
								m_ThumTextureNum.Add( itemparam.resource_id );
							}
						}
						else
						{
							// スプライト指定があるから自動的にアトラステクスチャだからアトラスちゃんのリストへ.
							for( int j=0; j<m_ThumAtlasNum.Count; j++ )
							{
								if( itemparam.resource_id == m_ThumAtlasNum[j] )
								{
									is_load_success	= false;
									break;
								}
							}
							
							if( is_load_success )
							{
								m_ThumAtlasNum.Add( itemparam.resource_id );
							}
						}
					}
				}

				// 衣装も.
				for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialMax(); i++ )
				{
					// Costume thumbnails depend on the selected idol's class as well as the wear
					// ID.
					CAsGetMyCharacter	idol			= CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					CAsMaterial			materialparam	= CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterial( i );
					CMstWearThumbnail.CMstWearThumbnailData	thumdata	= CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( materialparam.mst_wear_id, idol.mst_class_id );
					
					is_load_success	= true;
					if( thumdata.resource_id > 0 )
					{
						// リソースIDがある.
						if( string.IsNullOrEmpty( thumdata.sprite_name ) )
						{
							// スプライト指定なしは直接テクスチャだからテクスチャちゃんのリストへ.
							for( int j=0; j<m_ThumTextureNum.Count; j++ )
							{
								if( thumdata.resource_id == m_ThumTextureNum[j] )
								{
									is_load_success	= false;
									break;
								}
							}
							
							if( is_load_success )
							{
								m_ThumTextureNum.Add( thumdata.resource_id );
							}
						}
						else
						{
							// スプライト指定があるから自動的にアトラステクスチャだからアトラスちゃんのリストへ.
							for( int j=0; j<m_ThumAtlasNum.Count; j++ )
							{
								if( thumdata.resource_id == m_ThumAtlasNum[j] )
								{
									is_load_success	= false;
									break;
								}
							}
							
							if( is_load_success )
							{
								m_ThumAtlasNum.Add( thumdata.resource_id );
							}
						}
					}
				}

				// With no atlases, the atlas steps are skipped. With nothing at all queued, the
				// method logs an error and still returns true, so the caller goes on to build the
				// list.
				if( m_ThumAtlasNum.Count > 0 )
				{
					m_iLoadProgress++;
				}
				else if( m_ThumTextureNum.Count > 0 )
				{
					// アトラスを使用していないのでスキップ.
					m_iLoadProgress = (int)ePROG_LOAD.eLOAD_TEX_SET;
				}
				else
				{
					// 処理無し.
					Debug.LogError( "[LoadIcon]  Thumnail Zero Error" );
					m_iLoadProgress = (int)ePROG_LOAD.eSTART;
					return		true;
				}
			}
			break;
		case (int)ePROG_LOAD.eLOAD_SET :
			{
				// Starts one asynchronous atlas load, using m_iThumLoadOffset as the index into
				// m_ThumAtlasNum; eLOAD then polls it.
				load_id	= resourcemanager.Load( (int)CResourceInfo.eTYPE.eTYPE_ATLAS, m_ThumAtlasNum[ m_iThumLoadOffset ] );
				m_iThumLoadID.Add( load_id );
				m_iLoadProgress++;
			}
			break;
		case (int)ePROG_LOAD.eLOAD :
			{
				if( resourcemanager.IsLoadEnd( m_iThumLoadID[ m_iThumLoadOffset ] ) )
				{
					GameObject go = resourcemanager.GetData( m_iThumLoadID[ m_iThumLoadOffset ] ) as GameObject;
					// The loaded object is expected to carry a UIAtlas component, which is stored
					// at the same index as its resource ID.
					m_ThumAtlas.Add( go.GetComponent<UIAtlas>() );

					m_iThumLoadOffset++;
					if( m_iThumLoadOffset < m_ThumAtlasNum.Count )
					{
						// まだ読み込み終わってない.
						m_iLoadProgress	= (int)ePROG_LOAD.eLOAD_SET;
					}
					else if( m_ThumTextureNum.Count > 0 )
					{
						// 次は画像.
						m_iThumLoadOffset	= 0;
						// The offset is reused for textures and starts again at 0.
						m_iLoadProgress		= (int)ePROG_LOAD.eLOAD_TEX_SET;
					}
					else
					{
						// m_iLoadProgress goes back to eSTART, so the next LoadIcon call starts a
						// complete new pass.
						m_iLoadProgress	= (int)ePROG_LOAD.eSTART;
						return		true;
					}
				}
			}
			break;
		case (int)ePROG_LOAD.eLOAD_TEX_SET :
			{
				load_id	= resourcemanager.Load( (int)CResourceInfo.eTYPE.eTYPE_2DTEXTURE, m_ThumTextureNum[ m_iThumLoadOffset ] );
				m_iThumLoadID.Add( load_id );
				m_iLoadProgress++;
			}
			break;
		case (int)ePROG_LOAD.eLOAD_TEX :
			{
				// Texture handles were appended after all atlas handles, so texture k sits at
				// m_ThumAtlasNum.Count + k; with 2 atlases, texture 0 has handle index 2.
				if( resourcemanager.IsLoadEnd( m_iThumLoadID[ m_ThumAtlasNum.Count + m_iThumLoadOffset ] ) )
				{
					Texture texture = resourcemanager.GetData( m_iThumLoadID[ m_ThumAtlasNum.Count + m_iThumLoadOffset ] ) as Texture;
					m_ThumTexture.Add( texture );
					
					m_iThumLoadOffset++;
					if( m_iThumLoadOffset < m_ThumTextureNum.Count )
					{
						// まだ読み込み終わってない.
						m_iLoadProgress	= (int)ePROG_LOAD.eLOAD_TEX_SET;
					}
					else
					{
						m_iLoadProgress	= (int)ePROG_LOAD.eSTART;
						return		true;
					}
				}
			}
			break;
		}

		return	false;
	}

	/// <summary>
	/// アイコン解放.
	/// </summary>
	private void	ReleaseIcon()
	{
		CResourceManager	resourcemanager	= CMonoSingleton<CResourceManager>.Instance;
		for( int i=0; i<m_iThumLoadID.Count; i++ )
		{
			// Unloads every handle from the last load pass, atlas and texture alike.
			resourcemanager.Unload( m_iThumLoadID[i] );
		}
		m_iThumLoadID.Clear();
	}
	
	private void CreateList()
	{
		// Old rows are detached, deactivated and destroyed at once, so rebuilding after a heal or
		// a present does not leave duplicate rows in the grid.
		if ( 0 < m_ListObj.Count ) {
			for ( int i = 0; i < m_ListObj.Count; i++ ) {
				m_ListObj[i].transform.parent = null ;
				m_ListObj[i].SetActive( false );
				DestroyImmediate( m_ListObj[i] );
			}
			m_ListObj.Clear();
		}

		CAsGetMyCharacter idol = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		GameObject ListObj  = null;
		UILabel label = null;
		UISprite sprite = null;
		UITexture texture = null;
		bool isStarStone = false;
		// When purchased stone (ID 1) is owned, the free-stone row (ID 2) is skipped below, so the
		// two kinds show as one row.
		for ( int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax(); i++ ) {
			if ( CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListData(i).mst_item_id == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_STONE ) {
				isStarStone = true;
				break;
			}
		}

		CAsItem itemdate = null;
		for ( int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListDataMax(); i++ ) {
			itemdate = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetItemListData( i );
			if ( isStarStone && itemdate.mst_item_id == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_GEM ) {
				continue;
			}
			ListObj = GameObject.Instantiate( m_ListItem ) as GameObject;
			ListObj.SetActive( true );
			ListObj.transform.parent = m_ListGrid.gameObject.transform;
			ListObj.transform.localScale = new Vector3( 1, 1, 1 );
			// The row name carries the data the click handlers read: "0_<item id>" for items, for
			// example "0_7"; "1_<wear id>_<color id>" for costumes.
			ListObj.name = "0_" + itemdate.mst_item_id.ToString();

			if (itemdate.mst_item_id == (int) eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_STONE || itemdate.mst_item_id == (int) eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_GEM)
			{
				label = ListObj.FindDeep("ItemName").GetComponent<UILabel>();
				label.text = CDefine.kSTONE_NAME;
				label = ListObj.FindDeep("ItemNum").GetComponent<UILabel>();
				label.text = "所持数：";
				
				int	nAllStoneNum	= (int)CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
				// Totals up to 99999 are shown as they are; 123456 is shown as "99999+".
				if ( nAllStoneNum < 100000 )
				{
					label.text += nAllStoneNum.ToString();
				}
				else
				{
					label.text += "99999+";
				}
			}
			else 
			{
				label = ListObj.FindDeep("ItemName").GetComponent<UILabel>();
				label.text = itemdate.name;
				label = ListObj.FindDeep("ItemNum").GetComponent<UILabel>();
				label.text = "所持数：" + itemdate.num;
			}

			label = ListObj.FindDeep("ItemExp").GetComponent<UILabel>();
			// Turns each literal backslash-n pair in the master text into a real line break.
			label.text = itemdate.usage_info.Replace( "\\n", "\n" );
			ListObj.FindDeep("ItemCosGenre").SetActive( false );
			ListObj.FindDeep("ItemCosRarity").SetActive( false );

			texture = ListObj.FindDeep("ItemIcon").GetComponent<UITexture>();
			if ( itemdate.resource_id > 0 ) {
				// The icon is found by matching resource_id in the parallel lists LoadIcon filled.
				// An ID with no match leaves the icon widget unchanged.
				if ( string.IsNullOrEmpty( itemdate.sprite_name ) ) {
					for ( int j = 0; j < m_ThumTextureNum.Count; j++ ) {
						if ( m_ThumTextureNum[j] != itemdate.resource_id ) {
							continue;
						}
						texture.mainTexture = m_ThumTexture[j];
					}
				}
				else {
					for ( int j = 0; j < m_ThumAtlasNum.Count; j++ ) {
						if ( m_ThumAtlasNum[j] != itemdate.resource_id ) {
							continue;
						}
						UIAtlas atlas = m_ThumAtlas[j];
						UISpriteData sprtdate = atlas.GetSprite( itemdate.sprite_name );
						int wide = sprtdate.width + sprtdate.paddingLeft + sprtdate.paddingRight;
						int height = sprtdate.height + sprtdate.paddingTop + sprtdate.paddingBottom;
						texture.mainTexture = atlas.texture;
						// The UV y is flipped from the atlas's top-left pixel origin to a
						// bottom-up origin. On a 512x512 atlas a 128x128 sprite at x 64, y 0 gives
						// uvRect (0.125, 0.75, 0.25, 0.25).
						texture.uvRect = new Rect( (float)sprtdate.x / (float)atlas.texture.width,
							(atlas.texture.height - ( sprtdate.y + sprtdate.height ) ) / (float)atlas.texture.height,
							(float)sprtdate.width / (float)atlas.texture.width,
							(float)sprtdate.height / (float)atlas.texture.height );
						// The widget shrinks by the share of the padded size the sprite takes up:
						// width 100, sprite width 80 and padding 10+10 give 100*80/100 = 80.
						texture.width = (int)( texture.width * ( (float)sprtdate.width / (float)wide ) );
						texture.height = (int)( texture.height * ( (float)sprtdate.height / (float)height) );
					}
				}
			}

			ListObj.transform.FindChild("PresentButton").gameObject.SetActive( false );
			ListObj.transform.FindChild("ItemCosColor").gameObject.SetActive( false );
			m_ListObj.Add ( ListObj );
		}
		for ( int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialMax(); i++ ) {
			// Materials that are not CAsMaterialWithWearColor make no row, since the as cast gives
			// null.
			CAsMaterialWithWearColor materialParam = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterial( i ) as CAsMaterialWithWearColor;
			if ( materialParam == null ) { continue; }
			CMstWear.CMstWearData wearData = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData( materialParam.mst_wear_id );
			CMstWearThumbnail.CMstWearThumbnailData wearThumData = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( materialParam.mst_wear_id, idol.mst_class_id );
			ListObj = GameObject.Instantiate( m_ListItem ) as GameObject;
			ListObj.SetActive( true );
			ListObj.transform.parent = m_ListGrid.gameObject.transform;
			ListObj.transform.localScale = new Vector3( 1, 1, 1 );
			ListObj.name = "1_" + materialParam.mst_wear_id.ToString() + "_" + materialParam.mst_wear_color_id.ToString();

			label = ListObj.FindDeep("ItemName").GetComponent<UILabel>();
			label.text = wearData.name;
			label = ListObj.FindDeep("ItemNum").GetComponent<UILabel>();
			label.text = "所持数：" + materialParam.num;
			label = ListObj.FindDeep("ItemExp").GetComponent<UILabel>();
			label.text = wearData.description.Replace( "\\n", "\n" );
			sprite = ListObj.FindDeep( "ItemCosGenre" ).GetComponent<UISprite>();
			// 汎用衣装はジャンル表示じゃなくてRarity表示じゃーっ！
			if ( wearData.experience == 0 ) {
				sprite.gameObject.SetActive( false );
			}
			else {
				sprite.spriteName = "tex_07common_attS0" + wearData.mst_genre_id;
				sprite.gameObject.SetActive( false );
			}
			sprite = ListObj.FindDeep("ItemCosRarity").GetComponent<UISprite>();
			sprite.spriteName = "tex_31mana_01cosbtnrare_0" + wearData.mst_wear_rarity_id;
			sprite.gameObject.SetActive( true );

			texture = ListObj.FindDeep("ItemIcon").GetComponent<UITexture>();
			if ( wearThumData.resource_id > 0 ) {
				if ( string.IsNullOrEmpty( wearThumData.sprite_name ) ) {
					for ( int j = 0; j < m_ThumTextureNum.Count; j++ ) {
						if ( m_ThumTextureNum[j] != wearThumData.resource_id ) {
							continue;
						}
						texture.mainTexture = m_ThumTexture[j];
					}
				}
				else {
					for ( int j = 0; j < m_ThumAtlasNum.Count; j++ ) {
						if ( m_ThumAtlasNum[j] != wearThumData.resource_id ) {
							continue;
						}
						UIAtlas atlas = m_ThumAtlas[j];
						UISpriteData sprtdate = atlas.GetSprite( wearThumData.sprite_name );
						int wide = sprtdate.width + sprtdate.paddingLeft + sprtdate.paddingRight;
						int height = sprtdate.height + sprtdate.paddingTop + sprtdate.paddingBottom;
						texture.mainTexture = atlas.texture;
						texture.uvRect = new Rect( (float)sprtdate.x / (float)atlas.texture.width,
							(atlas.texture.height - ( sprtdate.y + sprtdate.height ) ) / (float)atlas.texture.height,
							(float)sprtdate.width / (float)atlas.texture.width,
							(float)sprtdate.height / (float)atlas.texture.height );
						texture.width = (int)( texture.width * ( (float)sprtdate.width / (float)wide ) );
						texture.height = (int)( texture.height * ( (float)sprtdate.height / (float)height) );
					}
				}
			}
			// The present button shows for wear IDs of 10000 and up; "10005" shows it and "9999"
			// hides it.
			if ( 10000 <= int.Parse( wearData.id ) ) {
				ListObj.transform.FindChild("PresentButton").gameObject.SetActive( true );
			}
			else {
				ListObj.transform.FindChild("PresentButton").gameObject.SetActive( false );
			}
			GameObject colorObj = ListObj.transform.FindChild("ItemCosColor").gameObject;
			colorObj.SetActive( true );
			UISprite colorSprite = colorObj.gameObject.GetComponent<UISprite>();
			colorSprite.color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor( materialParam.mst_wear_color_id );
			m_ListObj.Add ( ListObj );
		}

		// The no-items message shows only when both loops made no rows.
		m_NoList.SetActive( (m_ListObj.Count==0) );


		m_ListGrid.Reposition();
	}
	
	private bool FuncLoadTable()
	{
		// Always true, so the eTABLE step completes on its first frame.
		return	true;
	}
	
	private	void	ReleaseTable()
	{
	}
	
	private bool FuncPopup()
	{
		// Shows one popup in four sub-steps: build the text and button type, wait for the open
		// animation, wait for a button press, then wait for the close and act on the answer.
		string text = string.Empty;
		CPlayerParam playerparam = CMonoSingleton<CParamManager>.Instance.m_PlayerParam;
		CAsGetMyCharacter		idol			= CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		CPopup.ePOPUP_TYPE	type	= CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
		switch( m_iSubProgress )
		{
		case 0:
			{

				// A positive m_iSelectNum is an item ID (type 0) or a wear ID (type 1) from a
				// clicked row. A negative one is an ePOPUP code that picks a fixed message.
				if( m_iSelectNum > 0 )
				{
					if( m_iSelectType == 0 )
					{
						text = playerparam.GetItemListDataFromMstID( m_iSelectNum ).description.Replace( "\\n", "\n" );
						// 星石だったら詳細を.
						if( m_iSelectNum == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_STONE
						||	m_iSelectNum == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_GEM )
						{
							text	+= "\n\n無料分："	+	playerparam.GetPlayerParam().free_stone_num
									+  "個\n購入分：" + playerparam.GetPlayerParam().stone_num
									+  "個\n\n\u3000合計：" + playerparam.GetAllStarStoneNum() + "個\n\n※"
									+  CDefine.kSTONE_NAME + "は無料分から消費されます。";
						}
						else if( m_iSelectNum == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_RECOVERY )
						{
							// The stamina drink, the tray and idol items 2000 to 2099 get yes/no
							// popups because they can be used. Every other item gets an OK popup.
							type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
						}
						else if( m_iSelectNum == (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_GENKI )
						{
							type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
						}
						else if( IsSelectedOpenIdolItem() )
						{
							type	= CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
						}
					}
					else if( m_iSelectType == 1 )
					{
						//衣装
						text = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData( m_iSelectNum ).description.Replace( "\\n", "\n" );
						type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
					}
				}
				else if( m_iSelectNum == (int)ePOPUP.eGENKI_SUCCESS )
				{
					text = "体力満タンです！";
				}
				else if( m_iSelectNum == (int)ePOPUP.eIDOL_MAX )
				{
					text = "今は新たな出会いは無いようです。";
				}
				else if( m_iSelectNum == (int)ePOPUP.eITEM_NONE )
				{
					text = "アイテムを所持していないため\n使用できません。";
				}

				// Input is masked while the popup opens; sub-step 1 clears the mask.
				CMonoSingleton<CControlMask>.Instance.SetActive( true );
				m_Popup.Create( text, type );
				m_Popup.PlayViewAnimation( true );
				m_iSubProgress++;
			}
			break;
		case 1:
			{
				if( !m_Popup.IsPlayingAnimation() )
					break;	// 念のため

				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_iSubProgress++;
			}
			break;
		case 2:
			{
				// アイテム使用選択待ち.
				if( m_Popup.GetPushButton() != CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE )
				{
					m_Popup.PlayViewAnimation( false );
					m_iSubProgress++;
				}
			}
			break;
		case 3:
			{
				// 確認演出待ち.
				if( !m_Popup.IsPlayingAnimation() )
					break;

				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				// Set here, not left to Update, because the branches below may go back into
				// ePOPUP; Update would then see no state change and keep the old sub-step.
				m_iSubProgress = 0;
				m_Progress = ePROG.eUPDATE;

				// Only the confirm button on a positive item entry (type 0) leads to an action;
				// wear entries and message popups just close.
				if( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK
					&& m_iSelectNum > 0 && m_iSelectType == 0 )
				{
					// 使用系が選択された.
					switch( m_iSelectNum )
					{
						case (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_GENKI:
							{
								// Using an item with a count of 0 reopens this routine with the
								// "no item" message instead of using it.
								if( 0 == playerparam.GetItemListDataFromMstID( m_iSelectNum ).num )
								{
									CMonoSingleton<CControlMask>.Instance.SetActive( true );
									m_iSelectNum = (int)ePOPUP.eITEM_NONE;
									m_Progress = ePROG.ePOPUP;
								}
								else
								{
									// 復活.
									CMonoSingleton<CControlMask>.Instance.SetActive( true );
									m_Progress = ePROG.eGENKI;
								}
							}
							break;
						case (int)eSTATUS_RECOVERY_ITEM_ID.eRECOVER_ITEM_RECOVERY:
							{
								if( 0 == playerparam.GetItemListDataFromMstID( m_iSelectNum ).num )
								{
									CMonoSingleton<CControlMask>.Instance.SetActive( true );
									m_iSelectNum = (int)ePOPUP.eITEM_NONE;
									m_Progress = ePROG.ePOPUP;
								}
								else
								{
									// 使用.
									if ( GetTicketAvailable() ) {
										CMonoSingleton<CControlMask>.Instance.SetActive( true );
										m_iNextSceneID = (int)eSCENE_ID.eSCENE_ID_ADDIDOL_SELECT;
									}
									else {
										CMonoSingleton<CControlMask>.Instance.SetActive( true );
										m_iSelectNum = (int)ePOPUP.eIDOL_MAX;
										m_Progress = ePROG.ePOPUP;
									}
								}
							}
							break;
						default:
							{
								if( IsSelectedOpenIdolItem() )
								{
									// 使用.
									CMonoSingleton<CControlMask>.Instance.SetActive( true );
									m_iNextSceneID	= (int)eSCENE_ID.eSCENE_ID_ADDIDOL_SELECT;
								}
							}
							break;
					}
				}

				return		true;
			}
		}

		return	false;
	}

	// 出会い可能状態か調べる
	private bool GetTicketAvailable() {
		// Meetings count as unavailable once the two counts from the idol parameters are equal.
		if ( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax() == CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax() ) {
			return false;
		}
		return true;
	}


	/// <summary>
	/// Heals stamina with two chained network requests across frames, then rebuilds the list and
	/// shows the success popup.
	/// </summary>
	private bool FuncGenki()
	{
		switch( m_iSubProgress )
		{
		case 0:
			{
				m_iSubProgress++;
			}
			break;
		case 1:
			{
				m_Network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_HEAL_STAMINA );
				m_iSubProgress++;
			}
			break;
		case 2:
			{
				// Runs only after the heal request has finished, because Update waits while a
				// request is pending. Any status code ends the sequence, clears the mask and
				// returns to idle without the follow-up request.
				if( m_Network.GetStatusCodes().Count > 0 )
				{
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					m_Progress	= ePROG.eUPDATE;
					return	true;
				}
				
				m_Network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_HEAL_STAMINA_AFTER );
				m_iSubProgress++;
			}
			break;
		case 3:
			{
				// Rebuilding picks up the item counts changed by the heal.
				CreateList();	// アイテムリストはアイテムリストだからかまわず再作成.
				
				// The negative code makes FuncPopup show the "stamina full" message.
				m_iSelectNum = (int)ePOPUP.eGENKI_SUCCESS;
				m_Progress = ePROG.ePOPUP;
				return	true;
			}
		}
		return	false;
	}

	// アイテム詳細ポップアップ
	public void	OnItemClick( GameObject a_Obj )
	{
		// Parses the row name CreateList gave, such as "0_7", into type 0 and ID 7. The popup then
		// opens on the next Update.
		string[] temp = a_Obj.name.Split('_');
		m_iSelectType = int.Parse( temp[0] );
		m_iSelectNum = int.Parse( temp[1] );
		m_Progress = ePROG.ePOPUP;
	}

	// アイテムプレゼント
	public void OnItemClickPresent( GameObject a_Obj )
	{
		// Costume rows carry a third part; for example "1_10005_3" gives wear ID 10005 and color
		// ID 3.
		string[] temp = a_Obj.name.Split('_');
		m_iSelectType = int.Parse( temp[0] );
		m_iSelectNum = int.Parse( temp[1] );
		int entityId = int.Parse( temp[2] );

		m_Present.StartPreview( m_iSelectNum, entityId );
		m_Present.PresentCheck();
		// The list is rebuilt when the present flow calls Refresh. GoShop queues a move to the
		// shop, which the eUPDATE step picks up.
		m_Present.Refresh = CreateList;
		m_Present.GoShop = () => {
			m_iNextSceneID = (int)eSCENE_ID.eSCENE_ID_ITEM_SHOP;
		};
	}

	/// <summary>
	/// シーンアニメーション再生.
	/// </summary>
	/// <param name="a_bIn">true ならイン false ならアウト.</param>
	private void	PlaySceneAnim( bool a_bIn )
	{
		// The common menu and status bar animate only on the way in; the way out animates only the
		// back button and the main window.
		if( a_bIn )
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation( a_bIn );
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( a_bIn );
		}
		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( a_bIn );
		m_Main.PlayAnimation( a_bIn );
	}

	/// <summary>
	/// シーンアニメーション中かどうかを調べる	
	/// </summary>
	/// <returns><c>true</c>アニメーション中.<c>false</c>アニメーションしていない</returns>
	private	bool	IsPlaySceneAnim()
	{
		// Returns true only when all four views report IsPlayingAnimation true, and false at the
		// first one that does not.
		if( !CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() )
			return	false;
		if( !CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() )
			return	false;
		if( !CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() )
			return	false;
		if( !m_Main.IsPlayingAnimation() )
			return	false;

		return	true;
	}

	/// <summary>
	/// 戻るボタンが押された時.
	/// </summary>
	/// <param name="a_Back">Back ボタンの情報.</param>
	public void	TouchBackButton( CBackButtonView a_Back )
	{
		// Requests a return to the menu; the change happens once Update is back in eUPDATE.
		m_iNextSceneID	= (int)eSCENE_ID.eSCENE_ID_MENU;
	}

	public	void	ChangeScene( CCommonMenu a_menu )
	{
		// The menu's scene ID is used unchanged as the next scene ID.
		m_iNextSceneID	= a_menu.m_SceneID;
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
	}

	public	void	ChangeStatusScene( CCommonStatus a_status )
	{
		m_iNextSceneID	= a_status.m_SceneID;
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
	}

	private bool	IsSelectedOpenIdolItem()
	{
		// Item IDs 2000 to 2099, bounds as written, count as idol items.
		if( 2000 <= m_iSelectNum && m_iSelectNum < 2100 )
		{
			return	true;
		}
		return	false;
	}

	private int	GetOpenIdolID()
	{
		if( IsSelectedOpenIdolItem() )
		{
			// The last two digits give the idol number: 2042 gives 42.
			return	m_iSelectNum % 100;
		}
		return	0;
	}
}
