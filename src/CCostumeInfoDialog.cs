/*
 * Shows one costume's details in a dialog. SetNow copies icon data from m_BaseIcon into the
 * dialog's own icon, then fills the name, grade, level, experience bar, skills, genre, lock
 * cursors and part label from the wear and the master tables. Toggling the lock is a per-frame
 * state machine: OnLockClick flips m_bLock and sets m_bLockMode, then Update drives LockMode,
 * which sends the state through the CCostumeInfoDialogNetwork component on the same object, waits
 * for the request to finish and closes the dialog. Closing sets m_bEndAnim; Update then clears
 * m_bVisible and releases the icon. The skill page and the info page share one area and are
 * switched by OnPageClick.
 */
using UnityEngine;
using System;

public class CCostumeInfoDialog : CWindowBase
{
	//--------------------------------------------------------------------
	// field
	//--------------------------------------------------------------------
	//デリゲート
	public delegate void onCloseDialog();

	//コンポーネント
	[SerializeField]
	private GameObject m_LockCursor;
	[SerializeField]
	private GameObject m_UnLockCursor;

	[SerializeField]
	private CCostumeIcon m_Icon;
	[HideInInspector]public CCostumeIcon m_BaseIcon;

	[SerializeField]
	private UILabel m_NameLabel;
	[SerializeField]
	private UILabel m_GradeLabel;
	[SerializeField]
	private UILabel m_LvLabel;

	[SerializeField]
	private UISprite m_RaritySprite;
	[SerializeField]
	private UIProgressBar m_ExpProgress;
	
	[SerializeField]
	private UILabel m_InfoTitle;
	[SerializeField]
	private UILabel m_InfoLabel;
	[SerializeField]
	private GameObject[] m_SkillInfo;

	[SerializeField]
	private UISprite m_GenreIcon;
	[SerializeField]
	private UILabel m_ParamTension;
	[SerializeField]
	private UILabel m_ParamPerformance;
	[SerializeField]
	private UILabel m_ParamCharm;
	[SerializeField]
	private UILabel m_PageNo;

	[SerializeField]
	private UISprite m_BackImage;
	[SerializeField]
	private UILabel m_PartName;

	[HideInInspector]public bool m_bVisible;
	/// <summary>
	/// Lock state currently shown; it is sent to the server as 1 for locked and 0 for unlocked.
	/// </summary>
	public bool m_bLock;
	private bool m_bLockMode;

	private bool m_bEndAnim;

	/// <summary>
	/// Step of LockMode: 0 sends the request, 1 waits for it, 2 finishes and closes.
	/// </summary>
	private int m_iProg;
	/// <summary>
	/// True shows the skill page. OnCancelClick resets it, so the next SetNow opens on page 1.
	/// </summary>
	private bool m_bSkillPage = true;

	private CMstWear.CMstWearData m_MstWear = null;

	//--------------------------------------------------------------------
	// デリゲート
	//--------------------------------------------------------------------
	public onCloseDialog closeDialogFunc;
	
	//--------------------------------------------------------------------
	// const
	//--------------------------------------------------------------------
	private string[] m_PartNameList = new string[]
	{
		string.Empty,
		"★　素材　★", 
		"★ セット ★",
		"★トップス★",
		"★ボトムス★",
		"★ 頭全体 ★",
		"★　 頭 　★",
		"★　 顔　 ★",
		"★　 耳　 ★",
		"★　 腕　 ★",
		"★ 胸・背 ★",
		"★　 腰　 ★",
	};

	//--------------------------------------------------------------------
	// Monobehaviour
	//--------------------------------------------------------------------
	void Update()
	{
		// LockMode runs first. When its last step closes the dialog and sets m_bEndAnim, the check
		// below already sees that flag in the same frame.
		LockMode();

		if( m_bEndAnim && IsPlayingAnimation() )
		{
			m_bVisible = false;
			m_bEndAnim = false;

			m_Icon.ReleaseIcon();
		}
	}

	void LockMode()
	{
		if( !m_bLockMode ){ return; }

		switch( m_iProg )
		{
		case 0:
			// The argument has to be set before Request(0) is called.
			GetComponent<CCostumeInfoDialogNetwork>().SetLockStateArg( m_Icon.m_Wear.usr_wear_id, Convert.ToInt32( m_bLock ) );
			GetComponent<CCostumeInfoDialogNetwork>().Request( 0 );
			++m_iProg;
			break;
		case 1:
			// isRequest stays true until every request has ended and no error retry is pending, so
			// this step also waits through retries.
			if( !GetComponent<CCostumeInfoDialogNetwork>().isRequest() )
			{
				++m_iProg;

			}
			break;
		case 2:
			m_bLockMode = false;
			m_iProg = 0;
			// Closes the dialog once the lock change has been sent.
			OnCancelClick();
			break;
		}
	}

	//--------------------------------------------------------------------
	// public
	//--------------------------------------------------------------------
	public void SetNow()
	{
		m_Icon.ReleaseIcon();
		// Copies the shown data from m_BaseIcon, so m_BaseIcon must be assigned before SetNow is
		// called.
		m_Icon.m_Wear = m_BaseIcon.m_Wear;
		m_Icon.m_Material = m_BaseIcon.m_Material;
		m_Icon.m_iIconResourceID = m_BaseIcon.m_iIconResourceID;
		m_Icon.m_IconSpriteName = m_BaseIcon.m_IconSpriteName;

		m_Icon.m_ViewType = CCostumeIcon.eVIEW_TYPE.eNONE;
		m_Icon.SetNow( true );
	

		if( m_Icon.m_Wear == null )
		{
			// When the base icon holds a material rather than a wear, the wear parameters are
			// built from the material's first usr_wear_id.
			m_Icon.m_Wear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialParameterAsWearFromUWID( m_Icon.m_Material.usr_wear_id[0] );
		}

		m_ParamCharm.text = m_Icon.m_Wear.charm.ToString();

		CAsWear Wear = m_Icon.m_Wear;
		m_MstWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear( Wear.mst_wear_id );
		m_NameLabel.text = m_MstWear.name;

		string strGrade = string.Empty;
		// The grade text appears only when base_up is above zero. The colour is orange whenever
		// base_up equals max_base_up, even when both are zero and the label stays empty.
		if( Wear.wear_status.base_up > 0 )
		{
			strGrade = "＋" + Wear.wear_status.base_up.ToString();
		}
		if( Wear.wear_status.base_up == Wear.max_base_up )
		{
			m_GradeLabel.effectColor = new UnityEngine.Color32( 180, 90, 0, 255 );
		}
		else
		{
			m_GradeLabel.effectColor = new UnityEngine.Color32( 82, 143, 255, 255 );
		}
		m_GradeLabel.text = strGrade;

		// Max level is the initial max level plus base_up times the per-grade step. For example,
		// 40 + 2 × 5 = 50.
		int LvMax = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMaxLvInitValue( Wear.mst_wear_id ) + 
					Wear.wear_status.base_up * CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.WEAR_GRADEUP_LEVEL_UP_NUM.int_value;

		m_LvLabel.text = "Lv " + Wear.wear_status.level.ToString() + " (Max Lv " + LvMax.ToString() + ")";

		// Rarity is padded to two digits, so rarity 3 gives the suffix "03".
		m_RaritySprite.spriteName = "tex_31mana_raretex_" + string.Format( "{0:D2}", Wear.mst_wear_rarity_id );
		m_RaritySprite.MakePixelPerfect();


		int iNext   = 0;
		int iProg   = 0;
		// At level 1 the bar compares total experience with the level-2 threshold. At max level
		// the bar is full (1/1). Otherwise it shows progress within the current level. For
		// example, with thresholds of 100 for this level and 160 for the next and experience of
		// 130, the value is 30 / 60 = 0.5.
		if( Wear.wear_status.level == 1 )
		{
			iProg = Wear.experience;
			iNext = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData( ( int )m_MstWear.experience_type, Wear.wear_status.level + 1 ).experience;
		}
		else if( Wear.wear_status.level == LvMax )
		{
			iProg = 1;
			iNext = 1;
		}
		else
		{
			int iPrev = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData( ( int )m_MstWear.experience_type, Wear.wear_status.level ).experience;
			iProg = Wear.experience - iPrev;
			iNext = CMonoSingleton<CTableManager>.Instance.m_MstWearExperience.GetWearExperienceData( ( int )m_MstWear.experience_type, Wear.wear_status.level + 1 ).experience - iPrev;
		}
		m_ExpProgress.value = ( float )iProg / ( float )iNext;


		// Turns literal backslash-n sequences from the table text into real line breaks.
		m_InfoLabel.text = m_MstWear.description.Replace( "\\n", "\n" );

		for( int i = 0; i < m_SkillInfo.Length; i++ )
		{
			string SkillDetail = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetSkillDetail( Wear.usr_wear_id, i );
			string SkillText = string.Empty;
			// The "0.00%" format multiplies by 100, so a raw rate of 25 becomes 0.25 and is shown
			// as "25.00%".
			string SkillRate = ( CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetSkillRate( Wear.usr_wear_id, i ) / (100.0f) ).ToString( "0.00%" );
			
			if( string.IsNullOrEmpty( SkillDetail ) )
			{
				m_SkillInfo[i].FindDeep( "Name" ).GetComponent<UILabel>().text = CDefine.kSKILL_NONE;
				SkillDetail = CDefine.kSKILL_NONE;
			}
			// A missing skill is given the none name so it skips this check, and the "Name" label
			// is then set again below from SkillDetail; only slots 0 to 2 get a level line.
			if( SkillDetail != CDefine.kSKILL_NONE )
			{
				switch( i )
				{
				case 0:
					SkillText = SkillDetail;
					SkillDetail = "Lv " + Wear.skill_level_1 + " 　発動率 " + SkillRate;
					break;
				case 1:
					SkillText = SkillDetail;
					SkillDetail = "Lv " + Wear.skill_level_2 + " 　発動率 " + SkillRate;
					break;
				case 2:
					SkillText = SkillDetail;
					SkillDetail = "Lv " + Wear.skill_level_3 + " 　発動率 " + SkillRate;
					break;
				}
			}
			m_SkillInfo[i].FindDeep( "Name" ).GetComponent<UILabel>().text = SkillDetail;
			m_SkillInfo[i].FindDeep( "Text" ).GetComponent<UILabel>().text = SkillText;
		}

		m_GenreIcon.spriteName = "tex_07common_attS0" + m_MstWear.mst_genre_id;

		// Materials have no lock control, so both cursors are hidden.
		if( m_Icon.m_Material != null )
		{
			m_LockCursor.SetActive( false );
			m_UnLockCursor.SetActive( false );
		}
		else
		{
			// Resetting the step and mode here stops any lock step left over from an earlier
			// showing.
			m_iProg = 0;
			m_bLockMode = false;
			m_bLock = ( Wear.lock_state == 1 ) ? true : false;
			SetLock( m_bLock );
		}

		// The part id indexes m_PartNameList directly, so it must be in 0 to 11; index 0 is empty
		// text.
		m_PartName.text = m_PartNameList[ Wear.mst_wear_part_id ];
		// Part 1 gets green text and no back image. Parts 2 to 4 get pink text, each with its own
		// image and height. Every other part gets orange text and a shared image.
		if( Wear.mst_wear_part_id == 1 )
		{
			m_PartName.effectColor = new Color32( 60, 170, 80, 255 );
			m_BackImage.spriteName = null;
		}
		else if( Wear.mst_wear_part_id == 2 ||
				 Wear.mst_wear_part_id == 3 ||
				 Wear.mst_wear_part_id == 4 )
		{
			m_PartName.effectColor = new Color32( 255, 116, 182, 255 ); 
			if( Wear.mst_wear_part_id == 2 )
			{
				m_BackImage.spriteName = "tex_31mana_cos_003";
				m_BackImage.MakePixelPerfect();
				m_BackImage.transform.localPosition = new Vector3( 247f, -500f, 0f );
			}
			else if( Wear.mst_wear_part_id == 3 )
			{
				m_BackImage.spriteName = "tex_31mana_cos_001";
				m_BackImage.MakePixelPerfect();
				m_BackImage.transform.localPosition = new Vector3( 247f, -423f, 0f );
			}
			else if( Wear.mst_wear_part_id == 4 )
			{
				m_BackImage.spriteName = "tex_31mana_cos_002";
				m_BackImage.MakePixelPerfect();
				m_BackImage.transform.localPosition = new Vector3( 247f, -317f, 0f );
			}
		}
		else
		{
			m_PartName.effectColor = new Color32( 255, 140, 0, 255 );
			m_BackImage.spriteName = "tex_31mana_cos_004";
			m_BackImage.MakePixelPerfect();
			m_BackImage.transform.localPosition = new Vector3( 247f, -327f, 0f );
		}

		UpdatePage();
	}

	//×ボタンイベント
	public void OnCancelClick()
	{
		//アニメーションを再生
		m_bEndAnim = true;
		m_bSkillPage = true;
		PlayAnimation( false );
		//デリゲートが設定されているなら実行する
		if( closeDialogFunc != null )
		{
			// The callback runs at once and does not wait for the close animation to finish.
			closeDialogFunc();
		}
	}

	public void OnLockClick()
	{
		// The cursor switches immediately; the server request starts on the next Update through
		// LockMode.
		m_bLock = !m_bLock;
		SetLock( m_bLock );
		m_bLockMode = true;
	}

	public void OnPageClick()
	{
		m_bSkillPage = !m_bSkillPage;
		UpdatePage();
	}

	private void UpdatePage()
	{
		// The skill page shows the skill slots and hides the description; the info page does the
		// reverse.
		if( m_bSkillPage )
		{
			m_PageNo.text = "1p / 2p";
			m_InfoTitle.enabled = false;
			m_InfoLabel.enabled = false;
			for( int i= 0; i < m_SkillInfo.Length; i++ )
			{
				m_SkillInfo[i].SetActive( true );
			}
		}
		else
		{
			m_PageNo.text = "2p / 2p";
			m_InfoTitle.enabled = true;
			m_InfoLabel.enabled = true;
			for( int i= 0; i < m_SkillInfo.Length; i++ )
			{
				m_SkillInfo[i].SetActive( false );
			}
		}
	}

	private void SetLock( bool a_bLock )
	{
		if( a_bLock )
		{
			m_LockCursor.SetActive( true );
			m_UnLockCursor.SetActive( false );
		}
		else
		{
			m_LockCursor.SetActive( false );
			m_UnLockCursor.SetActive( true );
		}
	}
}
