/*
	衣装強化シーン

*/

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// 衣装強化シーン
/// </summary>
public class CCostumeStrengthening : CSceneBase 
{
	// 衣装強化シーンの通信クラス
	public CCostumeStrengtheningNetwork m_Network;
	public CCostumeNewWearSelectWindow m_PanelWear;
	public CCostumeNewMaterialWindow m_PanelMaterial;
	public CCostumeNewStrengtheningResult m_ResultWindow;
	public CCostumeStrengtheningEvent m_Event;
	public CCostumeInfoDialog m_InfoDialog;
	public GameObject m_ClickObj;
	public CPopup m_Popup;
	public CPopup m_PopupScroll;
	private CPopup m_UsePopup;

	public GameObject m_DropParent;
	public UIButton m_SortButton;

	public Animator m_BackAnim;

	// ドラッグ用アイコン元
	private CCostumeIcon m_DragIconBase;

	/// <summary>
	/// 強化画面モード
	/// </summary>
	private enum eMODE
	{
		eWEAR,		// 衣装
		eMATERIAL,	// 素材
	}

	/// <summary>
	/// ポップアップ
	/// </summary>
	private enum ePOPUP
	{
		eWARN_BASE,	// 基礎衣装未選択
		eWARN_MATERIAL,	// 素材未選択
		eWARN_COIN,	// コイン不足
		eWARN_RARITY, // 素材のレアリティ注意喚起
		eMAX,
	}
	
	/// <summary>
	/// 進行
	/// </summary>
	private enum ePROG
	{
		eNETWORK,	// ネットワーク
		eSETUP,
		eSETUP_WAIT,
		eFADE_WAIT,
		eUPDATE,
		eCHANGE_SCENE,
		ePOPUP,
		eEVENT,
		eMAX,
	}

	private enum eSYNTH_PROG
	{
		eNETWORK_SYNTH = 0,
		eWINDOW_OFF,
		eANIM_PLAY,
		eANIM_WAIT,
		eANIM_END,
		eWINDOW_ON,
		eREFRESH,
		eMAX,
	}
	
	private ePROG m_eProgress;	// 進捗
	private int m_iSubProgress;	// サブ進捗
	private int m_iNextSceneID = -1;	// 次のシーンID
	private eMODE m_eSelectMode;	// 現在の選択モード
	private ePOPUP m_ePopupMode = ePOPUP.eMAX;
	private bool m_bButtonClick;
	private bool m_bEventIconRefresh;

	// Use this for initialization
	void Start () 
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		CMonoSingleton<CCommonStatus>.Instance.SetUseAllStatusView( true );
		CMonoSingleton<CBackGroundObject>.Instance.SetObjectActive( false );
	}
	
	// Update is called once per frame
	void Update () 
	{
		// リクエスト中は何もしない
		if( m_Network.isRequest() ){ return; }
		// 進捗別処理
		switch( m_eProgress )
		{
		case ePROG.eNETWORK:
			if( FuncStartNetwork() )
			{	// ネットワーク終了
				m_eProgress ++ ;
			}
			break;
		case ePROG.eSETUP:
			if( FuncSetup() )
			{	// セットアップ処理終了
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
				CMonoSingleton<CBackButtonView>.Instance.PlayViewAnimation( true );

				m_eProgress ++ ;
			}
			break;
		case ePROG.eSETUP_WAIT:
			if( IsPlayingAnimation() )
			{
				CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.3f , 0 );
				m_eProgress ++ ;
			}
			break;
		case ePROG.eFADE_WAIT:
			if( !CMonoSingleton<CFadeManager>.Instance.IsFade() )
			{
				m_BackAnim.Play( "CostumeNewBackTitleIn" );
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_eProgress ++ ;
			}
			break;
		case ePROG.eUPDATE:
			if( FuncUpdate() )
			{	// 更新処理終了
				CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.3f , 0 );
				m_eProgress ++ ;
			}
			break;
		case ePROG.eCHANGE_SCENE:
			if( CMonoSingleton<CFadeManager>.Instance.IsFade() )
			{
				// シーン遷移
				CSceneBase.CCreateSceneParameter param = null;
				if( m_iNextSceneID == 15 )
				{
					param = new CProfile.CProfileCreateParam();
					CProfile.CProfileCreateParam profile_param = (CProfile.CProfileCreateParam)param;
					profile_param.m_iBackSceneID = 25;
					profile_param.m_bOutFade = true;
				}
				else if( m_iNextSceneID == 8 )
				{
					param = new CIdolSelect.CIdolSelectCreateParam();
					CIdolSelect.CIdolSelectCreateParam profile_param = (CIdolSelect.CIdolSelectCreateParam)param;
					profile_param.m_iBackSceneID = 25;
					profile_param.m_bOutFade = true;
				}
				else if( m_iNextSceneID == 7 )
				{
					param = new CManageMain.CManageCreateParam();
					CManageMain.CManageCreateParam manage_param = (CManageMain.CManageCreateParam)param;
					manage_param.m_bFade = true;
				}

				m_PanelWear.Release();
				m_PanelMaterial.Release();
				ReleaseTable();

				CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iNextSceneID , param );
				m_eProgress = ePROG.eMAX;
			}
			break;
		case ePROG.ePOPUP:
			if( FuncPopup() )
			{
				m_iSubProgress = 0;
			}
			break;
		case ePROG.eEVENT:
			if( FuncEvent() )
			{
				m_iSubProgress = 0;
			}
			break;
		}
	}
	
	/// <summary>
	/// ネットワーク処理
	/// </summary>
	private bool FuncStartNetwork()
	{
		switch( m_iSubProgress )
		{
		case 0:
			m_Network.Request( (int)CCostumeStrengtheningNetwork.eREQUEST_TYPE.eREQUEST_START );
			m_iSubProgress ++;
			break;
		case 1:
			{
				m_iSubProgress = 0;
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// セットアップ
	/// </summary>
	private bool FuncSetup()
	{
		switch( m_iSubProgress )
		{
		case 0:
			{
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CALCULATION_PARAMETER );
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_WEAR_GROWTH );
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_WEAR_GROWTH_TYPE );
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_SKILL_LEVELUP_POINT );
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_SKILL_SYNTHESIS_POINT );
				
				m_iSubProgress ++;
			}
			break;
		case 1:
			{	// ロード終了待ち
				if( CMonoSingleton<CTableManager>.Instance.isLoad() ){ break; }
				
				m_PanelWear.SetNow( CCostumeNewWearSelectWindow.eMODE.eSTRENGTHENING ,
					UpdateDragStartFunc ,
					UpdateDragEndFunc );
				m_PanelWear.SetModeChangeFunc( ModeChangeFunc );

				m_PanelMaterial.SetNow( UpdateIcon );

				m_InfoDialog.closeDialogFunc = CloseDialog;

				m_iSubProgress ++;
			}
			break;
		case 2:
			{
				m_Event.LoadRequest();
				m_iSubProgress ++;
			}
			break;
		case 3:
			{
				if( !m_Event.isLoadEnd() ){ break; }
				m_iSubProgress = 0;
				return true;
			}
		}
		return false;
	}

	private void ReleaseTable()
	{
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_CALCULATION_PARAMETER , false );
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_WEAR_GROWTH , false );
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_WEAR_GROWTH_TYPE , false );
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_SKILL_LEVELUP_POINT , false );
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_SKILL_SYNTHESIS_POINT , false );
	}

	private void UpdateIcon()
	{
		m_PanelWear.UpdateIcon( m_PanelMaterial.GetWearList() , 
			m_PanelMaterial.GetMaterialList() );
	}

	private void CloseDialog()
	{
		m_PanelMaterial.onLockReset();
	}
	
	/// <summary>
	/// 更新処理
	/// </summary>
	private bool FuncUpdate()
	{
		if( m_iNextSceneID != -1 )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// ポップアップ処理
	/// </summary>
	private bool FuncPopup()
	{
		switch ( m_iSubProgress ) 
		{
		case 0:
			{
				string text = string.Empty;
				CPopup.ePOPUP_TYPE type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
				
				if( m_ePopupMode == ePOPUP.eWARN_BASE )
				{
					text = "強化する衣装が選択されていません。";
					type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
					m_UsePopup = m_Popup;
				}
				else if( m_ePopupMode == ePOPUP.eWARN_MATERIAL )
				{
					text = "強化素材が選択されていません。";
					type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
					m_UsePopup = m_Popup;
				}
				else if( m_ePopupMode == ePOPUP.eWARN_COIN )
				{
					text = "強化に必要なコインが不足しています。\n";
					text = text + "必要なコイン：" + m_PanelMaterial.GetUseCoin() + "\n";
					text = text + "　所持コイン：" + CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num.ToString();
					type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
					m_UsePopup = m_Popup;
				}
				int scroll_count;
				if(m_ePopupMode == ePOPUP.eWARN_RARITY)
				{
					scroll_count = 0;
					text = "強化素材に★★以上の素材が\n";
					text += "含まれています。\n";
					text += "合成してよろしいですか？\n";
					text += "※強化に使用された素材はなくなります。\n\n";
					text += "★★以上の素材リスト";
					foreach(CCostumeIcon icon in m_PanelMaterial.GetMaterialIcon())
					{
						CMstWear.CMstWearData wearData = null;
						if(icon.m_Wear != null)
						{
							wearData = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(icon.m_Wear.mst_wear_id);
						} else if( icon.m_Material != null )
						{
							wearData = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(icon.m_Material.mst_wear_id);
						}
						if(wearData != null && wearData.mst_wear_rarity_id > 2)
						{
							text = text + "\n・" +  wearData.name;
							scroll_count ++;
						}
					}
					type = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
					if(scroll_count <= 5)
					{
						m_UsePopup = m_Popup;
					} else
					{
						m_UsePopup = m_PopupScroll;
					}
				}

				m_UsePopup.Create( text , type );
				m_UsePopup.PlayViewAnimation( true );
				m_iSubProgress ++;
			}
			break;
		case 1:
			{	// ポップアップアニメーション待ち
				if( !m_UsePopup.IsPlayingAnimation() ){ break; }
				
				m_UsePopup.ColliderFit();
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				
				m_iSubProgress ++;
			}
			break;
		case 2:
			{	// ポップアップボタン押下待ち
				if( m_UsePopup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ break; }
				CMonoSingleton<CControlMask>.Instance.SetActive( true );
				m_UsePopup.PlayViewAnimation( false );
				
				m_iSubProgress ++;
			}
			break;
		case 3:
			{	// ポップアップアニメーション終わるまで待ち
				if( m_UsePopup.IsPlayingAnimation() )
				{
					// OKを押した場合
					if( m_UsePopup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
					{
						switch( m_ePopupMode )
						{
						case ePOPUP.eWARN_BASE:
						case ePOPUP.eWARN_MATERIAL:
						case ePOPUP.eWARN_COIN:
							CMonoSingleton<CControlMask>.Instance.SetActive( false );
							m_eProgress = ePROG.eUPDATE;
							break;
						case ePOPUP.eWARN_RARITY:
							CMonoSingleton<CControlMask>.Instance.SetActive( true );
							m_eProgress = ePROG.eEVENT;
							break;
						}
					}
					else 
					// NOを押した場合
					{
						// OKじゃ無い場合はそのままアップデートへ
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						m_eProgress = ePROG.eUPDATE;
					}
					return true;
				}
			}
			break;
		}
		return false;
	}

	private bool FuncEvent()
	{
		if( m_bEventIconRefresh && m_Event.GetWhiteOut() )
		{
			m_bEventIconRefresh = false;
			m_PanelWear.SetNow( CCostumeNewWearSelectWindow.eMODE.eSTRENGTHENING ,
				UpdateDragStartFunc ,
				UpdateDragEndFunc );
			m_PanelMaterial.SynthUpdate();
			UpdateIcon();
			return false;
		}

		switch( (eSYNTH_PROG)m_iSubProgress )
		{
		case eSYNTH_PROG.eNETWORK_SYNTH:
			{
				m_bEventIconRefresh = true;
				m_Network.SetSynthWearArg( m_PanelMaterial.GetBaseUsrWearID() , m_PanelMaterial.GetMateriarlUsrWearID() );
				m_Network.Request( (int)CCostumeStrengtheningNetwork.eREQUEST_TYPE.eREQUEST_SYNTH );
				m_iSubProgress++;
			}
			break;
		case eSYNTH_PROG.eWINDOW_OFF:
			if( m_Network.GetStatusCodes().Count > 0 )
			{
				m_bEventIconRefresh = false;
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_eProgress = ePROG.eUPDATE;
				return true;
			}
			m_ResultWindow.PlayAnimation( false );
			m_iSubProgress++;
			break;
		case eSYNTH_PROG.eANIM_PLAY:
			{
				if( !m_ResultWindow.IsPlayingAnimation() ) break;
				
				CCostumeParam.stSynthWearResult data = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetSynthWearResult();
					
				m_Event.TexSetup( m_PanelMaterial.GetBaseIcon() , data.synth_flg );
				m_Event.PlayAnimation( true , m_PanelMaterial.GetMaterialCount() );
				CMonoSingleton<CControlMask>.Instance.SetActive( false );
				m_ClickObj.SetActive( true );
				m_iSubProgress++;
			}
			break;
		case eSYNTH_PROG.eANIM_WAIT:
			// クリック
			break;
		case eSYNTH_PROG.eANIM_END:
			if( !m_Event.IsPlayingEndAnimation() ) break;
			m_iSubProgress++;
			break;
		case eSYNTH_PROG.eWINDOW_ON:
			m_ResultWindow.SetWindowMode( CCostumeNewStrengtheningResult.eMODE.eRESULT );
			StartCoroutine( PlayResultWindow( true ) );
			m_eProgress = ePROG.eUPDATE;
			return true;
		}

		return false;
	}

	public void onClickObj()
	{
		if( m_Event.GetSkipPossible() )
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_ClickObj.SetActive( false );
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE , 8 , 1 );
			m_Event.PlayAnimation( false );
			m_iSubProgress ++;
		}
	}

	private bool IsPlayingAnimation()
	{
		// タイトルアニメーションが終わるまで
		if( CMonoSingleton<CCommonStatus>.Instance.IsPlayingAnimation() == false ){ return false; }
		// 戻るボタン開始アニメーションが終わるまで
		if( CMonoSingleton<CBackButtonView>.Instance.IsPlayingAnimation() == false ){ return false; }
		return true;
	}

	private void UpdateDragStartFunc( CCostumeIcon a_Icon )
	{
		m_DragIconBase = a_Icon;
		m_DragIconBase.SetMaskVisible( true );
		if( m_DragIconBase.m_Wear != null )
		{
			m_PanelMaterial.SetDisableIconWear( m_DragIconBase.m_Wear , true );
		} else if( m_DragIconBase.m_Material != null )
		{
			m_PanelMaterial.SetDisableIconMaterial( m_DragIconBase.m_Material , true );
		}
	}

	private void UpdateDragEndFunc( CCostumeIcon a_Icon )
	{
		if( m_DragIconBase != null )
		{
			if( m_DragIconBase.m_Wear != null )
			{
				m_PanelMaterial.SetDisableIconWear( null , false );
			} else if( m_DragIconBase.m_Material != null )
			{
				m_PanelMaterial.SetDisableIconMaterial( null , false );
			}
			m_DragIconBase.SetMaskVisible( false );
			m_DragIconBase = null;
		}
	}

	private void ModeChangeFunc( CCostumeNewThumbList.eMODE a_eMode )
	{
		if( a_eMode == CCostumeNewThumbList.eMODE.eNORMAL )
		{
			m_SortButton.isEnabled = true;
		} else
		{
			m_SortButton.isEnabled = false;
		}
	}

	public void onResultButton()
	{
		if( m_bButtonClick ){return;}

		if( !m_PanelMaterial.IsBaseIcon() )
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_ePopupMode = ePOPUP.eWARN_BASE;
			m_eProgress = ePROG.ePOPUP;
			return;
		}

		if( !m_PanelMaterial.IsMaterialIcon() )
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_ePopupMode = ePOPUP.eWARN_MATERIAL;
			m_eProgress = ePROG.ePOPUP;
			return;
		}

		int use_coin = m_PanelMaterial.GetUseCoin();
		int getcoin = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().coin_num;

		if( getcoin < use_coin )
		{
			CMonoSingleton<CControlMask>.Instance.SetActive( true );
			m_ePopupMode = ePOPUP.eWARN_COIN;
			m_eProgress = ePROG.ePOPUP;
			return;
		}

		m_ResultWindow.Setup( m_PanelMaterial.GetBaseIcon() , 
			m_PanelMaterial.GetMaterialIcon() ,
			onResultDecide );

		m_ResultWindow.SetWindowMode( CCostumeNewStrengtheningResult.eMODE.eNORMAL );
		StartCoroutine( PlayResultWindow( true ) );
	}

	private IEnumerator PlayResultWindow( bool a_bPlay )
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_bButtonClick = true;
		CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;

		m_ResultWindow.PlayAnimation( a_bPlay );

		while( !m_ResultWindow.IsPlayingAnimation() )
		{
			yield return null;
		}

		CMonoSingleton<CControlMask>.Instance.SetActive( false );
		m_bButtonClick = false;
	}

	private void onResultDecide()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		bool is_show_popup = false;

		foreach(CCostumeIcon icon in m_PanelMaterial.GetMaterialIcon())
		{
			CMstWear.CMstWearData wearData = null;
			if(icon.m_Wear != null)
			{
				wearData = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(icon.m_Wear.mst_wear_id);
			} else if( icon.m_Material != null )
			{
				wearData = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(icon.m_Material.mst_wear_id);
			}
			if(wearData != null && wearData.mst_wear_rarity_id > 2)
			{
				is_show_popup = true;
				break;
			}
		}
		if(is_show_popup)
		{
			m_ePopupMode = ePOPUP.eWARN_RARITY;
			m_eProgress = ePROG.ePOPUP;
		} else
		{
			m_eProgress = ePROG.eEVENT;
		}
		
	}

	public void TouchBackButton()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iNextSceneID = 7;
	}

	public void ChangeScene( CCommonMenu a_menu )
	{
		Debug.Log( "Change Scene:" + a_menu.m_SceneID );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iNextSceneID = a_menu.m_SceneID;
	}

	public void ChangeStatusScene( CCommonStatus a_status )
	{
		Debug.Log( "Change Scene:" + a_status.m_SceneID );
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_iNextSceneID = a_status.m_SceneID;
	}
}
