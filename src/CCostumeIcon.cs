/*
 * Shows one costume, catalog entry or material as a tappable icon, and handles long-press, flick
 * and drop on it. SetNow (or UpdateParam) fills the labels from whichever of m_Wear, m_MstWear and
 * m_Material is set, then ViewChange shows the widget group for m_ViewType. The icon image is not
 * loaded at once: SetNow raises m_bLoadRequest, and the next Update starts the EnumLoad coroutine,
 * which waits on CResourceManager and then applies the texture and the rarity frame. Each load
 * index is logged, and ReleaseIcon or Release unloads them. Every frame, Update also advances the
 * long-press timer that opens m_Dialog and refreshes the data after that dialog closes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CCostumeIcon : MonoBehaviour
{
	// 表示タイプ
	public enum eVIEW_TYPE
	{
		/// <summary>
		/// eSTART and eCOSTUME share the value 0, so the eSTART case in ViewChange's switch also
		/// serves owned costumes.
		/// </summary>
		eSTART = 0,
		eCOSTUME = 0,	// 所持衣装
		eMATERIAL = 1, // 素材リスト
		eCATALOG_NO = 2,// カタログNo
		eSELL = 3,		// 売却
		eNONE = 4,		// none
		eMAX,
	}

	[HideInInspector]
	public const int	EQUIP_NONE_NUM	 = 283;	//!< 装備-無し: マスタID
	[HideInInspector]
	public const string EQUIP_NONE_NAME = "";	//!< 装備-無し: 名前
	[HideInInspector]
	public const int	EQUIP_NONE_TOP_NUM = 303;		//!< 装備-無し: マスタID
	[HideInInspector]
	public const string EQUIP_NONE_TOP_NAME = "";		//!< 装備-無し: 名前

	// レアリティアイコン外のベース名
	[SerializeField]
	private string	m_IconTexBaseName = "tex_31mana_01cosbtnrare_0";

	[SerializeField]
	private UISprite m_RaritySpr;	//!< レアリティ
	[SerializeField]
	private UITexture m_IconTex;		//!< アイコンイメージ
	[SerializeField]
	private UISprite m_EquipIcon;	//!< 装備
	[SerializeField]
	private UISprite m_SelectIcon;	//!< 選択
	[SerializeField]
	private UISprite m_Color;	//!< カラー
	[SerializeField]
	private UILabel m_LvStr;			//!< Lv
	[SerializeField]
	private UILabel m_LvNum;			//!< Lvの数値
	[SerializeField]
	private UILabel m_GradeUpPlus;	//!< グレードアッププラス記号
	[SerializeField]
	private UILabel m_GradeUp;		//!< グレードアップ値
	[SerializeField]
	private UISprite m_GenreIcon;	//!< ジャンル
	[SerializeField]
	private UILabel m_HaveStr;		//!< 所持数
	[SerializeField]
	private UILabel m_HaveNum;		//!< 所持数の数値
	[SerializeField]
	private UISprite m_CoinIcon;	//!< コイン
	[SerializeField]
	private UILabel m_CoinNum;	//!< コインの数値
	[SerializeField]
	private UISprite m_StarIcon;	//!< アイコン
	[SerializeField]
	private UILabel m_StarPlus;	//!< 強化回数プラス
	[SerializeField]
	private UILabel m_StarNum;	//!< 強化回数
	[SerializeField]
	private UILabel m_CatalogStr;	//!< カタログNo
	[SerializeField]
	private UILabel m_CatalogNo;	//!< カタログNoの数値
	[SerializeField]
	private CCostumeInfoDialog m_Dialog;	//!< ダイアログ
	[SerializeField]
	private GameObject m_MaskObj;					//!< 衣装変更のマスク
	[SerializeField]
	private CDragDropItemCosCustom m_DragItem;	//!< クローン元の指定に使用

	private bool m_bRarityOff = false;	//!< レアリティを外す

	[HideInInspector]
	public CAsWear m_Wear;			//!< 衣装情報
	[HideInInspector]
	public CAsMstWear m_MstWear;		//!< 衣装マスタ情報
	[HideInInspector]
	public CAsMaterialWithWearColor m_Material;	//!< 素材
	[HideInInspector]
	public eVIEW_TYPE m_ViewType;		//!< 表示タイプ
	[HideInInspector]
	public int m_Index;			//!< 配列番号
	[HideInInspector]
	public int m_iIconResourceID;	//!< アイコンのリソースID
	[HideInInspector]
	public bool m_bEquip;			//!< 装備しているか
	[HideInInspector]
	public int m_iGenreID;		//!< ジャンルID
	[HideInInspector]
	public int m_iHaveNum;		//!< 所持数

	[HideInInspector]
	public string	m_IconSpriteName = string.Empty;	//!< アイコン画像のスプライト名
	[HideInInspector]
	public string	m_sWearName = string.Empty;		//!< 衣装名
	[HideInInspector]
	public string	m_sSkillName = string.Empty;		//!< スキル名
	[HideInInspector]
	public string	m_sCatalogNoName = string.Empty;	//!< カタログNo名

	/// <summary>
	/// Set by whichever data setter runs last in SetNow and read by EnumLoad to pick the rarity
	/// frame; 0 selects the plain background sprite.
	/// </summary>
	private int m_iMstWearRarityId;
	/// <summary>
	/// Turned on only by SetSelectWear; while true, SetWearData masks the icon and disables
	/// dragging for worn costumes.
	/// </summary>
	private bool m_bEquipBlock = false;						//!< 装備中衣装の変更付いて制御するか

	private bool m_bPress;									//!< 押してるか
	private bool m_bPressRelease;							//!< 押下を離したか
	private float m_fPressTime;								//!< 押している時間

	private bool m_bDialogActive = false;					//!< ダイアログ開いたかどうか

	/// <summary>
	/// The pending icon-load coroutine, kept so OnEnable can resume it and Update can stop it
	/// before starting a new one; EnumLoad clears it when it finishes.
	/// </summary>
	private IEnumerator m_Routine = null;
	private bool m_bLoadRequest = false;					//!< ロードリクエスト
	/// <summary>
	/// Every index returned by CResourceManager.Load, kept until ReleaseIcon unloads them all.
	/// </summary>
	private List<int> m_iLoadIndexLog = new List<int>();	//!< ロードインデックス
	/// <summary>
	/// The texture's size at the first load, kept so later atlas sprites are scaled against the
	/// original size rather than an already scaled one.
	/// </summary>
	private int m_iIconBaseW = 0;							//!< アイコンの元の幅
	private int m_iIconBaseH = 0;							//!< アイコンの元の高さ

	//---------------------
	// アイコン提供処理
	//---------------------
	public delegate void onIconDrop(CCostumeIcon a_Icon, GameObject a_Obj);
	public onIconDrop iconDropFunc;

	//---------------------
	// アイコンフリック時処理
	//---------------------
	public delegate void onIconFlick(CCostumeIcon a_Icon, Vector2 a_vecDist, float a_fTime);
	public onIconFlick iconFlickFunc;

	private bool m_bFlickStart;
	private float m_fFlickTime;
	private Vector2 m_vecFlickPrev = new Vector2();
	private Vector2 m_vecFlickNext = new Vector2();

	//--------
	// 開始
	//--------
	private void OnEnable()
	{
		// Unity stops coroutines when the object is disabled, so a load that was cut off is
		// resumed from the same enumerator when the icon is enabled again.
		if(m_Routine != null)
		{
			StartCoroutine(m_Routine);
		}
	}

	//--------
	// 更新
	//--------
	private void Update()
	{
		// Handled here rather than in SetNow so that several requests in one frame start only one
		// load; a running load is stopped and replaced. The first argument to EnumLoad differs for
		// a standalone texture and for an atlas sprite.
		if(m_bLoadRequest)
		{
			if(m_Routine != null)
			{
				StopCoroutine(m_Routine);
			}
			if(string.IsNullOrEmpty(m_IconSpriteName))
			{
				m_Routine = EnumLoad(21, m_iIconResourceID);
			}
			else
			{
				m_Routine = EnumLoad(2, m_iIconResourceID);
			}
			StartCoroutine(m_Routine);
			m_bLoadRequest = false;
		}

		// フリック判定用の時間加算
		if(m_bFlickStart)
		{
			m_fFlickTime += Time.deltaTime;
		}

		// Judge runs before display, so a dialog opened this frame is not checked for closing
		// until the next frame.
		DialogModeJudge();
		DialogMode();
	}

	//------------------
	// 長押し状態判定処理
	//------------------
	private void DialogModeJudge()
	{
		// 長押し解除
		if(m_bDialogActive)
		{
			m_bPress = false;
			m_fPressTime = 0f;
			m_bPressRelease = false;
			return;
		}

		// 押してない
		if(m_bPress == false)
		{
			return;
		}

		// リリースしている
		if(m_bPressRelease || (m_Wear == null && m_Material == null))
		{
			m_bPress = false;
			m_fPressTime = 0f;
			m_bPressRelease = false;
			return;
		}

		// 加算
		m_fPressTime += Time.deltaTime;

		// 指定時間に満たない
		if(m_fPressTime < 1.0f)
		{
			return;
		}

		if(m_Dialog != null)
		{
			// サウンド
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 12);

			// The dialog reads its content from this icon, so m_BaseIcon must be assigned before
			// SetNow.
			m_Dialog.m_BaseIcon = this;
			m_Dialog.SetNow();
			m_Dialog.m_bVisible = true;
			m_Dialog.PlayAnimation(true);

			m_bDialogActive = true;
		}
	}

	//------------------
	// 長押し表示処理
	//------------------
	private void DialogMode()
	{
		if(m_bDialogActive == false)
		{
			return;
		}

		// Once the dialog has been hidden and its animation is still playing, the data is
		// reapplied so changes made from the dialog show on the icon, and the hold state is reset.
		if(m_Dialog.m_bVisible == false && 	m_Dialog.IsPlayingAnimation())
		{
			SetWearData();
			SetMstWearData();
			SetMaterialData();

			m_bPress = false;
			m_fPressTime = 0f;
			m_bPressRelease = false;

			m_bDialogActive = false;
		}
	}

	//------------
	// プレス判定
	//------------
	private void OnPress(bool isDown)
	{
		// Empty icons take neither long-press nor flick input.
		if(m_Wear == null && m_Material == null)
		{
			return;
		}

		if(isDown)
		{
			// ダイアログが設定されていれば
			if(m_Dialog != null)
			{
				m_bPress = true;
				m_bPressRelease = false;
			}

			// フリック判定用の計算を始める
			m_bFlickStart = true;
			m_fFlickTime = 0f;
			m_vecFlickNext = Input.mousePosition;
			m_vecFlickPrev = m_vecFlickNext;
		}
		else
		{
			m_bPressRelease = true;

			// ページめくり透過扱いのフリック
			if(m_bFlickStart && m_bDialogActive == false && iconFlickFunc != null)
			{
				// The flick distance is measured from the press-down position to the release
				// position, and the time is what Update added while held; for example, a press at
				// (400,300) released at (250,310) after 0.2 s reports (-150,10) and 0.2.
				Vector2 vecNow = Input.mousePosition;

				Vector2 vecDist = vecNow - m_vecFlickPrev;
				iconFlickFunc(this, vecDist, m_fFlickTime);
			}
			m_bFlickStart = false;
			m_fFlickTime = 0f;
		}
	}

	//------------
	// ドラッグ判定
	//------------
	private void OnDrag()
	{
		// Any drag marks the press as released, so dragging never turns into a long press.
		m_bPressRelease = true;
	}

	//------------
	// ドロップ判定
	//------------
	private void OnDrop(GameObject drag)
	{
		if(iconDropFunc != null)
		{
			iconDropFunc(this, drag);
		}
	}

	//---------
	// 設定処理
	//---------
	public void SetNow(bool a_bLoad = true)
	{
		// ジェネリック
		SetColorData();

		// ここだけ最初に初期化しておく、ロード用に使用
		m_iMstWearRarityId = 0;

		// 衣装
		SetWearData();

		// マスタ衣装
		SetMstWearData();

		// 素材
		SetMaterialData();

		// アイコン画像再設定
		if(a_bLoad)
		{
			// Earlier loads are unloaded before a new one is queued; with a_bLoad false the
			// current texture is kept.
			ReleaseIcon();
			m_bLoadRequest = true;
		}
		m_IconTex.enabled = true;
		m_RaritySpr.enabled = true;
		// SetRarityOff is a one-shot flag: it hides the rarity frame for this SetNow only and is
		// then cleared.
		if( m_bRarityOff )
		{
			m_RaritySpr.enabled = false;
			m_bRarityOff = false;
		}

		// タイプ別表示設定変更
		ViewChange();
	}

	//---------
	// レアリティの描画を行わない
	//---------
	public void SetRarityOff()
	{
		m_bRarityOff = true;
	}

	/// <summary>
	/// プレイヤーデータを更新
	/// </summary>
	public void UpdateParam()
	{
		if(m_Wear != null)
		{
			m_Wear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeParameter(m_Wear.usr_wear_id);
		}
		else if(m_Material != null)
		{
			m_Material = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMateriarlFromMstID(m_Material.mst_wear_id) as CAsMaterialWithWearColor;
		}

		SetNow(false);
	}

	// 衣装表示設定処理
	private void SetCostumeViewData(bool a_bVisible)
	{
		m_LvStr.enabled = a_bVisible;
		m_LvNum.enabled = a_bVisible;
		m_GenreIcon.enabled = a_bVisible;

		// グレードアップがゼロあるいは衣装マスタ情報の場合は表示しない
		if(m_Wear == null || m_Wear.wear_status.base_up == 0)
		{
			m_GradeUp.enabled = false;
			m_GradeUpPlus.enabled = false;
		}
		else
		{
			m_GradeUp.enabled = a_bVisible;
			m_GradeUpPlus.enabled = a_bVisible;
		}
	}

	// 素材表示設定処理
	private void SetMaterialViewData(bool a_bVisible)
	{
		// ジャンル
		m_GenreIcon.enabled = a_bVisible;
		if(m_Material != null)
		{
			CMstWear.CMstWearData mwd = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear(m_Material.mst_wear_id);
			// 経験値を 0 に設定するとジャンルを使わなくなる
			if(mwd.experience == 0)
			{
				m_GenreIcon.enabled = false;
			}
		}

		// 所持
		m_HaveStr.enabled = a_bVisible;
		m_HaveNum.enabled = a_bVisible;
	}

	// カタログ表示設定処理
	private void SetCatalogViewData(bool a_bVisible)
	{
		// カタログ
		m_CatalogStr.enabled = a_bVisible;
		m_CatalogNo.enabled = a_bVisible;
	}

	// 売却表示
	private void SetSellViewData(bool a_bVisible)
	{
		m_CoinIcon.enabled = a_bVisible;
		m_CoinNum.enabled = a_bVisible;

		// The star widgets are switched off whatever a_bVisible is.
		m_StarIcon.enabled = false;
		m_StarNum.enabled = false;
		m_StarPlus.enabled = false;
	}

	//--------------------
	// 選択状態変更処理
	//--------------------
	public bool SelectState
	{
		get{return m_SelectIcon.enabled;}
		set{m_SelectIcon.enabled = value;}
	}

	//------------------
	// 表示タイプ変更処理
	//------------------
	public void ViewChange()
	{
		// 初期化
		SetCostumeViewData(false);
		SetMaterialViewData(false);
		SetCatalogViewData(false);
		SetSellViewData( false );
		
		switch(m_ViewType)
		{
			case eVIEW_TYPE.eSTART:
				SetCostumeViewData(true);
				SetEquipIcon();
				SetColorData();
				break;

			case eVIEW_TYPE.eMATERIAL:
				SetMaterialViewData(true);
				SetColorData();
				m_EquipIcon.enabled = false;
				m_SelectIcon.enabled = false;
				break;

			case eVIEW_TYPE.eCATALOG_NO:
				SetCatalogViewData(true);
				m_Color.enabled = false;
				m_EquipIcon.enabled = false;
				m_SelectIcon.enabled = false;
				break;

			case eVIEW_TYPE.eSELL:
				SetSellViewData( true );
				break;

			case eVIEW_TYPE.eNONE:
				m_EquipIcon.enabled = false;
				m_SelectIcon.enabled = false;
				break;
		}
	}

	//--------------------
	// 所持数表示変更処理
	//--------------------
	/// <summary>
	/// 所持数とマークの表示・非表示設定
	/// </summary>
	/// <param name="a_bEnable">表示するか</param>
	public void SetHaveInfoEnable(bool a_bEnable)
	{
		m_HaveStr.enabled = a_bEnable;
		m_HaveNum.enabled = a_bEnable;
	}

	//----------------
	// データ設定処理
	//----------------
	// カラー
	private void SetColorData()
	{
		if(m_Material != null)
		{
			m_Color.enabled = true;
			m_Color.color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(m_Material.mst_wear_color_id);
		}
		else if(m_Wear != null)
		{
			m_Color.enabled = true;
			m_Color.color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(m_Wear.mst_wear_color_id);
		}
		else
		{
			m_Color.enabled = false;
		}
	}

	//----------------
	// 装備変更許可ダメ判定
	//----------------
	List<CAsWear> m_SelectWear = null;
	/// <summary>
	/// Also turns on m_bEquipBlock, which stays on for the life of the icon.
	/// </summary>
	public void SetSelectWear(List<CAsWear> a_Wear)
	{
		m_bEquipBlock = true;
		m_SelectWear = a_Wear;
	}

	//----------------
	// 装備変更許可ダメ判定
	//----------------
	List<CAsMaterial> m_SelectMaterial= null;
	/// <summary>
	/// Unlike SetSelectWear this does not set m_bEquipBlock; SetMaterialData masks whenever the
	/// list is non-null.
	/// </summary>
	public void SetSelectMaterial(List<CAsMaterial> a_Material)
	{
		m_SelectMaterial = a_Material;
	}

	// 装備
	private void SetEquipIcon()
	{
		// Priority is worn and locked, then worn, then locked; each uses its own sprite and
		// offset, and MakePixelPerfect resizes to the chosen sprite. Non-wear icons keep the icon
		// hidden.
		m_EquipIcon.enabled = false;
		if(m_Wear != null)
		{
			// 装備中
			if(m_bEquip)
			{
				m_EquipIcon.enabled = true;

				// 装備中かつロック
				if(m_Wear.lock_state == 1)
				{
					m_EquipIcon.spriteName = "tex_31mana_cos_lock_02";
					m_EquipIcon.transform.localPosition = new Vector3(48, 49, 0);
				}
				// 装備中
				else
				{
					m_EquipIcon.spriteName = "tex_31mana_costxt_01";
					m_EquipIcon.transform.localPosition = new Vector3(45, 43, 0);
				}
			}
			// ロック
			else if(m_Wear.lock_state == 1)
			{
				m_EquipIcon.enabled = true;

				m_EquipIcon.spriteName = "tex_31mana_cos_lock_01";
				m_EquipIcon.transform.localPosition = new Vector3(47, 50, 0);
			}
			m_EquipIcon.MakePixelPerfect();
		}
	}

	// 衣装
	private void SetWearData()
	{
		if(m_Wear == null) return;

		m_bEquip = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.isEquipCostume(m_Wear.usr_character_id, m_Wear.usr_wear_id);
		SetEquipIcon();

		if(m_bEquipBlock)
		{
			bool bEquip = false;

			// 比較する判断材料がある場合
			if(m_SelectWear != null)
			{
				for(int i = 0;i < m_SelectWear.Count; ++i)
				{
					if(m_SelectWear[i] != null && 
						m_Wear.usr_wear_id == m_SelectWear[i].usr_wear_id)
					{
						bEquip = true;
						break;
					}
				}
			}
			// 選択中の衣装	
			else 
			{
				CAsGetMyCharacter myCharacter = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
				bEquip = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.isEquipCostume(myCharacter.usr_character_id, m_Wear.usr_wear_id);
			}
			
			SetMaskVisible(bEquip);

			// A masked costume cannot be dragged.
			m_DragItem.enabled = !bEquip;
		}

		// レアリティID
		m_iMstWearRarityId = m_Wear.mst_wear_rarity_id;

		// Lv
		m_LvNum.text = m_Wear.wear_status.level.ToString();

		// 基本特性
		m_GradeUp.text = m_Wear.wear_status.base_up.ToString();

		Color tmpColor = m_GradeUp.effectColor;
		// The grade-up outline gets one color when base_up has reached max_base_up and another
		// otherwise.
		if(m_Wear.wear_status.base_up == m_Wear.max_base_up)
		{
			tmpColor.r = 180f / 255f;
			tmpColor.g = 90f / 255f;
			tmpColor.b = 0f / 255f;
		}
		else
		{
			tmpColor.r = 82f / 255f;
			tmpColor.g = 143f / 255f;
			tmpColor.b = 1f;
		}

		m_GradeUpPlus.effectColor = tmpColor;
		m_GradeUp.effectColor = tmpColor;

		// 売却下線設定
		m_CoinNum.text = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.NumToCommaNumConv(m_Wear.coin);
		m_StarNum.text = m_Wear.stone_crumb.ToString();

		// マスタ情報
		CMstWear.CMstWearData ma_wear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear(m_Wear.mst_wear_id);
		m_sWearName = ma_wear.read_name;
		m_sSkillName = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetSkillDetail(m_Wear.usr_wear_id, 0);

		// ジャンル
		m_iGenreID = ma_wear.mst_genre_id;
		// The genre sprite name is built by appending the genre ID to a fixed prefix.
		m_GenreIcon.spriteName = "tex_07common_attS0" + m_iGenreID;
	}

	// 素材カタログ
	private void SetMstWearData()
	{
		if(m_MstWear == null) return;

		m_EquipIcon.enabled = false;

		// レアリティID
		m_iMstWearRarityId = m_MstWear.mst_wear_rarity_id;

		CMstWear.CMstWearData ma_wear = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(m_MstWear.mst_wear_id);
		m_sCatalogNoName = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCatalogNoPrefix(ma_wear.mst_wear_part_id) + m_MstWear.catalog_no.ToString();
		m_CatalogNo.text = m_sCatalogNoName;
		m_sWearName = m_MstWear.read_name;
		m_sSkillName = m_MstWear.skill_name_1;

		// ジャンル
		m_iGenreID = m_MstWear.mst_genre_id;
		m_GenreIcon.spriteName = "tex_07common_attS0" + m_iGenreID;
	}
	
	// 素材
	void SetMaterialData()
	{
		// 素材ではない
		if(m_Material == null) return;

		// 素材なので付けてる扱いにしない
		m_bEquip = false;
		SetEquipIcon();
		
		// レアリティID
		CMstWear.CMstWearData ma_wear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear(m_Material.mst_wear_id);
		m_sWearName = ma_wear.read_name;
		m_sSkillName = string.Empty;
		m_iGenreID = ma_wear.mst_genre_id;

		m_iMstWearRarityId = ma_wear.mst_wear_rarity_id;

		int select_num = 0;
		
		// Counts the selected entries with the same master ID and color. When every owned copy is
		// selected the icon is masked and dragging is disabled.
		if(m_SelectMaterial != null)
		{
			bool bEquip = false;
			foreach(CAsMaterialWithWearColor selectMaterial in m_SelectMaterial)
			{
				if(selectMaterial != null && 
					m_Material.mst_wear_id == selectMaterial.mst_wear_id && 
					m_Material.mst_wear_color_id == selectMaterial.mst_wear_color_id)
				{
					++select_num;
				}
			}
            
            if( m_Material.num == select_num )
			{
				bEquip = true;	// 総数と一致した場合進化素材としてではなく、装備中としてマスクを掛ける
			}
			
			SetMaskVisible(bEquip);

			m_DragItem.enabled = !bEquip;
		}

		// Shows what is left: for example, num 3 with one matching selection shows 2, and with
		// three selections shows 0 and masks the icon.
		m_iHaveNum = m_Material.num - select_num;
		m_HaveNum.text = m_iHaveNum.ToString();

		m_GenreIcon.spriteName = "tex_07common_attS0" + m_iGenreID;
	}

	/// <summary>
	/// マスク表示
	/// </summary>
	/// <param name="a_bVisible">表示するか</param>
	public void SetMaskVisible( bool a_bVisible )
	{
		if( m_MaskObj != null )
		{
			m_MaskObj.GetComponent<UISprite>().enabled = a_bVisible;
		}
	}

	//------------------------
	// ダイアログ開いているか
	//------------------------
	public bool IsDialogActive()
	{
		return m_Dialog.m_bVisible;
	}

	// ロードリクエスト呼ぶ
	public void LoadRequest()
	{
		m_bLoadRequest = true;
	}

	//------------
	// アイコン読み込み
	//------------
	private IEnumerator EnumLoad(int a_Category, int a_ID)
	{
		int iLoadIndex = -1;

		// Captured only while both values are still 0, which is the first load.
		if(m_iIconBaseW == 0 && m_iIconBaseH == 0)
		{
			m_iIconBaseW = m_IconTex.width;
			m_iIconBaseH = m_IconTex.height;
		}

		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		iLoadIndex = res.Load(a_Category, a_ID);
		m_iLoadIndexLog.Add(iLoadIndex);
		// Polled once per frame until the resource manager reports the load finished.
		while(!res.IsLoadEnd(iLoadIndex))
		{
			yield return null;
		}

		// レアリティ設定
		if( m_iMstWearRarityId == 0 )
		{
			m_RaritySpr.spriteName = "tex_31mana_02cosbtnBG_01";
		}
		else
		{
			m_RaritySpr.spriteName = m_IconTexBaseName + m_iMstWearRarityId;
		}

		if(string.IsNullOrEmpty(m_IconSpriteName))
		{
			// A standalone texture is shown whole at a fixed 100x100.
			m_IconTex.mainTexture = CMonoSingleton<CResourceManager>.Instance.GetData(iLoadIndex) as Texture;
			m_IconTex.uvRect = new Rect(0f, 0f, 1f, 1f);
			m_IconTex.width = 100;
			m_IconTex.height = 100;
		}
		else
		{
			GameObject obj = CMonoSingleton<CResourceManager>.Instance.GetData(iLoadIndex) as GameObject;
			UIAtlas atlas = obj.GetComponent<UIAtlas>();
			UISpriteData spData = atlas.GetSprite(m_IconSpriteName);

			// サイズ差を調整する
			int orgW = spData.width + spData.paddingLeft + spData.paddingRight;
			int orgH = spData.height + spData.paddingTop + spData.paddingBottom;

			m_IconTex.mainTexture = atlas.texture;
			// UVs are normalized by the atlas size, with v flipped because sprite y counts from
			// the top; for example, with an atlas height of 512, y 10 and height 50 give v = (512
			// - 60) / 512.
			m_IconTex.uvRect = new Rect((float)spData.x / (float)atlas.texture.width, (float)(atlas.texture.height - (spData.y + spData.height)) / (float)atlas.texture.height,
				(float)spData.width / (float)atlas.texture.width, (float)spData.height / (float)atlas.texture.height);
			// The size is scaled by the trimmed-to-padded ratio; for example, a base width of 100
			// with a 80-wide sprite padded by 10 on each side gives 100 * 80 / 100 = 80.
			m_IconTex.width = (int)(m_iIconBaseW * ((float)spData.width / (float)orgW));
			m_IconTex.height = (int)(m_iIconBaseH * ((float)spData.height / (float)orgH));
		}

		// Cleared so that OnEnable does not restart a finished load.
		m_Routine = null;
	}

	//--------------
	// テクスチャ取得処理
	//--------------
	public Texture GetTexture()
	{
		if(m_IconTex == null)
		{
			return null;
		}

		return m_IconTex.mainTexture;
	}

	//------------------
	// アイコンレアアトラス取得
	//------------------
	public UIAtlas GetRareAtlas()
	{
		return m_RaritySpr.atlas;
	}

	//------------------
	// アイコンレアの名前取得
	//------------------
	public string GetRareSpriteName()
	{
		return m_RaritySpr.spriteName;
	}

	//--------
	// 解放処理
	//--------
	public void Release()
	{
		ReleaseIcon();

		// The icon is detached from its parent before it is destroyed at once.
		gameObject.transform.parent = null;
		DestroyImmediate(gameObject); // メモリ関連の問題
	}

	public void ReleaseIcon()
	{
		// All logged loads are unloaded and the log is cleared, so a second call does nothing.
		foreach(int iLoadIndex in m_iLoadIndexLog)
		{
			CMonoSingleton<CResourceManager>.Instance.Unload(iLoadIndex);
		}
		m_iLoadIndexLog.Clear();
	}
}
