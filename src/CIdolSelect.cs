//----------------------------------------------
// アイドル選択画面
//----------------------------------------------
using UnityEngine;
using System.Collections.Generic;
using System;

public class CIdolSelect : CSceneBase
{
	/// <summary>
	/// Pairs one idol's server record with the row object cloned for it. Sorting moves these pairs
	/// as a whole, so a row always stays with its own data.
	/// </summary>
	private class CIdolItem
	{
		public CAsGetMyCharacter	IdolParam;
		public GameObject			m_ItemObj;
	}

	/// <summary>
	/// Subtracted from mst_character_id when building sprite names. For example, an ID of 3 becomes
	/// 2, which is written as "02".
	/// </summary>
	private const int kIDOL_ID_OFFSET = 1;

	public enum eSORT_CAT
	{
		eTYPE,		// ソート対象
		eUPDOWN,	// 上下順
		eMAX,
	};

	enum eSORT_STATUS
	{
		eSORT_FAN,

		eSORT_MAX,
	};

	enum eSORT_UPDOWN
	{
		eSORT_UPDOWN_UP,
		eSORT_UPDOWN_DOWN,
		eSORT_UPDOWN_MAX,
	};

	public UILabel m_SortNameUpDown;
	public UILabel m_SortNameType;

	public CPopupSort			m_PopupSort;
	public CPopup				m_PopupWindow;
	public UIGrid				m_ScrollGrid;

	// 複製元となるオブジェクト
	public GameObject 			m_OriginalItem;
	// 選択リング
	public GameObject 			m_SelectRing;

	public CWindowBase			m_Window;

	/// <summary>
	/// Current sort choices, indexed by eSORT_CAT. Slot 0 picks the compared value in m_sConditions
	/// and slot 1 picks the order in m_sSortUpDown.
	/// </summary>
	private int[]				m_iSelectSortIndex = new int[(int)eSORT_CAT.eMAX];

	/// <summary>
	/// Holds an ePROG_UPDATE value that Update switches on. It usually advances by one, but
	/// MainProc, DecisionButtonClick and PopupWindowUpdate jump it straight to SCENE_ANIM_OUT,
	/// DECISON or MAIN.
	/// </summary>
	private int 				m_iMainProg;
	private int 				m_iSubProg;
	/// <summary>
	/// Step of IdolItemCreate: 0 builds the rows, 1 and 2 loop over the thumbnail loads, and 3
	/// finishes.
	/// </summary>
	private int 				m_iCreateProg;
	/// <summary>
	/// Step of PopupWindowUpdate. It is reset to 0 once the confirmation popup has closed.
	/// </summary>
	private int					m_iWindowProg;

	private List<CIdolItem>		m_IdolItem = new List<CIdolItem>();
	/// <summary>
	/// Destination scene. -1 means none has been requested; any other value makes MainProc start
	/// the exit.
	/// </summary>
	private int					m_iSceneID;
	/// <summary>
	/// Index of the next row whose thumbnail atlas gets loaded. It also indexes that row's handle
	/// in m_iLoadIndex.
	/// </summary>
	private int					m_iThumLoadOffset;
	private string				m_sDecisionText;

	/// <summary>
	/// Row count taken from the idol parameters in IdolItemSpriteCreate. It is the bound for the
	/// loops over m_IdolItem.
	/// </summary>
	private int 				m_iIdolMax;
	private bool				m_bEnterFlag;
	/// <summary>
	/// Passed to ChangeScene as its fade option. When it is true, the exit animation is skipped.
	/// </summary>
	private bool				m_bFadeFlag;

	/// <summary>
	/// Labels indexed by eSORT_STATUS. They are shown on m_SortNameType and offered by the sort
	/// popup.
	/// </summary>
	private string[] 			m_sConditions = new string[(int)eSORT_STATUS.eSORT_MAX]
	{
		"魅力",
	};

	private string[] 			m_sSortUpDown = new string[(int)eSORT_UPDOWN.eSORT_UPDOWN_MAX]
	{
		"昇順", "降順",
	};

	/// <summary>
	/// usr_character_id of the highlighted idol, sent with the set request.
	/// </summary>
	private string				m_sSelectIdolID;
	/// <summary>
	/// Zero-based class slot of the highlighted thumbnail. The set request and the confirmation
	/// text derive from it.
	/// </summary>
	private int					m_iSelectIdolClass;
	/// <summary>
	/// Silences the select sound for the automatic selection made when the list is first built.
	/// </summary>
	private bool 				m_bSelectSoundOff;
	/// <summary>
	/// Resource load handles, one per row in load order, later released by IdolItemRelease.
	/// </summary>
	private List<int>			m_iLoadIndex =new List<int>();

	public int					m_iSelectedSort = 0;

	private enum ePROG_UPDATE
	{
		ePROG_NET_START,	// 初期化前のネットワーク処理
		ePROG_START,		// 開始
		ePROG_SCENE_ANIM_IN,// シーン開始アニメ
		ePROG_SCENE_ANIM_IN_WAIT,	// シーン開始アニメ待ち
		ePROG_MAIN,			// メイン
		ePROG_SCENE_ANIM_OUT,	// シーン終了アニメ
		ePROG_CHANGE_SCENE,	// シーン遷移
		ePROG_DECISON,		// 選択確定処理
		ePROG_MAX,
	};
	//--------------------------------------------------------
	// 作成シーンパラメータクラス
	//--------------------------------------------------------	
	public class CIdolSelectCreateParam : CCreateSceneParameter
	{
		public int m_iBackSceneID;		// ボタンで戻れる画面ID
		public int m_iBackupSceneID;	// プロフィールからホームに戻った時に戻る画面ID
		public bool m_bOutFade;			// フェードアウトさせるか

		/// <summary>
		/// Defaults are: back to scene 2, no backup target (-1), and no fade-out once the list is
		/// ready.
		/// </summary>
		public CIdolSelectCreateParam()
		{
			m_iBackSceneID = 2;
			m_iBackupSceneID = -1;
			m_bOutFade = false;
		}
		
	};

	//------------------------------------------------------------
	// データ読み込み
	//------------------------------------------------------------
	// ソート対象を選んだり、選んだ情報を読み込んで保持する
	// ソートしてアイドル一覧生成
	void Start()
	{
		// ソート設定
		// ステータスのソート
		CPopupSort.PopupInitParam[] PopupSortParam = new CPopupSort.PopupInitParam[(int)eSORT_CAT.eMAX]
		{
			new CPopupSort.PopupInitParam( // ステータス
			"ステータス", m_sConditions, 0, true),

			new CPopupSort.PopupInitParam( // 並べ順
			"並べ順", m_sSortUpDown, 0, true),	
		};

		// Loads the saved user data so the last sort choice can preset the popup. Each saved index
		// is written into PopupSortParam, which has two entries, so the saved array must not be
		// longer than that.
		CSaveDataManager.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CUserParameter Param = CSaveDataManager.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		// 最後に選んだデフォルトソートを取得
		for (int i = 0; i < Param.idolSelectSort.Length; i++)
		{
			PopupSortParam[i].m_DefaultIndex = Param.idolSelectSort[i];

		}

		List<EventDelegate> Callbacks = new List<EventDelegate>();
		Callbacks.Add(new EventDelegate(CallPopupSortDone));

		// Registers CallPopupSortDone, so a finished sort choice resorts the list through
		// ItemSort.
		m_PopupSort.Entry(PopupSortParam, Callbacks);


		// Starting at the network step means nothing is built until the scene-start request has
		// finished.
		m_iMainProg		= (int)ePROG_UPDATE.ePROG_NET_START;
		m_iSubProg		= 0; 

		m_iSceneID		= -1;

		// 値を決めておく
		m_iSelectSortIndex[0] = 0;
		m_iSelectSortIndex[1] = 0;


		// 作成パラメータを保存
		if( !( m_CreateParam is CIdolSelectCreateParam ) )
		{
			// Falls back to default parameters when the scene was opened without a
			// CIdolSelectCreateParam. This lets the later casts of m_CreateParam succeed.
			m_CreateParam = new CIdolSelectCreateParam();
		}
		
		// 操作マスク設定
		CControlMask.Instance.SetActive( true );
	}

	//------------------------------------------------------------
	// メイン
	//------------------------------------------------------------
	void Update()
	{
        // Runs one step per frame: network start, building the list, entry animation, then MAIN
        // until a destination is set. DECISON is entered from DecisionButtonClick and always
        // returns to MAIN.
        switch( m_iMainProg )
        {
		case (int)ePROG_UPDATE.ePROG_NET_START:
			NetworkSceneStart();
			break;

		// 初期化
		case (int)ePROG_UPDATE.ePROG_START:
			// アイドルリスト作成
			if(IdolItemCreate())
			{
				// Moves on only when IdolItemCreate reports its last step; until then it is polled
				// every frame.
				m_iMainProg++;
				CIdolSelectCreateParam param = m_CreateParam as CIdolSelectCreateParam;
				if(param.m_bOutFade)
				{
					CFadeManager.Instance.FadeOut(0.2f, 0);
				}
				
			}
			break;
		// Waits for any fade-out started above before playing the entry animations.
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN:
			if(CFadeManager.Instance.IsFade())
			{
				break;
			}
			PlaySceneAnim(true);
			m_iMainProg++;
			break;
		
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_IN_WAIT:
			// Input stays masked from Start until the entry animations report done.
			if(IsPlaySceneAnim())
			{
				CControlMask.Instance.SetActive( false );
				m_iMainProg++;
			}
			break;

		// リクエストが残ってる限り待つ
		case (int)ePROG_UPDATE.ePROG_MAIN:
			MainProc();
			break;

		// 終了
		case (int)ePROG_UPDATE.ePROG_SCENE_ANIM_OUT:
			// リクエスト待ち
			if (!GetComponent<CIdolSelectNetwork>().isRequest()) 
			{
				// With a fading transition the exit animation is skipped. The request wait above
				// still applies, so a pending set-idol request finishes before the screen leaves.
				if( !m_bFadeFlag )
				{
					PlaySceneAnim(false);
				}
				m_iMainProg++;
			}
			break;

		case (int)ePROG_UPDATE.ePROG_CHANGE_SCENE:
			// Waits for the exit animations, then builds a creation parameter that depends on the
			// destination.
			if(IsPlaySceneAnim())
			{
				CIdolSelectCreateParam param = m_CreateParam as CIdolSelectCreateParam;
				CCreateSceneParameter CloseScene = null;
				// 遷移先によって条件分岐
				switch( m_iSceneID )
				{
			        // プロフィール
				    case 15:
						// For scene 15: with no backup ID, the next screen goes back to 8 and
						// keeps this screen's back target as its backup; otherwise it goes back to
						// the stored backup. With default parameters this gives back 8 and backup
						// 2.
						CloseScene = new CProfile.CProfileCreateParam();
						// 戻り先がプロフィールならホームを戻りBackに設定
						if(param.m_iBackupSceneID == -1)
						{
							(CloseScene as CProfile.CProfileCreateParam).m_iBackSceneID = 8;
							(CloseScene as CProfile.CProfileCreateParam).m_iBackupSceneID = param.m_iBackSceneID;
						}
						else
						{
							(CloseScene as CProfile.CProfileCreateParam).m_iBackSceneID = param.m_iBackupSceneID;
						}
						break;

					// 戻るならホームに戻る
					case 1:
						// m_bEnterFlag is set only when the confirmation popup is accepted. In
						// that case scene 1 receives a CHome parameter with m_bFade on. Otherwise
						// the change runs with m_bFadeFlag off and no parameter.
						if( m_bEnterFlag )
						{
							// ログインシーンからの場合はフェード無し
							CloseScene = new CHome.CHomeCreateParam();
							(CloseScene as CHome.CHomeCreateParam).m_bFade = true;						
						}
						else
						{
							m_bFadeFlag = false;
						}
						break;

					case 2:
						CloseScene = new CStoryMain.CStoryMainCreateParam();
						break;
					// Scene 28 forces a fading change with no parameter.
					case 28:
						m_bFadeFlag = true;
						break;

				}

				// 次シーン遷移前の終了処理
				Exit();

				// SceneMgrにシーン遷移を依頼
				IdolItemRelease();
				// By this point Exit has saved the sort choice and IdolItemRelease has unloaded
				// the atlases. Scenes other than 15, 1 and 2 receive a null parameter.
				CSceneManager.Instance.ChangeScene( m_iSceneID, CloseScene, m_bFadeFlag );
			}
			break;
		// Stays here until PopupWindowUpdate sets m_iMainProg back to MAIN.
		case (int)ePROG_UPDATE.ePROG_DECISON:
			PopupWindowUpdate();
			break;
		}
	}

	private void NetworkSceneStart()
	{
		// Issues the scene-start request once no other request is pending. It then waits for that
		// request to finish before the list may be built, leaving m_iSubProg at 2.
		switch(m_iSubProg)
		{
		case 0:
			if( !GetComponent<CIdolSelectNetwork>().isRequest() )
			{
				GetComponent<CIdolSelectNetwork>().Request((int)CIdolSelectNetwork.eREQUEST_TYPE.eREQUEST_SCENESTART);
				m_iSubProg ++;
			}
			break;

		case 1:
			if( !GetComponent<CIdolSelectNetwork>().isRequest() )
			{
				m_iSubProg++;
				m_iMainProg = (int)ePROG_UPDATE.ePROG_START;
			}
			break;
		}
	}
	//---------------------------------------------------------
	// メイン関数
	//---------------------------------------------------------
	public void MainProc()
	{
		// 遷移先の指定があったら遷移
		if( m_iSceneID != -1 )
		{
			// Callbacks only store m_iSceneID; the exit begins on the next Update that reaches
			// MAIN.
			m_iMainProg = (int)ePROG_UPDATE.ePROG_SCENE_ANIM_OUT;
		}
	}

	//---------------------------------------------------------
	// アイドルのアイテムの状態設定
	//---------------------------------------------------------
	private void IdolItemStatusSetting()
	{
		// 開放されたクラスを確認
		for ( int cnt = 0; cnt < m_iIdolMax; cnt++ )
		{
			CAsGetMyCharacter idol = m_IdolItem[cnt].IdolParam;

			GameObject NameObj	= GameObjectExtensions.FindDeep(m_IdolItem[cnt].m_ItemObj, "IdolName",		true);
			UISprite spriteObj	= NameObj.GetComponent<UISprite>();


			// Sheet number is the character ID minus the offset, in two digits. For example, ID 12
			// gives "11" and the sprite tex_07common_11_01.
			int		idolid = idol.mst_character_id - kIDOL_ID_OFFSET;
			Debug.Log (idolid);
			string	idolSheetID = string.Format("{0:D2}", idolid);

			// 画像枠を切り替える
			spriteObj.spriteName = "tex_07common_" + idolSheetID + "_01";
			// Resizes the sprite to the pixel size of its new image.
			spriteObj.MakePixelPerfect();

			// クラスのサムネイルを切り替える
			for ( int i = 0; i < 3; i++ )
			{
				// Slots below open_mst_class_id are unlocked and left unchanged. For example, with
				// open_mst_class_id 1, slots 1 and 2 are locked.
				if(i < idol.open_mst_class_id)
				{
					continue;
				}
				GameObject ThumObj	= GameObjectExtensions.FindDeep(
									GameObjectExtensions.FindDeep(
									m_IdolItem[cnt].m_ItemObj, "IdolThum", true) 
									, i.ToString(), true);

				UISprite spriteThum = ThumObj.GetComponent<UISprite>();
				UIButton buttonThum = ThumObj.GetComponent<UIButton>();
				
				GameObject ThumKeyObj = GameObjectExtensions.FindDeep(
					GameObjectExtensions.FindDeep(
					m_IdolItem[cnt].m_ItemObj, "IdolThum_Key", true) 
					, i.ToString(), true);
				
				// For a locked slot, shows its key overlay found under IdolThum_Key and then greys
				// the thumbnail.
				ThumKeyObj.SetActive(true);
				
				// Keeps the sprite's alpha and sets RGB to 85/255 (about 0.33). The same colour is
				// copied to the hover, pressed and disabled states, so the slot looks identical in
				// every button state.
				Color col = spriteThum.color;
				col.r = 85.0f/255.0f;
				col.g = 85.0f/255.0f;
				col.b = 85.0f/255.0f;
				
				spriteThum.color = col;
				buttonThum.hover = col;
				buttonThum.pressed= col;
				buttonThum.disabledColor= col;
			}
		}
		// Sorts and re-parents the rows once their images are set.
		ItemSort();

	}
	//---------------------------------------------------------
	// アイドルのスプライトの生成
	//---------------------------------------------------------
	private void IdolItemSpriteCreate()
	{
		m_iIdolMax = CParamManager.Instance.m_IdolParam.GetIdolMax();
		// Rebuilds the list in the order of the stored idol parameters.
		m_IdolItem.Clear();

		// スプライトの生成
		for ( int cnt = 0; cnt < m_iIdolMax; cnt++ )
		{
			CIdolItem Item = new CIdolItem();

			// パラメータを取得
			CAsGetMyCharacter i = CParamManager.Instance.m_IdolParam.GetIdolParam( cnt );
			Item.IdolParam = i;

			// ItemGameObjを用意
			Item.m_ItemObj = (GameObject)GameObject.Instantiate( m_OriginalItem );
			Item.m_ItemObj.SetActive( true );
			
			// 親子関係のつなげ
			Item.m_ItemObj.transform.parent = m_ScrollGrid.gameObject.transform;
			Item.m_ItemObj.transform.localScale = new Vector3(1, 1, 1);
			// The row is named after its index in the idol parameters. SelectIdol parses this name
			// to look the idol up again, so the lookup stays correct after sorting.
			Item.m_ItemObj.name = cnt.ToString();
			
			List<UISpriteData> spritelist = GameObjectExtensions.FindDeep(
												Item.m_ItemObj, "Star", true).GetComponent<UISprite>().atlas.spriteList;

			int idNum = i.mst_character_id - kIDOL_ID_OFFSET;
			// For ID 5 the pattern is tex_21thum_sel_04. Each atlas sprite whose name contains it
			// is applied in turn, so the last match in the list wins.
			string name = "tex_21thum_sel_" + idNum.ToString("D2");
			for(int j = 0; j < spritelist.Count; j++)
			{
				if(System.Text.RegularExpressions.Regex.IsMatch(spritelist[j].name,name))
				{
					GameObjectExtensions.FindDeep(Item.m_ItemObj, "Star", true).GetComponent<UISprite>().spriteName = spritelist[j].name;
				}
			}

			// The label shows charm, the value ItemSortComp compares.
			GameObjectExtensions.FindDeep(Item.m_ItemObj, "Fan_Num", true).GetComponent<UILabel>().text 
						= i.charm.ToString();

			m_IdolItem.Add(Item);
		}
		
		// 再配置
		m_ScrollGrid.Reposition();
	}


	//---------------------------------------------------------
	// アイドルオブジェクトの作成 
	//---------------------------------------------------------
	private bool IdolItemCreate()
	{
		CResourceManager Mgr = CResourceManager.Instance;
        int	LoadID;

		switch(m_iCreateProg)
		{
		// Builds and sorts the rows and attaches the background. It also clears the handles so
		// their positions line up with m_iThumLoadOffset.
		case 0:
			// アイドルのスプライトの生成
			IdolItemSpriteCreate();
			
			// アイドルの情報に合わせて画像の切り替え
			IdolItemStatusSetting();

			// 背景オブジェクトを生成
			CBackGroundObject.Instance.Attach(true);
			m_iLoadIndex.Clear();
			m_iCreateProg++;
			break;
		case 1:
			// アイドルのサムネイルを読み込む
			LoadID = Mgr.Load( 2 ,m_IdolItem[m_iThumLoadOffset].IdolParam.mst_2d_assetbundle_id);
			// Records the handle at the same index as its row, starting the load of the asset
			// bundle named by that row's mst_2d_assetbundle_id.
			m_iLoadIndex.Add(LoadID);
			m_iCreateProg++;
			break;
		case 2:
			// Polled each frame until that handle reports it has finished loading.
			if( Mgr.IsLoadEnd(m_iLoadIndex[m_iThumLoadOffset]) )
			{
				// アイドルアイテムにアイドルのサムネイル画像を入れ込む
				GameObject Thum = CResourceManager.Instance.GetData(m_iLoadIndex[m_iThumLoadOffset]) as GameObject;
				List<UISpriteData> spritelist = Thum.GetComponent<UIAtlas>().spriteList;

				for(int i = 0; i < 3; i++)
				{
					GameObject ThumObj	= GameObjectExtensions.FindDeep(
						m_IdolItem[m_iThumLoadOffset].m_ItemObj, "IdolThum", true);
					UISprite spriteThum = GameObjectExtensions.FindDeep(ThumObj, i.ToString(), true).GetComponent<UISprite>();

					spriteThum.atlas = Thum.GetComponent<UIAtlas>();
					// Thumbnail children 0, 1 and 2 take the atlas sprites at list positions 6, 7
					// and 8.
					spriteThum.spriteName = spritelist[6 + i].name;
				}
				
				// Moves to the next row and loops back to step 1 until every row is loaded. For
				// example, with 4 idols, steps 1 and 2 each run 4 times.
				m_iThumLoadOffset++;
				// 全部ロードしたら次へ
				if(m_iThumLoadOffset >= CParamManager.Instance.m_IdolParam.GetIdolMax())
				{
					m_iCreateProg++;
				}
				else
				{
					m_iCreateProg = 1;
				}
				
			}
			break;
		
		case 3:
			// ソートしてアイドル一覧生成
			SetSortText();

			int			idolindex	= 0;

			// 現在のアイドルに設定
			int avatarindex = CParamManager.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id - 1;
			// Finds the player's current idol by character ID, because the rows are already
			// sorted. Falls back to row 0 when no row matches.
			for (int i = 0; i < m_IdolItem.Count;i++) 
			{
				if (m_IdolItem[i].IdolParam.mst_character_id == 
				    CParamManager.Instance.m_PlayerParam.GetSelectIdolMstID()){
					idolindex = i;
					break;
				}
			}
			// 音なしで選択
			m_bSelectSoundOff = true;	
			// Selects the current class thumbnail silently and places the ring there. mst_class_id
			// 1 maps to child "0".
			SelectIdol(m_IdolItem[idolindex].m_ItemObj.gameObject,
				           GameObjectExtensions.FindDeep(GameObjectExtensions.FindDeep(m_IdolItem[idolindex].m_ItemObj, "IdolThum", true) , avatarindex.ToString(), true));
			// Returns true each time step 3 runs. Update moves on at once, so this step runs only
			// once.
			return true;

		}
		
		return false;
	}
	//---------------------------------------------------------
	// アイドルオブジェクトの破棄
	//---------------------------------------------------------
	private void IdolItemRelease()
	{
		// Unloads every handle recorded during thumbnail loading, then clears the list.
		foreach(int i in m_iLoadIndex)
		{
			CResourceManager.Instance.Unload(i);
		}
		m_iLoadIndex.Clear();

	}

	//---------------------------------------------------------
	// 選択決定の確認のポップアップウィンドウ
	//---------------------------------------------------------
	private void PopupWindowUpdate()
	{
		switch( m_iWindowProg )
	    {
		// Shows a yes/no popup with the text built in DecisionButtonClick. The common menu stays
		// unclickable until the popup closes.
		case 0:
			CControlMask.Instance.SetActive( false );
			CCommonMenu.Instance.SetClickActive( false );
			m_PopupWindow.Create(m_sDecisionText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
			m_PopupWindow.PlayViewAnimation(true);
			m_iWindowProg++;
			break;
		case 1:
			// Steps 1 and 3 wait on the popup's open and close animations.
			if(m_PopupWindow.IsPlayingAnimation() )
			{
				m_iWindowProg++;
			}
			break;
		case 2:
			// Waits for any button; a value of 0 means nothing has been pressed yet.
			if((int)m_PopupWindow.GetPushButton() != 0)
			{
				CControlMask.Instance.SetActive( true );
				m_PopupWindow.PlayViewAnimation(false);
				m_iWindowProg++;
			}
			break;
		case 3:
			if(m_PopupWindow.IsPlayingAnimation() )
			{
				// Resets so the next confirmation starts again from step 0.
				m_iWindowProg = 0;

				CCommonMenu.Instance.SetClickActive( true );

				// 決定が押された時は選択アイドルを更新
				if(m_PopupWindow.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
				{
					CControlMask.Instance.SetActive( true );

					// Sends the chosen idol with a one-based class ID, so slot 0 is sent as class
					// 1.
					GetComponent<CIdolSelectNetwork>().SetMainIdolArg(m_sSelectIdolID, m_iSelectIdolClass + 1);
					GetComponent<CIdolSelectNetwork>().Request((int)CIdolSelectNetwork.eREQUEST_TYPE.eREQUEST_SET_IDOL);

					// 遷移先設定して終了
					m_iSceneID = ((CIdolSelectCreateParam)m_CreateParam).m_iBackSceneID; 
					// If the back scene is one that CheckNextSceneFade lists, m_bEnterFlag is also
					// set; scene 1 then receives a fading Home parameter.
					if( CheckNextSceneFade() )
					{
						m_bEnterFlag = true;
						m_bFadeFlag = true;
					}
					
					// MAIN sees m_iSceneID set and starts the exit, which waits for this request
					// to finish.
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;

				}
				else
				{
					// 何も実行せずメインに戻る
					CControlMask.Instance.SetActive( false );
					// Cancel returns to MAIN with input unmasked and the selection unchanged.
					m_iMainProg = (int)ePROG_UPDATE.ePROG_MAIN;

				}
			}
			break;
		}
	}

	//---------------------------------------------------------
	// コールバック関連
	//---------------------------------------------------------
	// 並べ順決定ボタンが押された
	public void SortButtonClick()
	{
		m_PopupSort.In( false );
	}

	// 決定ボタン
	public void DecisionButtonClick()
	{
		// アイドルの名前と選んだクラスを設定し、ユーザーがOKを押したら遷移
		string idolname = CParamManager.Instance.m_IdolParam.GetIdolName(m_sSelectIdolID, true);
		// Builds text of the form <name><prefix>, then a newline and the question. The prefix
		// array is indexed by the zero-based class slot.
		m_sDecisionText =  "<" + idolname + ">" + "<" + CDefine.IdolClassPrefix[m_iSelectIdolClass] + ">" + "\n";
		m_sDecisionText += "でよろしいですか？";
		CControlMask.Instance.SetActive( true );
		m_iMainProg = (int)ePROG_UPDATE.ePROG_DECISON;

	}

	// ソート設定が完了したら呼ばれる
	public void CallPopupSortDone()
	{
		ItemSort();
	}

	//---------------------------------------------------------
	// アイドルリストのソート
	//---------------------------------------------------------
	private void ItemSort()
	{
		// 決定文字列をセット（Popupのインスタンスが完全に起動した後に設定を行う必要があるのでCallDoneで行う）
		SetSortText();
		// SetSortText updates m_iSelectSortIndex, which ItemSortComp reads, so it must run before
		// SortProc. AttachToRoot then shows the new order.
		SortProc();
		AttachToRoot();
		
	}	
	/// <summary>
	/// Detaches every row, then re-adds them in list order so the grid's children follow
	/// m_IdolItem. Local transforms are reset because setting a parent keeps the world placement.
	/// </summary>
	private void AttachToRoot()
	{

		// いったん親子関係をリセットする
		for( int k = 0; k < m_iIdolMax; k++ )
		{
			m_IdolItem[k].m_ItemObj.transform.parent = null;
		}
		
		// 接続し直し
		for( int k = 0; k < m_iIdolMax ;k++ )
		{
			m_ScrollGrid.AddChild( m_IdolItem[k].m_ItemObj.transform);
			
			m_IdolItem[k].m_ItemObj.transform.localPosition	= Vector3.zero;
			m_IdolItem[k].m_ItemObj.transform.localRotation	= Quaternion.identity;
			m_IdolItem[k].m_ItemObj.transform.localScale	= Vector3.one;
		}
		
		// 再配置
		m_ScrollGrid.Reposition();
	}

	// ソートの設定テキストを設定する
	private void SetSortText()
	{
		// Popupから現在のソート状態取得
		if ( m_PopupSort.GetPopupSortListIndex(0) != -1 )
		{
			// A -1 from the popup keeps the previous choice, which starts at 0 from Start.
			m_iSelectSortIndex[0] = m_PopupSort.GetPopupSortListIndex(0);
		}
		
		if ( m_PopupSort.GetPopupSortListIndex(1) != -1 )
		{
			m_iSelectSortIndex[1] = m_PopupSort.GetPopupSortListIndex(1);
		}
		
		m_SortNameUpDown.text = m_sSortUpDown[m_iSelectSortIndex[1]];
		m_SortNameType.text = m_sConditions[m_iSelectSortIndex[0]];
	}

	//---------------------------------------------------------
	// コールバック関連
	//---------------------------------------------------------
	public void SelectIdol( GameObject a_Parent, GameObject a_Item )
	{
		// Both names are indices. The row name is its index in the idol parameters, and the
		// thumbnail name is its class slot, 0 to 2.
		int idx    = int.Parse(a_Parent.name);
		int avatar = int.Parse(a_Item.name); 
		
		CAsGetMyCharacter	idol = CParamManager.Instance.m_IdolParam.GetIdolParam( idx );
		
		// SEを鳴らす　ロックはSE再生なし
		if ( avatar > (idol.open_mst_class_id-1 ))
		{
			// A locked slot is one at or above open_mst_class_id. It plays cue 7 unless silenced
			// and leaves the selection and ring untouched.
			if( !m_bSelectSoundOff )
			{
				CSoundManager.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundResourceType.eSR_CUE, 7 );
			}
			return;
		}
		else
		{
			if( !m_bSelectSoundOff )
			{
				// An unlocked slot plays cue 8 unless this is the silent initial selection.
				CSoundManager.Instance.Play( CSoundManager.eSoundType.eST_SE, (int)CSoundManager.eSoundResourceType.eSR_CUE, 8 );
			}
		}
		// Later taps play sounds again.
		m_bSelectSoundOff = false;

		// Moves the ring under the tapped thumbnail and sets a fixed local x and y, keeping its z.
		m_SelectRing.transform.parent = a_Item.transform;

		Vector3 ringpos = m_SelectRing.transform.localPosition;
		ringpos.x = -1.26f;
		ringpos.y = 2.19f;

		m_SelectRing.transform.localPosition = ringpos;

		m_sSelectIdolID		= idol.usr_character_id;
		m_iSelectIdolClass	= avatar;



	}

	//--------------------------------------------------------
	// アイテム選択生成時に現在の設定に合わせてソートを行う
	//--------------------------------------------------------
	private void SortProc()
	{

        // Reads the order straight from the popup. Index 1 is the second entry of m_sSortUpDown,
        // so the ascending result is reversed.
        int	type = m_PopupSort.GetPopupSortListIndex(1);

		// 指定状態でソート
		m_IdolItem.Sort(ItemSortComp);
        if( type == 1 )
        {
           m_IdolItem.Reverse();
        }
	}
	//--------------------------------------------------------
	// ソート用比較
	//--------------------------------------------------------
	private int ItemSortComp( CIdolItem a_a, CIdolItem a_b )
	{
		// Status 0 is the only case: rows compare by charm. For example, 120 against 80 gives 40,
		// so the first row sorts after the second in ascending order.
		int ret = 0;
		// ソート対象から比較の仕方を決める
		switch( m_iSelectSortIndex[(int)eSORT_CAT.eTYPE] )
	    {
		case (int)eSORT_STATUS.eSORT_FAN:
			ret = a_a.IdolParam.charm- a_b.IdolParam.charm;
			break;
        }

        // Equal charm falls back to character ID, giving the same order on every sort. Reversing
        // for descending order also reverses these ties.
        if (ret==0)
        {
            ret = a_a.IdolParam.mst_character_id - a_b.IdolParam.mst_character_id;
        }
		return ret;
	}
	//--------------------------------------------------------
	// シーン開始・終了のアニメーションを始める
	//--------------------------------------------------------
	private void PlaySceneAnim( bool a_bIn )
	{
		// メニューとステータスはずっと出しててよい
		// ずっと出すやつが全部の画面で使う共通だから。

		if(a_bIn)
		{
			// The common menu and status animate only on entry; on exit, only the back button and
			// this window animate.
			CCommonMenu.Instance.PlayAnimation( a_bIn );
			CCommonStatus.Instance.PlayAnimation( a_bIn );
		}


		CBackButtonView.Instance.PlayViewAnimation( a_bIn );
		// この画面独自のアニメーションを始める
		m_Window.PlayAnimation(a_bIn);
	}

	/// <summary>
	/// Returns true only when all four IsPlayingAnimation calls return true. Update uses it to wait
	/// for both the entry and exit animations.
	/// </summary>
	private bool IsPlaySceneAnim()
	{

		// 再生中のアニメーションが一つでもあったらfalse をかえす。
		if(!CCommonMenu.Instance.IsPlayingAnimation() )
		{
			return false;
		}
		
		if(!CCommonStatus.Instance.IsPlayingAnimation() )
		{
			return false;
		}
		
		if(!CBackButtonView.Instance.IsPlayingAnimation() )
		{
			return false;
		}
		
		// この画面独自のアニメーションの終了チェック
		if(!m_Window.IsPlayingAnimation())
		{
			return false;
		}
		
		// 全て終わっていたら
		return true;
	}

	//--------------------------------------------------------
	public bool CheckNextSceneFade()
	{
		// フェードしないやつ以外はフェードする
		if( m_iSceneID == 1 ||
			m_iSceneID == 21 ||
			m_iSceneID == 5 ||
			m_iSceneID == 29 ||
			m_iSceneID == 9 || 
			m_iSceneID == 25 )
		{
			// Returns true for the six IDs listed and false for any other ID. Callers use the
			// result to set m_bFadeFlag.
			return true;
		}
		return false;
	}	
		
	
	
	//---------------------------------------------------------
	// メニューコールバック
	//---------------------------------------------------------
	// メニューの戻るを押した
	public void TouchBackButton( CBackButtonView a_Back )
	{
		// 操作マスク設定をON
		CControlMask.Instance.SetActive( true );

		// 遷移先設定して終了
		m_iSceneID = ((CIdolSelectCreateParam)m_CreateParam).m_iBackSceneID;

		// Sets the back scene from the creation parameter as the destination. If
		// CheckNextSceneFade lists it, the change will fade.
		if( CheckNextSceneFade() )
		{
			m_bFadeFlag = true;
		}


	}	
	
	// メニューのボタンが押された
	public void ChangeScene( CCommonMenu a_menu )
	{
		// A menu scene of -1 means no destination and is ignored.
		Debug.Log("Change Scene:" + a_menu.m_SceneID);
				
		if( a_menu.m_SceneID != -1 )
		{
			// 操作マスク設定をON
			CControlMask.Instance.SetActive( true );
			
			// 遷移先設定して終了
			m_iSceneID = a_menu.m_SceneID;
			
		}
	}

	// ステータスのボタンが押された
	public void ChangeStatusScene( CCommonStatus a_status )
	{
		// Scene 8 from the status bar is ignored. Any other ID becomes the destination, and
		// MainProc then starts the exit.
		Debug.Log("Change Scene:" + a_status.m_SceneID);
		
		// 同じシーンではない場合だけ遷移する
		if( a_status.m_SceneID != 8 )
		{
			// 操作マスク設定をON
			CControlMask.Instance.SetActive( true );
			
			// 遷移先設定して終了
			m_iSceneID = a_status.m_SceneID;
			
		}
	}

	//---------------------------------------------------------
	// 終了処理
	//---------------------------------------------------------
	public void Exit()
	{
		// Writes each popup sort index back into the user data and saves it, so Start can restore
		// the choice next time. Update calls this just before ChangeScene.
		CUserParameter Param = CSaveDataManager.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		for (int i = 0; i < Param.idolSelectSort.Length; i++)
		{
			Param.idolSelectSort[i] = m_PopupSort.GetPopupSortListIndex(i);
		}
		
		CSaveDataManager.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
	}
}
