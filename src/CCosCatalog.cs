/*
 * Runs the costume catalog scene. Update steps through a fixed sequence: it fetches wear master
 * data, builds the thumbnails, loads the dialog icons, plays the entry animation, and then idles
 * until a next scene ID is set. Every step pauses while m_Network still has a request open.
 * Clicking an owned thumbnail opens the status dialog and moves to a view step. Idol and color
 * icons in that dialog start a character preview. Back, menu and status handlers block input and
 * set m_iNextSceneID. The exit step then saves the sort choices, releases icon data and asks the
 * scene manager to switch.
 */
using UnityEngine;

public class CCosCatalog : CSceneBase
{
	/// <summary>
	/// Update returns at once while isRequest is true, so no step advances until the pending
	/// request ends.
	/// </summary>
	public CCosCatalogNetwork	m_Network;
	public CWindowBaseExtension	m_Main;
	public CCosCatalogThumbList	m_ThumbList;
	public CCosStatusDialog		m_CosStatusDialog;
	public CPopupSort			m_PopupSort;
	public CCharacterPreviewAll	m_PreviewAll;
	public CCosCatalogColorList	m_ColorList;

	/// <summary>
	/// Set by ThumbClick. StartPreview reads its m_MstWear, so a preview needs a thumbnail to have
	/// been clicked first.
	/// </summary>
	private CCostumeIcon	m_SelectIcon;
	
	/// <summary>
	/// Holds the object name of the clicked idol icon. StartPreview looks it up with GetIdolParam.
	/// </summary>
	private string			m_SelectCharacterID;

	private ePROG m_Progress;
	/// <summary>
	/// Sub-step counter for FuncStartNetwork and FuncView. The end of Update resets it to 0
	/// whenever m_Progress changed during that frame.
	/// </summary>
	private int m_iSubProgress;

	/// <summary>
	/// -1 means no scene change is pending. The eUPDATE step waits for any other value.
	/// </summary>
	private int m_iNextSceneID = -1;

	/// <summary>
	/// Steps up to eUPDATE advance by m_Progress++, so their order matters. eVIEW is entered only
	/// from ThumbClick and returns to eUPDATE. eMAX has no case, so the scene stops stepping once
	/// it is set.
	/// </summary>
	private enum ePROG
	{
		eINIT,
		eSTART_NETWORK,
		eSTART,
		eSTART_WAIT,
		eUPDATE,
		eCHANGE_SCENE,
		eVIEW,
		eMAX,
	};

	void Start ()
	{
		// Input stays blocked from the first frame until eSTART_WAIT turns the mask off.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
	}
	
	void Update()
	{
		// Returning here also skips the sub-progress reset at the end, which is safe because
		// m_Progress has not changed.
		if (m_Network.isRequest() == true)
		{
			return;
		}

		// This snapshot lets the check at the end see whether any case moved the step this frame.
		ePROG eTmpProgress = m_Progress;
		switch(m_Progress)
		{
		case ePROG.eINIT:
			m_Progress++;
			break;

		case ePROG.eSTART_NETWORK:
			// FuncStartNetwork returns true only once its icon loading has finished.
			if (FuncStartNetwork())
			{
				// ネットワーク終わり
				m_Progress++;
			}
			break;

		case ePROG.eSTART:
			// シーンアニメーション再生
			PlaySceneAnim(true);

			m_Progress++;
			break;

		case ePROG.eSTART_WAIT:
			// シーンアニメーションが終わってるか

			if (IsPlaySceneAnim())
			{
				// Input is re-enabled only after every scene part reports its entry animation
				// done.
				CMonoSingleton<CControlMask>.Instance.SetActive(false);
				m_Progress++;
			}
			break;

		case ePROG.eUPDATE:
			// シーン変更待ち
			if (m_iNextSceneID != -1)
			{
				// 退場アニメを流す
				PlaySceneAnim(false);

				m_Progress++;
			}
			break;

		case ePROG.eCHANGE_SCENE:
			// シーンアニメーションが終わってるか
			if (IsPlaySceneAnim())
			{
				// 終わったらシーンを切り替える
				CSceneBase.CCreateSceneParameter Param = null;

				bool bJump = false;
				// Scenes 15 and 8 get a create parameter whose back scene is 16. Scene 28 only
				// sets the jump flag, and any other ID passes a null parameter.
				switch (m_iNextSceneID)
				{
				case 15:
					Param = new CProfile.CProfileCreateParam();
					((CProfile.CProfileCreateParam)Param).m_iBackSceneID = 16;
					break;
				case 8:
					Param = new CIdolSelect.CIdolSelectCreateParam();
					((CIdolSelect.CIdolSelectCreateParam)Param).m_iBackSceneID = 16;
					break;

				case 28://an会員IDの引き継ぎ
					bJump = true;
					break;
				default:
					break;
				}

				// Sort choices are written before the icon data is released and the scene changes.
				Save();

				m_ThumbList.ReleaseCostumeIconList();
				m_CosStatusDialog.ReleaseIconData();

				CMonoSingleton<CSceneManager>.Instance.ChangeScene (m_iNextSceneID, Param, bJump);
				// Clearing the ID and parking on eMAX makes this branch run only once.
				m_iNextSceneID = -1;
				m_Progress = ePROG.eMAX;
			}
			break;

		case ePROG.eVIEW:
			// 着せ替えダイアログ
			if (FuncView())
			{
				// The step change also resets m_iSubProgress, so the next dialog visit starts at
				// case 0.
				m_Progress = ePROG.eUPDATE;
			}
			break;

		default:
			break;
		}

		// For example, eSTART_NETWORK moving to eSTART resets the sub-step from 2 to 0.
		if (eTmpProgress != m_Progress)
		{
			// 違いには0から
			m_iSubProgress = 0;
		}
	}

	public void Save()
	{
		// Copies the popup's selected index for each of the four sort categories into user data,
		// then writes that data.
		CUserParameter UserData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		for (int i = 0; i < (int)CCosCatalogSort.eSORT_CATEGORY.eMAX; ++i)
		{
			UserData.cosCatalogSort[i] = m_PopupSort.GetPopupSortListIndex(i);
		}

		CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
	}
	
	private bool FuncStartNetwork()
	{
		// Case 0 sends the request. Update returns early until that request ends, so case 1 runs
		// only afterwards. Case 2 retries LoadIcon every frame until it returns true.
		switch(m_iSubProgress)
		{
			case 0:
			m_Network.Request(0);
				m_iSubProgress ++;
				break;

			case 1:
			// ソート番号でサムネイルのアイコンをセットする
			m_ThumbList.SetIconViewType(CCostumeIcon.eVIEW_TYPE.eCATALOG_NO);

			// サムネイルの更新
			m_ThumbList.Setup();
			m_iSubProgress++;
			break;

			case 2:
			// 着せ替えに使うアイコンをロード
			if (m_CosStatusDialog.LoadIcon() == false)
			{
				break;
			}
			
			return true;
		}
		
		return false;
	}

	private bool FuncView()
	{
		// 着せ替えを表示
		switch(m_iSubProgress)
		{
		// ダイアログを表示
		case 0:
			// Shows the dialog and blocks the back button until case 2 sees the dialog hidden.
			m_CosStatusDialog.m_bVisible = true;
			m_CosStatusDialog.PlayAnimation(
				true);
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
			m_iSubProgress++;
			break;
			
		case 1:
			// Waits for the dialog's IsPlayingAnimation to return true before moving on.
			if (m_CosStatusDialog.IsPlayingAnimation() == false)
			{
				break;
			}
			
			// ウィンドウのアニメが終わったら抜ける
			m_iSubProgress++;
			break;

		case 2:
			// m_bVisible is cleared outside this class. Until then this case keeps returning
			// false.
			if (m_CosStatusDialog.m_bVisible == true)
			{
				// 非表示になるのを待つ
				break;
			}
			
			CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
			return true;
		}

		return false;
	}

	//**************************************************
	//!< @brief 衣装の上にあるアイコンを押したら
	//**************************************************
	public void ThumbClick(GameObject a_Icon)
	{
		// 着せ替え用に必要なものをセット
		m_SelectIcon = a_Icon.GetComponent<CCostumeIcon>();

		// 所持していたら
		if (m_SelectIcon.m_MstWear.possess_flag == 1)
		{
			// カラーを作成
			m_ColorList.Create(m_SelectIcon.m_MstWear);
			
			// ダイアログを開く
			m_CosStatusDialog.m_BaseIcon = m_SelectIcon;
			// Routes idol buttons inside the dialog back to IdolIconClick.
			m_CosStatusDialog.IdolButtonFunc = IdolIconClick;
			m_CosStatusDialog.SetNow();
			m_CosStatusDialog.PlayAnimation(
				true);
			
			// Update does not see this as a step change because the switch happens outside it.
			// This relies on m_iSubProgress already being 0 during eUPDATE.
			m_Progress = ePROG.eVIEW;
			
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1);//CuePointがセットされているので変更不可
		}
		else// 所持してないと音が変化する
		{
			// Unowned costumes play a different sound and do not open the dialog.
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 4);
		}
	}

	//**************************************************
	//!< @brief アイドルアイコンを押した時
	//**************************************************
	public void IdolIconClick(GameObject a_Obj)
	{
		// 今選択しているアイドルの名前を記憶
		m_SelectCharacterID = a_Obj.name;

		// ブラックアウトを見えないようにする
		m_CosStatusDialog.gameObject.FindDeep("Black", true).SetActive (false);
		
		// Starts the preview with color ID 1. ColorIconClick later passes the IDs taken from the
		// color list object names.
		StartPreview(1);
	}

	//**************************************************
	//!< @brief カラー用コスチュームを押した。
	//**************************************************
	public void ColorButtonClick()
	{
		// 開閉可能なら
		if (m_ColorList.IsPlayingAnimation())
		{
			// 開閉
			m_ColorList.PlayAnimation(!m_ColorList.IsVisible());
			
			if (m_ColorList.IsVisible())
			{
				CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 12);// 12 ウィンドウ表示
			}
			else
			{
				CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 13);// 13 ウィンドウ非表示
			}
		}
	}

	//**************************************************
	//!< @brief カラーアイコン押した時
	//**************************************************
	public void ColorIconClick(GameObject a_Obj)
	{
		// A new preview starts only while the preview object's isLoad returns false.
		if (m_PreviewAll.GetCharacterPreviewObj().isLoad() == false)
		{
			// インデックスを確認して着せ替えのプレビューを開く
			StartPreview(int.Parse(a_Obj.name));
		}
	}

	//**************************************************
	//!< @brief プレビュー開始
	//**************************************************
	void StartPreview(int a_mst_wear_color_id)
	{
		// あとはIDと色のインデックスでデータをとる
		int StatusID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(m_SelectCharacterID).mst_character_id;

		// プレビューの追加演出を再生
		m_PreviewAll.Setup(StatusID, m_SelectIcon.m_MstWear.mst_wear_id, a_mst_wear_color_id);
		
		// プレビューを開始する
		m_PreviewAll.StartPreview();
	}

	//**************************************************
	//!< @brief プレビュー終了
	//**************************************************
	public void EndPreview()
	{
		// 色リストをしまう
		m_ColorList.PlayAnimation(false);
		
		// Restores the Black object that IdolIconClick hid.
		m_CosStatusDialog.gameObject.FindDeep("Black", true).SetActive (true);
	}


	/// <summary>
	/// The common menu and status animate only on entry. The back button and main window animate
	/// both in and out.
	/// </summary>
	private void PlaySceneAnim(bool a_bIn)
	{
		if (a_bIn)
		{
			CMonoSingleton<CCommonMenu>.Instance.PlayAnimation(a_bIn);
			CMonoSingleton<CCommonStatus>.Instance.PlayAnimation(a_bIn);
		}

		CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation(a_bIn);

		m_Main.PlayAnimation(a_bIn);
	}

	/// <summary>
	/// Returns false at the first part that reports false.
	/// </summary>
	private bool IsPlaySceneAnim()
	{
		// All four parts must report done. CSupportMain.IsPlaySceneAnimation asks the same the
		// other way round (true while any part still plays).
		if (CMonoSingleton<CCommonMenu>.Instance.IsPlayingAnimation() == false)
		{
			return false;
		}
		
		if (CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false)
		{
			return false;
		}
		
		if (CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false)
		{
			return false;
		}

		if (m_Main.IsPlayingAnimation() == false)
		{
			return false;
		}

		return true;
	}

	//**************************************************
	//!< @brief バックボタンを押した時にシーン移動する。
	//**************************************************
	public void TouchBackButton(CBackButtonView a_Back)
	{
		// 画面のタッチを切る
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		
		// The back button always targets scene ID 2. eUPDATE picks this up on the next frame.
		m_iNextSceneID = 2;
	}

	//**************************************************
	//!< @brief シーンを切り替える。
	//**************************************************
	public void ChangeScene(CCommonMenu a_menu)
	{
		// 画面のタッチを切る
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		
		// Any value is accepted here, so a -1 ID leaves eUPDATE still waiting.
		m_iNextSceneID = a_menu.m_SceneID;
		Debug.Log("Change Scene:" + a_menu.m_SceneID);
	}
	
	//**************************************************
	//!< @brief ステータスボタンのシーンチェンジ
	//!< @param CCommonStatus ステータス
	//!< @retval なし
	//**************************************************
	public void ChangeStatusScene(CCommonStatus a_status)
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
		// Same as ChangeScene, using the status button's scene ID.
		m_iNextSceneID = a_status.m_SceneID;
		Debug.Log("Change Scene:" + a_status.m_SceneID);
	}
}
