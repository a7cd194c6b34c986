/*
 * Runs the scene where the player picks one newly offered idol, as a per-frame state machine:
 * start-up loading, the tutorial, selection, then the hand-off to the next scene. Update looks up
 * the current main stage in m_ExecTable and calls it with a ref target. Each stage moves its own
 * m_iSubProgress, and any stage change resets that sub-step to 0. UI callbacks for thumbnail and
 * arrow clicks only change the selected character ID, the selection ring and the page. The enter
 * button sets m_bEnter, which MainUpdateExec polls to open a confirmation popup. Load handles
 * gathered at start-up are kept in fields so NextSceneExec and ReleaseResource can unload them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAddIdolSelect : CSceneBase
{
	public CAddIdolSelectNetwork		m_AddIdolSelectNetwork	= null;
	public CAddIdolSelectRight			m_AddIdolSelectRight	= null;
	public CAddIdolSelectLeft			m_AddIdolSelectLeft		= null;
	public UISprite						m_ArrowButtonR			= null;
	public UISprite						m_ArrowButtonL			= null;
	public GameObject					m_SelectRing			= null;
	public GameObject					m_IconList				= null;
	public CPopup						m_Popup					= null;
	/// <summary>
	/// Hidden until StartExec finds master character ID 13 among the new idols, and then it is
	/// enabled.
	/// </summary>
	[SerializeField]
	private UISprite					m_TynBase				= null;
	public CBackRotateObj				m_RotateObj				= null;

	/// <summary>
	/// Each value is used directly as an index into m_enableCharacerArray, so it must be below that
	/// array's length of 14.
	/// </summary>
	readonly int[]						FIRST_SELECTABLE_IDOL	= new int[]{ 1, 5, 8 };			// 初期時に選択可能なアイドル.

	private int		m_iMainProgress;
	private int		m_iSubProgress;
	private Animator m_IconListAnim;

	/// <summary>
	/// Resource load handles for the thumbnail atlases, in the same order as the GetNewIdolParam
	/// indexes. Filled in StartExec sub-step 1 and unloaded by ReleaseResource.
	/// </summary>
	List<int>m_iThumbLoadTarget = new List<int>();

	/// <summary>
	/// Set by OnEnterButtonClick and polled by MainUpdateExec sub-step 0. It is cleared only after
	/// the popup's No path finishes, so a Yes keeps it set for the rest of the scene.
	/// </summary>
	private bool m_bEnter = false;

	private enum eARROW_BUTTON_COLOR
	{
		eALL_HIDE = 0,
		eLEFT_HIDE,
		eRIGHT_HIDE,
	}

	/// <summary>
	/// Starts on the left page, which matches the disabled left arrow set in Start.
	/// </summary>
	private eTHUMB_PAGE_TYPE m_ePage = eTHUMB_PAGE_TYPE.eLEFT;
	private enum eTHUMB_PAGE_TYPE
	{
		eLEFT = 0,
		eRIGHT,
	}

	/// <summary>
	/// 0 means nothing is selected; OnEnterButtonClick will not confirm an ID of 0 or less.
	/// </summary>
	private int m_iSelectMstCharacterID = 0;

	//sanpleボイス再生id
	int m_iVoiceHandle = -1;

	/// <summary>
	/// Load handle for the sample-voice table. It is deserialized into m_SampleVoiceList once the
	/// load ends.
	/// </summary>
	int m_iSampleVoiceLoadTarget = 0;
	CSampleVoiceList m_SampleVoiceList;

	// ロードするリソース.
	private int m_iLoadIdx = 0;

	// 設定一覧.
	private CAddIdolSelectSettingList m_SettingList = null;

	/// <summary>
	/// m_iNewIdol is 0 for the first-time selection; otherwise it holds the master character ID
	/// that was unlocked. m_iUseItem being non-zero sends the scene to the item list when it
	/// finishes.
	/// </summary>
	public class CAddIdolSelectCreateParam : CSceneBase.CCreateSceneParameter
	{
		public int		m_iUseItem;
		public bool		m_bDownloading;
		public int		m_iNewIdol;

		public CAddIdolSelectCreateParam()
		{
			m_iUseItem		= 0;
			m_bDownloading	= false;
			m_iNewIdol		= 0;
		}
	};

	/// <summary>
	/// Master character IDs of the new idols, in GetNewIdolParam order; rebuilt each time StartExec
	/// sub-step 1 runs.
	/// </summary>
	private List<int> m_MstCharaID = new List<int>();

	/// <summary>
	/// Indexed by master character ID, so every ID used must be in 0–13. An entry left false makes
	/// its thumbnail dimmed and unclickable.
	/// </summary>
	private bool[] m_enableCharacerArray = new bool[14];

	//--------------------------------------------------
	void Start ()
	{
		if(!(CSceneBase.m_CreateParam is CAddIdolSelectCreateParam))//生成パラメータがこのシーン用のGenerateParamでなかったら作り直す
		{
			CSceneBase.m_CreateParam = new CAddIdolSelectCreateParam();
		}

		// The user save data is loaded here so NextSceneExec can later read
		// prologueEndResourceDownloaded from it.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		ArrowButtonColorChange((int)eARROW_BUTTON_COLOR.eLEFT_HIDE);

		m_IconListAnim	= m_IconList.GetComponent<Animator>();
		
		// Input stays masked through loading and the tutorial; TutorialExec lifts the mask.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// The table has to be filled before the first Update indexes it. Unity runs Start before
		// the first Update, so the order holds.
		m_ExecTable[eMAIN_PROGRESS.eSTART]			= StartExec;
		m_ExecTable[eMAIN_PROGRESS.eTUTORIAL]		= TutorialExec;
		m_ExecTable[eMAIN_PROGRESS.eUPDATE]			= MainUpdateExec;
		m_ExecTable[eMAIN_PROGRESS.eNEXT_SCENE]		= NextSceneExec;
	}
	
	//--------------------------------------------------
	void Update ()
	{
		// Stages write a new main stage into iNext instead of into m_iMainProgress, so the switch
		// takes effect only after the stage returns.
		int iNext = m_iMainProgress;

		m_ExecTable[(eMAIN_PROGRESS)m_iMainProgress](ref iNext);

		// A new main stage always begins at sub-step 0. Setting m_iSubProgress to -1 inside a
		// stage matches no case, so that stage sits idle.
		if(m_iMainProgress != iNext)
		{
			m_iMainProgress	= iNext;
			m_iSubProgress	= 0;
		}
	}

	private delegate void ExecProc(ref int a_iMainProgress);
	private enum eMAIN_PROGRESS
	{
		eSTART = 0,
		eTUTORIAL,
		eUPDATE,
		eNEXT_SCENE,
		eMAX,
	}
	Dictionary<eMAIN_PROGRESS, ExecProc> m_ExecTable = new Dictionary<eMAIN_PROGRESS, ExecProc>();

	//--------------------------------------------------
	private void ArrowButtonColorChange(int a_iType)
	{
		// Greys out and disables one or both arrows. The disabled side is tinted to 50/255 grey
		// and the enabled side to white; only RGB is changed, so each sprite keeps its alpha.
		switch(a_iType)
		{
		case(int)eARROW_BUTTON_COLOR.eALL_HIDE:
			m_ArrowButtonL.gameObject.GetComponent<UIButton>().enabled = false;
			m_ArrowButtonR.gameObject.GetComponent<UIButton>().enabled = false;

			Color Color = m_ArrowButtonL.color;

			Color.r = 50.0f / 255.0f;
			Color.g = 50.0f / 255.0f;
			Color.b = 50.0f / 255.0f;

			m_ArrowButtonL.color = Color;

			Color = m_ArrowButtonR.color;
			Color.r = 50.0f / 255.0f;
			Color.g = 50.0f / 255.0f;
			Color.b = 50.0f / 255.0f;

			m_ArrowButtonR.color = Color;

			break;

		case(int)eARROW_BUTTON_COLOR.eLEFT_HIDE:
			m_ArrowButtonL.gameObject.GetComponent<UIButton>().enabled = false;
			m_ArrowButtonR.gameObject.GetComponent<UIButton>().enabled = true;

			Color = m_ArrowButtonL.color;
			
			Color.r = 50.0f / 255.0f;
			Color.g = 50.0f / 255.0f;
			Color.b = 50.0f / 255.0f;
			
			m_ArrowButtonL.color = Color;

			Color = m_ArrowButtonR.color;

			Color.r = 255.0f / 255.0f;
			Color.g = 255.0f / 255.0f;
			Color.b = 255.0f / 255.0f;

			m_ArrowButtonR.color = Color;

			break;
		case(int)eARROW_BUTTON_COLOR.eRIGHT_HIDE:
			m_ArrowButtonL.gameObject.GetComponent<UIButton>().enabled = true;
			m_ArrowButtonR.gameObject.GetComponent<UIButton>().enabled = false;

			Color = m_ArrowButtonL.color;

			Color.r = 255.0f / 255.0f;
			Color.g = 255.0f / 255.0f;
			Color.b = 255.0f / 255.0f;

			m_ArrowButtonL.color = Color;

			Color = m_ArrowButtonR.color;

			Color.r = 50.0f / 255.0f;
			Color.g = 50.0f / 255.0f;
			Color.b = 50.0f / 255.0f;

			m_ArrowButtonR.color = Color;

			break;
		}
	}

	//--------------------------------------------------
	public void OnEnterButtonClick()
	{
		// Confirms only when the right panel is not open and an idol is selected. The mask blocks
		// further input until MainUpdateExec shows the popup.
		if(m_AddIdolSelectRight.GetOpendFlag() == false &&
			m_iSelectMstCharacterID > 0)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive(true);
			
			m_bEnter = true;
		}
		
		if(m_iSelectMstCharacterID <= 0)
		{
			Debug.LogError("[OnEnterButtonClick] m_iSelectMstCharacterID Error!:"+m_iSelectMstCharacterID);
		}
	}
	
	//--------------------------------------------------
	public void PlaySampleVoice()
	{
		// The class index picks which cue list to draw from: 0, 1 or 2. For any other index iQues
		// stays -1, and Play is still called with it.
		int iClassIdx = m_AddIdolSelectLeft.GetSelectClass();

		int iQues = -1;

		// Stops at the first entry whose IdoleID matches the selection; when no entry matches,
		// nothing plays.
		for(int i=0;i<m_SampleVoiceList.SampleVoiceListData.Length;i++)
		{
			CSampleVoiceList.CSampleVoiceListData Data = m_SampleVoiceList.SampleVoiceListData[i];

			if(Data.IdoleID == m_iSelectMstCharacterID)
			{
				switch(iClassIdx)
				{
				case 0:
					iQues = CDefine.Random(Data.QueList.JSQue);
					break;
				case 1:
					iQues = CDefine.Random(Data.QueList.JCQue);
					break;
				case 2:
					iQues = CDefine.Random(Data.QueList.JKQue);
					break;
				}

				// A voice that is still playing is stopped first, so only one sample voice sounds
				// at a time.
				if(m_iVoiceHandle > -1 &&
					CMonoSingleton<CSoundManager>.Instance.IsPlaying(CSoundManager.eSoundType.eST_VOICE,m_iVoiceHandle))
				{
					CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE,m_iVoiceHandle);
				}

				Debug.Log("VoicePackID:"+Data.VoicePackID);

				Debug.Log("Que:"+iQues);

				// The handle is kept so the next call can test and stop this voice.
				m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(	CSoundManager.eSoundType.eST_VOICE,
																		Data.VoicePackID,
																		iQues);
				break;
			}
		}
	}

	//--------------------------------------------------
	public void OnThumbClick(GameObject a_Obj)
	{
		if(m_AddIdolSelectLeft.IsLoadEnd() == false)
			return;

		// Thumbnail objects are named after their master character ID, so the name parses straight
		// to the ID.
		int iThumbIdx = int.Parse(a_Obj.name);

		//解禁条件を見て、選択可能アイドルかどうか確認
		bool bExplist = false;

		// Clicks on IDs that are not among the current new idols are ignored.
		for( int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax(); ++i )
		{
			CAsGetNewCharacter NewIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(i);

			if( NewIdolParam != null )
			{
				if( NewIdolParam.new_character.mst_character_id == iThumbIdx )
				{
					bExplist = true;
					break;
				}
			}
		}

		if( bExplist == false )
		{
			return;
		}


		// Clicking the thumbnail that is already selected plays no sound and does not refresh the
		// panels.
		if(m_iSelectMstCharacterID == iThumbIdx)//同じ場合なにもしない
			return;
	
		CMonoSingleton<CSoundManager>.Instance.Play(	CSoundManager.eSoundType.eST_SE,8,1);

		m_iSelectMstCharacterID = iThumbIdx;

		// Re-parenting the ring under the clicked thumbnail and zeroing its local x and y centres
		// it there while keeping its depth (z).
		m_SelectRing.transform.parent = a_Obj.transform;

		Vector3 Vec = m_SelectRing.transform.localPosition;

		Vec.x = 0;
		Vec.y = 0;
	
		m_SelectRing.transform.localPosition = Vec;

		// Both panels are rebuilt for the new selection.
		m_AddIdolSelectLeft.DispDataSetup(0 ,true );
		m_AddIdolSelectRight.DispDataSetup( 0 );
	}

	//--------------------------------------------------
	public int GetLoadThumbIdx(int a_iIdolIdx)
	{
		// a_iIdolIdx is an index in GetNewIdolParam order, not a character ID.
		return m_iThumbLoadTarget[a_iIdolIdx];
	}
	
	//--------------------------------------------------
	public int GetSelectIdolMstID()
	{
		return m_iSelectMstCharacterID;
	}
	
	//--------------------------------------------------
	public void OnArrowButtonClick(GameObject a_Obj)
	{
		// Dispatches on the clicked object's name. A click toward the page already shown does
		// nothing, so the slide animation cannot replay.
		switch(a_Obj.name)
		{
		case "ArrowButtonR":
			
			if(m_ePage == eTHUMB_PAGE_TYPE.eRIGHT)
				break;
			m_IconListAnim.Play("LeftToRight");
			
			ArrowButtonColorChange((int)eARROW_BUTTON_COLOR.eRIGHT_HIDE);

			m_ePage = eTHUMB_PAGE_TYPE.eRIGHT;
			
			break;
		case "ArrowButtonL":
			
			if(m_ePage == eTHUMB_PAGE_TYPE.eLEFT)
				break;
			
			m_IconListAnim.Play("RightToLeft");
			
			ArrowButtonColorChange((int)eARROW_BUTTON_COLOR.eLEFT_HIDE);
			
			m_ePage = eTHUMB_PAGE_TYPE.eLEFT;
			
			break;
		}
	}

	//--------------------------------------------------
	private void StartExec(ref int a_iMainProgress)
	{
		// Start-up sequence. Sub-step 0 sends the scene-start request and begins the loads.
		// Sub-step 1 reads the response and decides which idols can be picked. Sub-step 2 waits
		// for every load and builds the thumbnails. Sub-steps 3–4 load the tutorial. Sub-step 5
		// fades and picks the page, and sub-step 6 waits for the fade.
		switch(m_iSubProgress)
		{
		case 0:
			Debug.Log("[StartExec] case:0 start");
			// A request still in flight holds the scene at this sub-step until it ends.
			if( false == m_AddIdolSelectNetwork.isRequest() )
			{
				m_AddIdolSelectNetwork.Request( (int)CAddIdolSelectNetwork.eREQUEST_TYPE.eREQUEST_SCENESTART );

				CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_CHARACTER);
				CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_CONSTELLATION);
			
				// Holds this handle for the settings list that is deserialized in sub-step 2.
				m_iLoadIdx = CMonoSingleton<CResourceManager>.Instance.Load(11,47);


				CMonoSingleton<CBackGroundObject>.Instance.SetCommonMode(true);
				CMonoSingleton<CBackGroundObject>.Instance.Attach(true);

				m_RotateObj.LoadRequest(true);

				m_iSampleVoiceLoadTarget = CMonoSingleton<CResourceManager>.Instance.Load(11,11);
				Debug.Log("[StartExec] case:0 end");

				m_iSubProgress++;
			}

			break;
			
		case 1:

			if( false == m_AddIdolSelectNetwork.isRequest() )
			{
				Debug.Log("[StartExec] case:1 start");

				// ネットワークではエラー扱いにしてないから.
				if(m_AddIdolSelectNetwork.GetStatusCodes().Count > 0 && m_AddIdolSelectNetwork.GetStatusCodes()[0] != 10000)
				{
					// Going back to sub-step 0 sends the scene-start request again and reissues
					// the table and resource loads.
					m_iSubProgress = 0;
					break;
				}


				// The first new idol is the default selection; this may be replaced below when
				// m_iNewIdol is set.
				if(	CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(0) != null)
				{
					m_iSelectMstCharacterID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(0).new_character.mst_character_id;
				}else{
					Debug.LogError("[StartExec] GetNewIdolParam Error!!");
				}


				Debug.Log("[StartExec] case:1 thumb load");

				// One atlas load starts per new idol. Each handle's position in m_iThumbLoadTarget
				// matches the idol's index.
				m_MstCharaID.Clear();

				for(int i = 0;	i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();	i++)
				{
					CAsGetNewCharacter NewIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(i);

					m_MstCharaID.Add(NewIdolParam.new_character.mst_character_id);

					int AssetID = NewIdolParam.new_character.mst_2d_assetbundle_id;
					int iLoadIdx = CMonoSingleton<CResourceManager>.Instance.Load(2,AssetID);
					
					m_iThumbLoadTarget.Add(iLoadIdx);
				}
				CAddIdolSelectCreateParam createParam = m_CreateParam as CAddIdolSelectCreateParam;

				// The array is cleared on every run, so the enabled set always comes only from the
				// rules below.
				for(int i = 0;i < m_enableCharacerArray.Length; ++i)
				{
					m_enableCharacerArray[i] = false;
				}
				// Example: m_iNewIdol 0, with new idol 3 having open_mst_class_id 2, gives enabled
				// IDs {1, 5, 8} here plus 3 from the loop below.
				if(createParam.m_iNewIdol == 0)
				{
					//初期表示だったら解禁可能なアイドルだけ有効化
					for(int i = 0; i < FIRST_SELECTABLE_IDOL.Length; ++i)
					{
						m_enableCharacerArray[FIRST_SELECTABLE_IDOL[i]] = true;
					}
				}else{

					//解禁されたアイドルを選択可能にする
					foreach(var Idol in m_MstCharaID)
					{
						if(createParam.m_iNewIdol == Idol)
						{
							m_enableCharacerArray[Idol] = true;
						}
					}

					// The unlocked idol becomes the selection even when it is not in the new-idol
					// list.
					m_iSelectMstCharacterID = createParam.m_iNewIdol;
				}

				//解禁条件を見て、選択可能アイドルかどうか確認
				for( int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax(); ++i )
				{
					CAsGetNewCharacter NewIdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(i);
					// A non-zero open_mst_class_id enables the idol whatever the branch above did.
					if( NewIdolParam.new_character.open_mst_class_id != 0 )
					{
						m_enableCharacerArray[NewIdolParam.new_character.mst_character_id] = true;
					}
				}

				Debug.Log("[StartExec] case:1 end");

				m_iSubProgress++;
			}
			break;

			//待機条件セット

		case 2:
			Debug.Log("[StartExec] case:2 start");

			// Each return leaves the sub-step unchanged, so the whole set of checks runs again
			// next frame until every thumbnail, table and resource load has ended.
			for(int i = 0;	i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();	i++)
			{
				if(CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iThumbLoadTarget[i])==false)
				{
					return;
				}
			}

			Debug.Log("[StartExec] case:2 SampleVoiceJsonLoadWait");

			if(CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iSampleVoiceLoadTarget)==false)
			{
				return;
			}

			if( CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_iLoadIdx) == false )
			{
				return;
			}

			if(m_RotateObj.IsLoad())
			{
				return;
			}

			Debug.Log("[StartExec] case:2 MstCharaJsonLoadWait");

			if(	CMonoSingleton<CTableManager>.Instance.isLoad())
			{
				return;
			}

			Debug.Log("[StartExec] case:2 LoadAllEnd");

			//リソースマネージャから内容を取ってきてデシリアライズ
			string SampleVoiceJson = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iSampleVoiceLoadTarget);

			// Both JSON tables are deserialized only after their loads have ended.
			m_SampleVoiceList = CHTLoadResourceManager.GetInstance().Deserialize<CSampleVoiceList>(SampleVoiceJson,"CAddIdolSelect::StartExec()");

			// 設定一覧作成.
			{
				string json	= CMonoSingleton<CResourceManager>.Instance.GetTableData(m_iLoadIdx);
				m_SettingList = CHTLoadResourceManager.GetInstance().Deserialize<CAddIdolSelectSettingList>(json, "CAddIdolSelect::StartExec()");
			}

			Debug.Log("[StartExec] case:2 disp setup start");

			bool bIsTyn = false;

			for(int i = 0;	i < CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();	i++)
			{
				//アトラスを取得
				GameObject AtlasObj = CMonoSingleton<CResourceManager>.Instance.GetData(m_iThumbLoadTarget[i]) as GameObject;//so_att_add_thumb_XXXのプレファブのハンドルを持ってくる
				UIAtlas Atlas = AtlasObj.GetComponent<UIAtlas>();	//プレファブからUIAtlasを取ってくる
				List<UISpriteData> SpriteList = Atlas.spriteList;
				
				int iMstCharaID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam(i).new_character.mst_character_id;

				// Sets the flag that enables m_TynBase after the loop.
				if(iMstCharaID == 13)
				{
					bIsTyn = true;
				}

				//スプライト適応
				GameObject Thumb = m_IconList.FindDeep(iMstCharaID.ToString());

				GameObject ThumbSprite = Thumb.FindDeep("Thumbnail");
				UISprite Sprite = ThumbSprite.GetComponent<UISprite>();

				Sprite.atlas = Atlas;
				// Uses the seventh entry of the atlas sprite list, so each atlas must hold at
				// least seven sprites.
				Sprite.spriteName = SpriteList[6].name;

				// Dimming the sprite and disabling its collider means OnThumbClick never fires for
				// an idol that cannot be picked.
				if(m_enableCharacerArray[iMstCharaID] == false)
				{

					Color SpriteColor = new Color(0.25f,0.25f,0.25f);
					Sprite.color = SpriteColor;

					//当たり判定も切る
					Thumb.GetComponentInChildren<BoxCollider2D>().enabled = false;

				}

				// The ring starts on the thumbnail of the default selection.
				if(iMstCharaID == m_iSelectMstCharacterID)//枠の表示
				{
					m_SelectRing.transform.parent = Thumb.transform;

					Vector3 Vec = m_SelectRing.transform.localPosition;
					
					Vec.x = 0;
					Vec.y = 0;
					
					m_SelectRing.transform.localPosition = Vec;
					
				}

			}


			if(bIsTyn)
			{
				m_TynBase.enabled = true;
			}
			
			Debug.Log("[StartExec] case:2 disp setup end");


			// The panels are filled only now, after m_SettingList and the thumbnails exist.
			m_AddIdolSelectLeft.DispDataSetup(0 ,true);
				
			Debug.Log("[StartExec] case:2 call m_AddIdolSelectLeft.DispDataSetup");
			
			m_AddIdolSelectRight.DispDataSetup(0);
			
			Debug.Log("[StartExec] case:2 end");

			CMonoSingleton<CSoundManager>.Instance.Play(	CSoundManager.eSoundType.eST_BGM,
													6,1,true);

			m_iSubProgress++;
			break;

		case 3:
			// Sub-step 4 then waits for this load, and TutorialExec starts the tutorial.
			CMonoSingleton<CTutorialMain>.Instance.TutorialLoad(32,1);
			m_iSubProgress++;
			break;

		case 4:
			if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == false )
				break;
			m_iSubProgress++;
			break;

		case 5:

			Debug.Log("[StartExec] case:5 start");

			CMonoSingleton<CFadeManager>.Instance.FadeOut(0.2f);

			// 初期値.
			if( m_iSelectMstCharacterID >= 8 )	// ページ2のスタート以上.
			{
				// Reuses the arrow handler so a selection ID of 8 or more opens on the right page,
				// with its animation and arrow tint.
				OnArrowButtonClick( m_ArrowButtonR.gameObject );
			}

			Debug.Log("[StartExec] case:5 end");

			m_iSubProgress++;

			break;

		case 6:
			if( CMonoSingleton<CFadeManager>.Instance.IsFade() )
				break;

			// The main stage changes only after the fade has ended.
			a_iMainProgress = (int)eMAIN_PROGRESS.eTUTORIAL;
			break;
		}
	}

	/// <summary>
	/// Starts the tutorial loaded in StartExec and waits for it to end. Input is unmasked only
	/// then, before selection begins.
	/// </summary>
	private void TutorialExec(ref int a_iMainProgress)
	{
		switch(m_iSubProgress)
		{
		case 0:
			CMonoSingleton<CTutorialMain>.Instance.TutorialStart(32,1);
			m_iSubProgress++;
			break;

		case 1:
			if( CMonoSingleton<CTutorialMain>.Instance.IsEnd() == false )
				break;

			CMonoSingleton<CControlMask>.Instance.SetActive(false);
			
			a_iMainProgress = (int)eMAIN_PROGRESS.eUPDATE;
			break;
		}
	}

	/// <summary>
	/// Selection loop. Sub-step 0 waits for m_bEnter and opens a Yes/No popup. Sub-step 1 reads the
	/// answer. Sub-step 2 goes back to waiting after No, and sub-step 3 moves on to NextSceneExec
	/// after Yes.
	/// </summary>
	private void MainUpdateExec(ref int a_iMainProgress)
	{
		switch(m_iSubProgress)
		{
		case 0:
			if( m_bEnter == true )
			{
				Debug.Log("[MainUpdateExec] case0:Start");
				
				string CharacterName	= string.Empty;
				string ConstellationName	= string.Empty;

				//名前参照
				int iConstellation = 0;
				// The name and constellation are looked up in the master tables loaded at
				// start-up. If either is missing, its string stays empty.
				foreach(var MstCharacter in CMonoSingleton<CTableManager>.Instance.m_MstCharacter.mst_character)
				{
					if(MstCharacter.id == m_iSelectMstCharacterID)
					{
						CharacterName = MstCharacter.last_name + " " + MstCharacter.first_name;
						iConstellation = MstCharacter.mst_constellation_id;
						break;
					}
				}
				
				foreach(var MstConstellation in CMonoSingleton<CTableManager>.Instance.m_MstConstellation.mst_constellation)
				{
					if(MstConstellation.id == iConstellation)
					{
						ConstellationName = MstConstellation.name;
						break;
					}
				}
				
				// Example: constellation name A and character "B C" give "<A> <B C>" followed by
				// the fixed prompt lines.
				string Text = "<" + ConstellationName + "> <" +  CharacterName+ ">";
				
				Text += "との絆が\n生まれそうです。\nこの子を選びますか？" + '\n';
				Text += "※初等部状態から\nはじまります。";
				
				// Input is unmasked so the popup's buttons can be pressed. The mask goes back on
				// as soon as either button is pressed.
				CMonoSingleton<CControlMask>.Instance.SetActive(false);
				
				m_Popup.Create( Text, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
				m_Popup.PlayViewAnimation(true);
				
				Debug.Log("[MainUpdateExec] case0:end");
				
				m_iSubProgress++;
			}
			break;
		case 1:
			// Polled each frame; the sub-step stays at 1 until a button result is returned.
			if( m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				CMonoSingleton<CControlMask>.Instance.SetActive(true);
				
				m_Popup.PlayViewAnimation(false);
				m_iSubProgress = 3;
			}else if(m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO){

				CMonoSingleton<CControlMask>.Instance.SetActive(true);

				m_Popup.PlayViewAnimation(false);

				m_iSubProgress = 2;

			}
			break;

		case 2:
			if( m_Popup.IsPlayingAnimation() == false )
				break;

			CMonoSingleton<CControlMask>.Instance.SetActive(false);
			m_iSubProgress = 0;
			// Clearing m_bEnter here is what lets the enter button open the popup again.
			m_bEnter = false;
			break;

		case 3:
			if( m_Popup.IsPlayingAnimation() == false )
				break;

			a_iMainProgress = (int)eMAIN_PROGRESS.eNEXT_SCENE;//アイテム取得へ
			break;
		}
	}

	//----------------------------------------------------------
	private void NextSceneExec(ref int a_iMainProgress)
	{
		// Finishing sequence. It sends the chosen idol to the server and retries on an error
		// status. It then frees scene data and changes scene. The m_bDownloading path fades,
		// releases thumbnails and download data, and reloads resident tables before going Home.
		switch(m_iSubProgress)
		{
		case 0:
			if(m_AddIdolSelectLeft.IsLoadEnd())
			{
				CAddIdolSelectCreateParam createParam = m_CreateParam as CAddIdolSelectCreateParam;

				int idolID = 0;

				if(createParam.m_iNewIdol == 0)//初回の場合は2000+ ではなく8
				{
					idolID = 8;
				}else{
					// Example: m_iNewIdol 5 gives idolID 2005; a first-time selection always sends
					// 8.
					idolID = 2000 + createParam.m_iNewIdol;
				}

				// The left panel must have finished loading before this request goes out.
				m_AddIdolSelectNetwork.SetNewCharacterArg(m_iSelectMstCharacterID, createParam.m_iUseItem, idolID);
				
				m_AddIdolSelectNetwork.Request((int)CAddIdolSelectNetwork.eREQUEST_TYPE.eREQUEST_SET_NEW_CHARA);
				
				m_iSubProgress++;
			}
			break;
		case 1:
			if( false == m_AddIdolSelectNetwork.isRequest() )
			{
				// ネットワークではエラー扱いにしてないから.
				if(m_AddIdolSelectNetwork.GetStatusCodes().Count > 0 && m_AddIdolSelectNetwork.GetStatusCodes()[0] != 10000)
				{
					// An error status sends the flow back to sub-step 0, which rebuilds and
					// resends the request.
					m_iSubProgress = 0;
				}else{
					m_iSubProgress++;
				}
			}
			break;
		case 2:
			
			// Frees what StartExec loaded. The thumbnail atlases stay loaded until ReleaseResource
			// runs in sub-step 3, and that sub-step is reached only on the m_bDownloading path.
			CMonoSingleton<CTableManager>.Instance.ReleaseTable(CTableManager.eTABLE_TYPE.eMST_CHARACTER);
			CMonoSingleton<CTableManager>.Instance.ReleaseTable(CTableManager.eTABLE_TYPE.eMST_CONSTELLATION);
			CMonoSingleton<CResourceManager>.Instance.Unload(m_iSampleVoiceLoadTarget);
			CMonoSingleton<CResourceManager>.Instance.Unload(m_iLoadIdx);
			
			m_RotateObj.Release();

			m_AddIdolSelectLeft.ReleaseActor();
			
			{
			CAddIdolSelectCreateParam createParam = m_CreateParam as CAddIdolSelectCreateParam;
			if(createParam.m_iUseItem == 0)
			{
					CUserParameter pUserParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

					// Missing save data counts the same as resources not downloaded, so either
					// sends the player to the download scene.
					if( pUserParam == null || pUserParam.prologueEndResourceDownloaded == false )
					{
						CResourceDownloadScene.CResourceDownloadSceneCreateParam param = new CResourceDownloadScene.CResourceDownloadSceneCreateParam();
						param.m_mode = CResourceDownloadScene.eSceneMode.ePrologueEnd;
						
						CMonoSingleton<CSceneManager>.Instance.ChangeScene(CSceneManager.eSCENE_TYPE.eResourceDownloadSceen,param, true, 0.2f);
					}else{
					

						// The inner break leaves the switch before the -1 below, so this path
						// continues at sub-step 3 instead of stopping.
						if(createParam.m_bDownloading)
						{
							CMonoSingleton<CFadeManager>.Instance.FadeIn(0.2f);
							
							m_iSubProgress ++;
							
							break;
						}

						CHome.CHomeCreateParam pParam = new CHome.CHomeCreateParam();
						pParam.m_bFade = true;
						CMonoSingleton<CSceneManager>.Instance.ChangeScene(CSceneManager.eSCENE_TYPE.Home, pParam);
					}
			}else{
				CItemList.CItemListCreateParam param = new CItemList.CItemListCreateParam();

				param.m_bIsFade = true;
				CMonoSingleton<CSceneManager>.Instance.ChangeScene(CSceneManager.eSCENE_TYPE.ItemList, param);
			}
			}

			// Parks the state machine after a scene change, since no case handles -1.
			m_iSubProgress = -1;
			
			break;

		case 3:
			// Releasing waits for the fade-in to end.
			if( CMonoSingleton<CFadeManager>.Instance.IsFade() == false )
			{
				// リソース解放.
				ReleaseResource();
				ReleaseDownloadManager();
				m_iSubProgress ++;
			}
			break;

		case 4:

			// Sub-step 5 waits for these resident tables before moving to Home.
			CMonoSingleton<CTableManager>.Instance.LoadRequestResident();

			m_iSubProgress ++;
			break;

		case 5:

			if(CMonoSingleton<CTableManager>.Instance.isLoad()==false)
			{
				//次シーン実行
					CHome.CHomeCreateParam param = new CHome.CHomeCreateParam();
					param.m_bFade = true;
					CMonoSingleton<CSceneManager>.Instance.ChangeScene(CSceneManager.eSCENE_TYPE.Home, param, false, 0f);

					// Parks the state machine once the scene change has been requested.
					m_iSubProgress = -1;

			}
			break;
		}
	}

	//--------------------------------------------------

	public CAddIdolSelectSettingList GetSettingList()
	{
		// Null until StartExec sub-step 2 has deserialized the settings.
		return m_SettingList;
	}
	
	//--------------------------------------------------

	// リソース解放.
	private void ReleaseResource()
	{
		// Unloads every thumbnail handle collected in StartExec.
		for( int i = 0; i < m_iThumbLoadTarget.Count; ++i )
		{
			CMonoSingleton<CResourceManager>.Instance.Unload(m_iThumbLoadTarget[i]);
		}
	}

	//--------------------------------------------------

	// ダウンロードマネージャー解放.
	private void ReleaseDownloadManager()
	{
		// The normal mode only has its download list cleared, while every other mode below eDM_MAX
		// has its data released. The request class is released after all modes.
		for( int i = 0; i < (int)CDownloadManager.eDownload_Mode.eDM_MAX; ++i )
		{
			if( i == (int)CDownloadManager.eDownload_Mode.eDM_NORMAL )
			{
				CMonoSingleton<CDownloadManager>.Instance.ClearDownloadDataList( CDownloadManager.eDownload_Mode.eDM_NORMAL );
			}else{
				CMonoSingleton<CDownloadManager>.Instance.ReleaseDownloadData( (CDownloadManager.eDownload_Mode)i );
			}
		}
		
		CMonoSingleton<CDownloadManager>.Instance.ReleaseRequestClass();
	}
	
	//--------------------------------------------------

}
