/*
 * Builds a grid of costume icons from the costume and material parameter lists, filters and sorts
 * it, and tracks which icons are selected. Callers set options through the Set and Add methods,
 * then call Setup. Setup registers sort categories with the sort popup, destroys old icons and
 * instantiates new ones from m_IconBase. It then sorts them and parents the icons that pass the
 * exception, shelf and costume-type filters under the UIGrid. Confirming the sort popup re-sorts
 * and re-attaches the existing icons without recreating them. A refused selection opens an error
 * popup, whose open, OK and close steps Update drives frame by frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCostumeThumbList : MonoBehaviour
{
	/// <summary>
	/// Number of leading eSORT_CATEGORY values that the list and select-chara sort modes register
	/// as category names.
	/// </summary>
	public enum eSORT_CAT_MAX
	{
		eLIST_MAX = 4,
	}

	/// <summary>
	/// Chooses which category set SetupSortItem builds and where the shelf names come from.
	/// </summary>
	public enum eSORT_TYPE
	{
		eLIST,
		eCHANGE_ACC,
		eSELECT_CHARA,
	}

	[SerializeField]private GameObject m_IconRoot;					//!< アイコンの親.
	[SerializeField]private CCostumeIcon m_IconBase;					//!< アイコンのベース.
	[SerializeField]private List<UILabel> m_SortLabel;				//!< ソートラベル.
	public CPopupSort m_PopupSort = null;							//!< ポップアップソート.
	[SerializeField]private CPopup m_PopupWin;						//!< ポップアップ.

	[SerializeField]private UIScrollView m_ScrollView;				//!< スクロールビュー.
	[SerializeField]private GameObject m_NoList;						//!< アイコンが0の時に出すテキスト.

	private CCostumeIcon.eVIEW_TYPE m_IconViewType;					//!< アイコンの表示タイプ.
	private List<CCostumeIcon> m_CostumeIconList
		= new List<CCostumeIcon>();				//!< 衣装アイコンリスト.
	private CCostumeListSort m_CosListSort
		= new CCostumeListSort();				//!< 衣装ソートクラス.
	private List<string> m_ExceptionIDList
		= new List<string>();					//!< 除外リスト.

	private string m_SelectUsrCharaId = "0";			//!< キャラクター指定モード時のユーザーキャラID / 0:指定に合わせて、1:指定以外 => それ以外は、キャラID.

	/// <summary>
	/// Zero or below means no limit in ChangeSelectIcon; a positive value caps how many icons may
	/// be selected at the same time.
	/// </summary>
	private int m_iLimitSelectNum;					//!< 選択最大数.
	private eSORT_TYPE m_SortType;					//!< ソート方法.

	/// <summary>
	/// AttachIconToRoot sets this to the number of icons placed in the grid, and SelectIconRelease
	/// lowers it for each removed icon that still had a parent.
	/// </summary>
	private int m_iAttachCnt = 0;						//!< アタッチしているアイコンの数.

	private bool m_bLockAndSetErroFlag = false;		//!< ロックと、セットにいる場合にはエラーフラグ.
	/// <summary>
	/// Step of the error-popup sequence in PopupWindowUpdate: steps 0 and 2 advance once
	/// IsPlayingAnimation reports true, and step 1 advances on the OK button.
	/// </summary>
	private int m_iSubProgress;						//!< ポップアップのサブプログレス.
	private bool m_bPopupMode = false;				//!< ポップアップモードかどうか.

	/// <summary>
	/// Default selected index for each sort popup entry, matched to the entries by position in
	/// SetupPopupSort.
	/// </summary>
	private List<int> m_iDefaultIdxList
		= new List<int>();							//!< デフォルトインデックス.

	private bool m_bEquipNoneIconCreate = false;		//!< 0番目に0番目に何も装備しないアイコンにするかどうか true 生成する。

	/// <summary>
	/// 開始.
	/// </summary>
	void Start ()
	{
	}

	/// <summary>
	/// 更新.
	/// </summary>
	void Update ()
	{
		PopupWindowUpdate();
	}

	/// <summary>
	/// ポップアップのウインドウ更新.
	/// </summary>
	void PopupWindowUpdate()
	{
		// Popup mode is only switched on when ChangeSelectIcon refuses a selection and opens an
		// error popup.
		if ( !m_bPopupMode )
		{
			return;
		}

		switch ( m_iSubProgress )
		{
		case 0:
		{
			if ( m_PopupWin.IsPlayingAnimation() )
			{
				m_iSubProgress++;
			}
		}
			break;
		case 1:
		{
			if ( m_PopupWin.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				// Starts the closing animation; case 2 then leaves popup mode and resets the step
				// to 0 for the next popup.
				m_PopupWin.PlayViewAnimation( false );
				m_iSubProgress++;
			}
		}
			break;
		case 2:
		{
			if ( m_PopupWin.IsPlayingAnimation() )
			{
				m_iSubProgress = 0;
				m_bPopupMode = false;
			}
		}
			break;
		}
	}

	/// <summary>
	/// デフォルトインデックスをクリア.
	/// </summary>
	public void ClearDefaultIdx()
	{
		m_iDefaultIdxList.Clear();
	}

	/// <summary>
	/// デフォルトインデックスに追加.
	/// </summary>
	public void AddDefaultIdx( int a_iIdx )
	{
		m_iDefaultIdxList.Add( a_iIdx );
	}

	/// <summary>
	/// 01番目に装備しないアイコンを生成するかどうか.
	/// </summary>
	/// <param name="a_bFlag">フラグ.</param>
	public void SetEquipNoneIconCreateFlag( bool a_bFlag )
	{
		m_bEquipNoneIconCreate = a_bFlag;
	}

	/// <summary>
	/// ロック素材は、アウトかどうか.
	/// </summary>
	/// <param name="a_bFlag">フラグ.</param>
	public void SetLockAndSetError( bool a_bFlag )
	{
		m_bLockAndSetErroFlag = a_bFlag;
	}

	/// <summary>
	/// ソートタイプの設定.
	/// </summary>
	public void SetSortType( eSORT_TYPE a_eType )
	{
		m_SortType = a_eType;
	}

	/// <summary>
	/// ユーザーキャラクターIDの設定.
	/// </summary>
	/// <param name="a_usr_character_id">Ausr_character_identifier.</param>
	public void SetSelectUsrCharaId( string a_usr_character_id )
	{
		m_SelectUsrCharaId = a_usr_character_id;
	}

	/// <summary>
	/// 選択数の設定.
	/// </summary>
	public void SetLimitSelectNum( int a_iNum )
	{
		m_iLimitSelectNum = a_iNum;
	}

	/// <summary>
	/// コスチュームリストを得る.
	/// </summary>
	public List<CCostumeIcon> GetCostumeIconList()
	{
		return m_CostumeIconList;
	}

	/// <summary>
	/// 除外IDの追加.
	/// </summary>
	/// <param name="a_usr_wear_id">Ausr_wear_identifier.</param>
	public void AddExceptionID( string a_usr_wear_id )
	{
		m_ExceptionIDList.Add( a_usr_wear_id );
	}

	/// <summary>
	/// 除外IDクリア.
	/// </summary>
	public void ClearExceptionID()
	{
		m_ExceptionIDList.Clear();
	}

	/// <summary>
	/// 除外衣装生成.
	/// </summary>
	bool IsExceptionID( string a_usr_wear_id )
	{
		// Sort and BinarySearch both use the default string comparer, so this lookup is only
		// reliable while the list keeps the order IconCreate sorts it into.
		return ( m_ExceptionIDList.BinarySearch( a_usr_wear_id ) >= 0 ) ? true: false;
	}


	/// <summary>
	/// セットアップ.
	/// </summary>
	public void Setup()
	{
		// The sort popup is entered first because SortProc, AttachIconToRoot and its filters all
		// read their current choices from it.
		SetupPopupSort( true );

		// Old icon objects are destroyed before IconCreate clears the list, since after the clear
		// they could no longer be reached.
		AllIconDelete();

		IconCreate();

		SortProc();

		AttachIconToRoot();
	}

	/// <summary>
	/// 解放.
	/// </summary>
	public void Release()
	{
		// Each icon's Release is called and the list is emptied; Setup must run again to rebuild
		// the icons.
		foreach( CCostumeIcon icon in m_CostumeIconList )
		{
			icon.Release();
		}

		m_CostumeIconList.Clear();
	}

	/// <summary>
	/// ラベル表示状態の設定.
	/// </summary>
	public void SetLabelVisible( int a_iLabelIdx, bool a_bVisible )
	{
		// A label's active state is also copied into the matching popup entry's m_Active the next
		// time SetupPopupSort runs.
		m_SortLabel[a_iLabelIdx].gameObject.SetActive( a_bVisible );
	}

	/// <summary>
	/// アイコン表示タイプを整える.
	/// </summary>
	/// <param name="a_IconViewType">Aアイコン表示タイプ.</param>
	public void SetIconViewType( CCostumeIcon.eVIEW_TYPE a_IconViewType )
	{
		// Stored for icons created later, and reapplied to every icon that already exists.
		m_IconViewType = a_IconViewType;
		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			c.m_ViewType = m_IconViewType;
			c.ViewChange();
		}
	}

	/// <summary>
	/// アイコン生成.
	/// </summary>
	public void IconCreate()
	{
		CAsWear wear = null;

		// The selected idol's class ID decides which thumbnail each wear gets.
		CAsGetMyCharacter myCharacter = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

		m_CostumeIconList.Clear();

		// When enabled, the no-equip icon is added before any wear icon, and ItemSort keeps it
		// first after sorting.
		NoneEquipIconCreate();

		// 検索用にソートしておく.
		m_ExceptionIDList.Sort();

		for( int cnt=0; cnt<CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeMax(); cnt++ )
		{
			CCostumeParam param = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
			wear = param.GetCostumeParameter( cnt );

			CMstWearThumbnail.CMstWearThumbnailData wearthumbnail = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( wear.mst_wear_id, myCharacter.mst_class_id );

			CreateIconObject(wear, wearthumbnail, cnt);
		}

		for( int cnt=0; cnt<CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialMax(); cnt++ )
		{
			CCostumeParam param = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
			CAsWear[] wears = param.GetMaterialParameterAsWear( cnt );

			// A null material entry is skipped; later material indexes still get their icons.
			if ( wears == null ) { continue; }

			for ( int wearIndex = 0; wearIndex < wears.Length; wearIndex++ )
			{
				CMstWearThumbnail.CMstWearThumbnailData wearthumbnail = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( wears[wearIndex].mst_wear_id, myCharacter.mst_class_id );

				// Material wears pass their material index, and costume wears pass their costume
				// index, so icons from the two lists can carry the same m_Index.
				CreateIconObject(wears[wearIndex], wearthumbnail, cnt);
			}
		}
	}

	/// <summary>
	/// Creates one hidden, unparented icon for a wear and appends it to m_CostumeIconList;
	/// AttachIconToRoot later decides whether it is shown. index is the wear's position in its
	/// source list, not its position in the icon list.
	/// </summary>
	private void CreateIconObject( CAsWear wear, CMstWearThumbnail.CMstWearThumbnailData mstWearThumbnail, int index  )
	{
		// 表示しないパーツは除外.
		if( wear.mst_wear_part_id == 12 ){ return; }

		// 除外IDはスペスする.
		if( IsExceptionID( wear.usr_wear_id ) ){ return; }

		GameObject iconotherObject = Instantiate( m_IconBase.gameObject ) as GameObject;
		m_CostumeIconList.Add( iconotherObject.GetComponent<CCostumeIcon>() );
		int iconIndex = m_CostumeIconList.Count-1;
		m_CostumeIconList[iconIndex].m_Index = index;
		m_CostumeIconList[iconIndex].m_Wear = wear;

		// A missing thumbnail only logs an error; the icon is still created, but its resource ID
		// and sprite name are not set here.
		if( !CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty( mstWearThumbnail ) )
		{
			m_CostumeIconList[iconIndex].m_iIconResourceID = mstWearThumbnail.resource_id;
			m_CostumeIconList[iconIndex].m_IconSpriteName = mstWearThumbnail.sprite_name;
		}
		else
		{
			Debug.LogError ( "[IconCreate] MstWear.icon null::"+wear.mst_wear_id );
		}
		m_CostumeIconList[iconIndex].m_ViewType = m_IconViewType;
		m_CostumeIconList[iconIndex].SetNow( true );
		m_CostumeIconList[iconIndex].gameObject.name = index.ToString() +"["+wear.mst_wear_id.ToString()+"]:"+wear.usr_wear_id+"_"+wear.usr_character_id;	// unity内の表示名.
		// The icon stays hidden until AttachIconToRoot accepts it.
		m_CostumeIconList[iconIndex].gameObject.SetActive( false );
	}

	/// <summary>
	/// Adds the entry for choosing no costume, with m_Wear null and m_Index -1. Elsewhere in this
	/// class a null m_Wear identifies this icon, and the string overload of DispSelectIconOtherHide
	/// selects it for ID "0".
	/// </summary>
	void NoneEquipIconCreate()
	{
		if( !m_bEquipNoneIconCreate )
		{
			return;
		}

		// [0]番目: 装備アイコンを無しにする.
		GameObject iconotherObject = Instantiate( m_IconBase.gameObject ) as GameObject;
		m_CostumeIconList.Add( iconotherObject.GetComponent<CCostumeIcon>() );
		int iconIndex = m_CostumeIconList.Count-1;
		m_CostumeIconList[iconIndex].m_Index = -1;
		m_CostumeIconList[iconIndex].m_Wear = null;
		m_CostumeIconList[iconIndex].m_iIconResourceID = 283;
		m_CostumeIconList[iconIndex].m_IconSpriteName = string.Empty;
		m_CostumeIconList[iconIndex].m_ViewType = CCostumeIcon.eVIEW_TYPE.eNONE;
		m_CostumeIconList[iconIndex].SetNow( true );
		m_CostumeIconList[iconIndex].gameObject.name = m_CostumeIconList[iconIndex].m_Index.ToString();	// unity内の表示名.
		m_CostumeIconList[iconIndex].gameObject.SetActive( false );
	}

	/// <summary>
	/// ソートアイテムの設定.
	/// </summary>
	void SetupSortItem( bool isIncludeMyBox )
	{
		// Categories are rebuilt from scratch on every call, so a changed m_SortType takes effect
		// on the next Setup.
		m_CosListSort.ClearCategoryList();

		switch ( m_SortType )
		{
		case eSORT_TYPE.eLIST:
		{
			// Registers the first four eSORT_CATEGORY values as category names, then fills each
			// category's item list: shelves, 13 costume types, 7 status keys and 2 directions.
			for ( int i=0; i < (int)eSORT_CAT_MAX.eLIST_MAX; i++ )
			{
				m_CosListSort.AddCategoryNameList( (CCostumeListSort.eSORT_CATEGORY)i );
			}

			// Shelves for all idols; isIncludeMyBox is passed through unchanged from Setup.
			m_CosListSort.AddShelfNameListAllIdol( isIncludeMyBox );
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSHELF );

			for( int i=0; i<13; i++ )
			{
				m_CosListSort.AddCosTypeNameList( (CCostumeListSort.eSORT_COS_TYPE)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eCOSTYPE );

			for( int i=0; i<7; i++ )
			{
				m_CosListSort.AddStatusNameList( (CCostumeListSort.eSORT_STATUS)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSTATUS );

			for( int i=0; i<2; i++ )
			{
				m_CosListSort.AddUpDownNameList( (CCostumeListSort.eSORT_UP_DOWN)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eUPDOWN );

			break;
		}
		case eSORT_TYPE.eCHANGE_ACC:
		{
			// This mode names shelf, status, up/down and accessory categories, and builds no
			// costume-type item list.
			m_CosListSort.AddCategoryNameList( CCostumeListSort.eSORT_CATEGORY.eSHELF );
			m_CosListSort.AddCategoryNameList( CCostumeListSort.eSORT_CATEGORY.eSTATUS );
			m_CosListSort.AddCategoryNameList( CCostumeListSort.eSORT_CATEGORY.eUPDOWN );
			m_CosListSort.AddCategoryNameList(CCostumeListSort.eSORT_CATEGORY.eACCESSORY);

			// Only the selected idol's shelf is offered.
			m_CosListSort.AddShelfNameListSelectIdol();
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSHELF );

			for( int i=0; i<7; i++ )
			{
				m_CosListSort.AddStatusNameList( (CCostumeListSort.eSORT_STATUS)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSTATUS );

			for( int i=0; i<2; i++ )
			{
				m_CosListSort.AddUpDownNameList( (CCostumeListSort.eSORT_UP_DOWN)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eUPDOWN );
			break;
		}
		case eSORT_TYPE.eSELECT_CHARA:
		{
			for ( int i=0; i < (int)eSORT_CAT_MAX.eLIST_MAX; i++ )
			{
				m_CosListSort.AddCategoryNameList( (CCostumeListSort.eSORT_CATEGORY)i );
			}

			// The shelf list is limited to the idol whose ID is in m_SelectUsrCharaId.
			m_CosListSort.AddShelfNameListIdolByID( m_SelectUsrCharaId );
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSHELF );

			for( int i=0; i<13; i++ )
			{
				m_CosListSort.AddCosTypeNameList( (CCostumeListSort.eSORT_COS_TYPE)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eCOSTYPE );

			for( int i=0; i<7; i++ )
			{
				m_CosListSort.AddStatusNameList( (CCostumeListSort.eSORT_STATUS)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eSTATUS );

			for( int i=0; i<2; i++ )
			{
				m_CosListSort.AddUpDownNameList( (CCostumeListSort.eSORT_UP_DOWN)i );
			}
			m_CosListSort.AddCategoryList( CCostumeListSort.eSORT_CATEGORY.eUPDOWN );

			break;
		}
		}
	}

	/// <summary>
	/// ポップアップソート.
	/// </summary>
	void SetupPopupSort( bool isIncludeMyBox = false )
	{
		SetupSortItem( isIncludeMyBox );

		CPopupSort.PopupInitParam[] infos = m_CosListSort.SetUpSort();

		// Example: defaults [2, 1] with four popup entries give default indexes 2, 1, 0, 0.
		for ( int i=0; i < infos.Length; i++ )
		{
			if ( i < m_iDefaultIdxList.Count )
			{
				infos[i].m_DefaultIndex = m_iDefaultIdxList[i];
			}
			else
			{
				infos[i].m_DefaultIndex = 0;
			}
		}

		// m_SortLabel must hold at least as many labels as infos has entries, or this indexing
		// throws.
		for( int v = 0; v < infos.Length; v++ )
		{
			infos[v].m_Active = m_SortLabel[v].gameObject.activeSelf;
		}

		List<EventDelegate> ons_ok = new List<EventDelegate>();
		// Confirming the popup runs OnSortOKClick, which re-sorts and re-attaches the icons.
		ons_ok.Add( new EventDelegate( OnSortOKClick ) );

		m_PopupSort.Entry( infos, ons_ok );
		m_PopupSort.Apply();

		// The labels show the names of the popup's current selections.
		SetupLabel();
	}

	// SelectState => true
	// NotSelect => false
	// ポスとしたアイコンを選択状態にしたり、非選択状態にする.
	public void OnChangeSelectIcon( GameObject a_Icon )
	{
		// a_Icon must carry a CCostumeIcon with a non-null m_Wear; ChangeSelectIcon then looks the
		// icon up again by usr_wear_id.
		ChangeSelectIcon( a_Icon.GetComponent<CCostumeIcon>().m_Wear.usr_wear_id );
	}

	/// <summary>
	/// Linear scan that returns the first icon with this usr_wear_id, or null; the no-equip icon is
	/// never returned.
	/// </summary>
	public CCostumeIcon GetIcon( string a_usr_wear_id )
	{
		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			if( c.m_Wear != null )
			{
				if( c.m_Wear.usr_wear_id == a_usr_wear_id )
				{
					return c;
				}
			}
		}

		return null;
	}

	public void ChangeSelectIcon( string a_usr_wear_id )
	{
		bool SeFlag = false;

		CCostumeIcon select = null;
		int now_select_cnt = 0;	// 現在の選択数.

		select = GetIcon( a_usr_wear_id );

		if( select != null )
		{
			// The icon is toggled first and the selection counted afterwards; if the new count
			// breaks the limit, the toggle is undone below.
			select.SelectState = !select.SelectState;
		}

		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			if( c.SelectState )
				now_select_cnt++;		// 現在の表示状態になっているアイコンの数を数えます.
		}

		// Example: with a limit of 3 and three icons selected, selecting a fourth makes the count
		// 4, which is over 3, so that icon is deselected again.
		if( m_iLimitSelectNum > 0 && // マイナスの場合には、無制限を指す.
			m_iLimitSelectNum < now_select_cnt )
		{
			SeFlag = true;
			select.SelectState = false;	// 次の選択が正しくないのでもとに戻す.
		}

		// With the error flag on, a wear with lock_state 1 or one marked as equipped is refused: a
		// message popup opens, the icon is deselected, and PopupWindowUpdate takes over the popup.
		if( m_bLockAndSetErroFlag &&
			m_PopupWin != null &&
			select.m_Wear != null )
		{
			bool flag = false;
			// ロックされていないかのチェック.
			if( select.m_Wear.lock_state == 1 )
			{
				m_PopupWin.Create( "この衣装はロックされている為\n強化素材にする事はできません。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				flag = true;
			}
			// 服編成にいないかのチェック.
			else if( select.m_bEquip )
			{
				m_PopupWin.Create( "この衣装は衣装セットに登録されている為\n強化素材にする事はできません。", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				flag = true;
			}

			if( flag )
			{
				SeFlag = true;
				m_PopupWin.PlayViewAnimation( true );
				select.SelectState = false;
				m_bPopupMode = true;
				m_iSubProgress = 0;
			}
		}

		if( SeFlag )
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0 );
		}
		else
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0 );
		}
	}

	// 選択されたアイコン以外を削除する.
	public void DispSelectIconOtherHide( string a_usr_wear_id )
	{
		// Single selection by wear ID: icons whose ID matches become selected and all others are
		// deselected, and ID "0" selects every icon that has no wear.
		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			if( c.m_Wear != null )
			{
				if( c.m_Wear.usr_wear_id == a_usr_wear_id )
				{
					c.SelectState = true;
				}
				else
				{
					c.SelectState = false;
				}
			}
			else
			{
				if( a_usr_wear_id == "0" )
				{
					c.SelectState = true;
				}
				else
				{
					c.SelectState = false;
				}
			}
		}
	}

	/// <summary>
	/// Single selection by position in the current, sorted list; an index at or past the end
	/// changes nothing, while a negative index deselects every icon.
	/// </summary>
	public void DispSelectIconOtherHide( int a_iIdx )
	{
		if( m_CostumeIconList.Count <= a_iIdx )
		{
			// これは、エラーになるので返す.
			return;
		}

		for( int cnt=0; cnt<m_CostumeIconList.Count; cnt++ )
		{
			if( a_iIdx == cnt )
			{
				m_CostumeIconList[cnt].SelectState = true;
			}
			else
			{
				m_CostumeIconList[cnt].SelectState = false;
			}
		}
	}

	// スクリプト経由で呼び出される.
	public void OnDispSelectIconOtherHide( GameObject a_Icon )
	{
		// The sound plays only for a wear icon; the no-equip icon is selected silently through ID
		// "0".
		if( a_Icon.GetComponent<CCostumeIcon>().m_Wear != null )
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0 );
			DispSelectIconOtherHide( a_Icon.GetComponent<CCostumeIcon>().m_Wear.usr_wear_id );
		}
		else
		{
			DispSelectIconOtherHide( "0" );
		}
	}

	/// <summary>
	/// ソートボタンクリック.
	/// </summary>
	public void OnSortClick()
	{
		// Opens the sort popup; its OK callback was registered in SetupPopupSort.
		m_PopupSort.In( false );
	}

	public bool IsPlayAnimationPopupSort()
	{
		return m_PopupSort.IsPlayingAnimation();
	}

	/// <summary>
	/// ソートOK.
	/// </summary>
	public void OnSortOKClick()
	{
		// Unlike Setup, this keeps the icons: they are unparented and hidden, re-sorted with the
		// new choices, and re-attached through the filters.
		SetupLabel();

		AllIconParentRemove();

		SortProc();

		AttachIconToRoot();
	}

	/// <summary>
	/// ラベル設定.
	/// </summary>
	void SetupLabel()
	{
		for( int v = 0; v < m_SortLabel.Count; v++ )
		{
			m_SortLabel[v].text = m_PopupSort.GetPopupSortListName( v );
		}
	}

	/// <summary>
	/// アイコンをルートにアタッチ.
	/// </summary>
	void AttachIconToRoot()
	{
		// Counts only the icons actually placed in the grid.
		m_iAttachCnt = 0;

		foreach( CCostumeIcon icon in m_CostumeIconList )
		{
			bool useOther = true;
			// The filters apply only to wear icons, so the no-equip icon is always attached and
			// counted, which also keeps m_NoList hidden while that icon exists.
			if( icon.m_Wear != null )
			{
				// 除外ID確認.
				if( IsExceptionID( icon.m_Wear.usr_wear_id ) )
				{
					useOther = false;
				}
				else if( !ShelfCheck( icon ) )
				{
					useOther = false;
				}
				else if( !CosTypeCheck( icon ) )
				{
					useOther = false;
				}
			}

			if( useOther )
			{
				// Accepted icons are added to the grid in list order, so the grid shows the order
				// SortProc produced.
				m_IconRoot.GetComponent<UIGrid>().AddChild( icon.transform );
				icon.transform.localPosition = Vector3.zero;
				icon.transform.localRotation = Quaternion.identity;
				icon.transform.localScale = Vector3.one;
				icon.gameObject.SetActive( true );
				m_iAttachCnt++;
			}
		}

		if( m_NoList != null )
		{
			if ( m_iAttachCnt == 0 )
			{
				m_NoList.SetActive( true );
			}
			else
			{
				m_NoList.SetActive( false );
			}
		}

		// Reposition lays out the newly added children, then the scroll view is moved back to its
		// start.
		m_IconRoot.GetComponent<UIGrid>().Reposition();

		if( m_ScrollView != null )
		{
			m_ScrollView.SetDragAmount( 0.0f, 0.0f, false );
			m_ScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// 衣装タイプの確認.
	/// </summary>
	bool CosTypeCheck( CCostumeIcon a_Icon )
	{
		int cosType = m_PopupSort.GetPopupSortListIndex(m_CosListSort.SearchCategoryIdx(CCostumeListSort.eSORT_CATEGORY.eCOSTYPE));

		// A value of -1 means no costume-type selection was found, and every icon passes.
		if( cosType == -1 )
		{
			return true;
		}

		// Case 0 lets any part through, and case 4 accepts the whole part range 5 to 11, so a
		// part-7 wear passes both case 4 and case 7. Case 12 accepts part 1, and indexes outside 0
		// to 12 also pass.
		switch( cosType )
		{
		case 0:	break;
		case 1: if( a_Icon.m_Wear.mst_wear_part_id !=  2 ){ return false; } break;	// 帽子.
		case 2: if( a_Icon.m_Wear.mst_wear_part_id !=  3 ){ return false; } break;	// メガネ.
		case 3: if( a_Icon.m_Wear.mst_wear_part_id !=  4 ){ return false; } break;	// 耳.
		case 4: if( a_Icon.m_Wear.mst_wear_part_id <   5 ||	// 首輪.
					a_Icon.m_Wear.mst_wear_part_id >  11 ){ return false; } break;
		case 5: if( a_Icon.m_Wear.mst_wear_part_id !=  5 ){ return false; } break;	// 上半身左.
		case 6: if( a_Icon.m_Wear.mst_wear_part_id !=  6 ){ return false; } break;	// 上半身中央.
		case 7: if( a_Icon.m_Wear.mst_wear_part_id !=  7 ){ return false; } break;	// 上半身右 .
		case 8: if( a_Icon.m_Wear.mst_wear_part_id !=  8 ){ return false; } break;	// 下半身左 .
		case 9: if( a_Icon.m_Wear.mst_wear_part_id !=  9 ){ return false; } break;	// 下半身中央.
		case 10: if( a_Icon.m_Wear.mst_wear_part_id != 10 ){ return false; } break;	// 下半身右 .
		case 11: if( a_Icon.m_Wear.mst_wear_part_id != 11 ){ return false; } break;	// 足.
		case 12: if( a_Icon.m_Wear.mst_wear_part_id !=  1 ){ return false; } break;	// その他.
		}

		return true;
	}

	/// <summary>
	/// 棚チェック.
	/// </summary>
	bool ShelfCheck( CCostumeIcon a_Icon )
	{
		CAsGetMyCharacter character = null;

		int idx = 0;

		// The popup's row index is converted to a shelf number; -1 means no shelf filter is
		// applied.
		int shelfidx = m_PopupSort.GetPopupSortListIndex(m_CosListSort.SearchCategoryIdx(CCostumeListSort.eSORT_CATEGORY.eSHELF));
		if( shelfidx >= 0 )
		{
			shelfidx = m_CosListSort.GetIdxConvNum( CCostumeListSort.eSORT_CATEGORY.eSHELF, shelfidx );
		}

		if( shelfidx == -1 )
		{
			return true;
		}
		else
		{
			idx = shelfidx;
		}

		string shelfUserIdolID = m_CosListSort.GetSheldIdolID( idx );

		// ALLMY時はfalse、キャラクター指定の場合はtrue.
		bool isIdol = false;

		// Scans the owned idols for one whose ID matches the shelf's idol ID.
		for( int i=0; i<CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolMax(); i++ )
		{
			character = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam( i );

			if ( character.usr_character_id == shelfUserIdolID )
			{
				isIdol = true;
				break;
			}
		}

		// For an idol shelf, only wears whose usr_character_id equals that idol's ID pass; for any
		// other shelf, only wears with an empty usr_character_id pass.
		if ( isIdol )
		{
			if ( character.usr_character_id != a_Icon.m_Wear.usr_character_id )
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			if ( string.IsNullOrEmpty( a_Icon.m_Wear.usr_character_id ) == false )
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 現在のアイテムシェルフのユーザー情報を取り出す.
	/// </summary>
	/// <returns>ユーザー情報(ID).</returns>
	public string GetShelfUser()
	{
		string retString = "0";

		// The shelf number comes from GetShelfMode and is then converted to that shelf's idol ID.
		int shelfIndex = GetShelfMode();

		retString = m_CosListSort.GetSheldIdolID( shelfIndex );

		return retString;
	}

	/// <summary>
	/// シェルダのモードを取得する.
	/// </summary>
	/// <returns>The shelf mode.</returns>
	public int GetShelfMode()
	{
		// Uses the same row-to-shelf conversion as ShelfCheck; -1 is returned unchanged.
		int shelfidx = m_PopupSort.GetPopupSortListIndex(m_CosListSort.SearchCategoryIdx(CCostumeListSort.eSORT_CATEGORY.eSHELF));
		if( shelfidx >= 0 )
		{
			shelfidx = m_CosListSort.GetIdxConvNum( CCostumeListSort.eSORT_CATEGORY.eSHELF, shelfidx );
		}

		return shelfidx;
	}

	/// <summary>
	/// ソート処理.
	/// </summary>
	void SortProc()
	{
		// idx selects the ItemSort key, and updown selects the direction, where 1 means
		// descending.
		int idx = m_PopupSort.GetPopupSortListIndex(m_CosListSort.SearchCategoryIdx(CCostumeListSort.eSORT_CATEGORY.eSTATUS));
		int updown = m_PopupSort.GetPopupSortListIndex(m_CosListSort.SearchCategoryIdx(CCostumeListSort.eSORT_CATEGORY.eUPDOWN));

		// ここでソートが動く.
		m_CostumeIconList.Sort(
			(CCostumeIcon a, CCostumeIcon b) =>
			{
				return ItemSort( idx, a, b );
			} );

		// 降順(大きい値が先).
		if( updown == 1 )
		{
			// Example: ascending [none, A, B, C] becomes [none, C, B, A]; the no-equip icon stays
			// first because only the range after index 0 is reversed.
			if( m_CostumeIconList.Count > 0 )
			{
				if( m_CostumeIconList[0].m_Wear == null )
				{
					// 0番目は、使用しない.
					m_CostumeIconList.Reverse( 1, m_CostumeIconList.Count-1 );
				}
				else
				{
					m_CostumeIconList.Reverse();
				}
			}
		}
	}

	/// <summary>
	/// アイテムのソートの比較.
	/// </summary>
	/// <returns>比較の値.</returns>
	/// <param name="a_iIdx">比較する項目のインデックス.</param>
	/// <param name="a_a">比較対象A.</param>
	/// <param name="a_b">比較対象B.</param>
	int ItemSort( int a_iIdx, CCostumeIcon a_a, CCostumeIcon a_b )
	{
		// Wear icons compare by the chosen key, then by mst_wear_id, then by usr_wear_id as a
		// number, so distinct wears always end up in a fixed order even though List.Sort is not
		// stable.
		int ret = 0;

		if( a_a.m_Wear != null &&
			a_b.m_Wear != null )
		{
			switch( a_iIdx )
			{
			case 0: ret = string.Compare( a_a.m_sWearName, a_b.m_sWearName ); break;												// 項目1名前.
			case 1: ret = string.Compare( a_a.m_sSkillName, a_b.m_sSkillName ); break;	// 項目2スキル名
			case 2: ret = a_a.m_Wear.skill_level_1.CompareTo( a_b.m_Wear.skill_level_1 ); break;											// 項目24スキルLv
			case 3: ret = a_a.m_Wear.mst_wear_rarity_id.CompareTo( a_b.m_Wear.mst_wear_rarity_id ); break;									// 項目25レア度
			case 4: ret = a_a.m_iGenreID.CompareTo( a_b.m_iGenreID ); break;													// 項目26カテゴリ.
			case 5: ret = a_a.m_Wear.wear_status.level.CompareTo( a_b.m_Wear.wear_status.level ); break;							// 項目27強化Lv.
			case 6: ret = a_a.m_Wear.wear_status.base_up.CompareTo( a_b.m_Wear.wear_status.base_up ); break;							// 強化値.
			}

			// それでも同じ場合には、UsrWearIDで小さい順にする.
			if( ret == 0 )
			{
				ret = a_a.m_Wear.mst_wear_id.CompareTo( a_b.m_Wear.mst_wear_id );
			}

			if( ret == 0 )
			{
				// long.Parse throws if a usr_wear_id is not a decimal integer; the numeric
				// comparison puts "9" before "10", which a string comparison would not.
				long longA = long.Parse( a_a.m_Wear.usr_wear_id );
				long longB = long.Parse( a_b.m_Wear.usr_wear_id );
				ret = longA.CompareTo( longB );
			}
		}

		// Icons without a wear sort before every wear icon, whatever the key.
		if( a_a.m_Wear == null )
		{
			ret = ( a_b.m_Wear == null ) ? 0 : -1;
		}
		else if( a_b.m_Wear == null )
		{
			ret = 1;
		}

		return ret;
	}

	/// <summary>
	/// 全てのアイコンの親から削除する.
	/// </summary>
	void AllIconParentRemove()
	{
		// Detaches and hides the icons without destroying them, so they can be filtered again.
		foreach( CCostumeIcon icon in m_CostumeIconList )
		{
			icon.gameObject.transform.parent = null;
			icon.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 全てのアイコンを削除する.
	/// </summary>
	void AllIconDelete()
	{
		// The objects are destroyed immediately, but the list is not cleared here; IconCreate does
		// that.
		foreach( CCostumeIcon icon in m_CostumeIconList )
		{
			icon.gameObject.SetActive( true );
			icon.gameObject.transform.parent = null;
			DestroyImmediate( icon.gameObject );
		}
	}

	/// <summary>
	/// 現在の選択数を返す.
	/// </summary>
	public int GetSelectCnt()
	{
		// Counts the selected icons, including ones not attached to the grid.
		int iSelectCnt = 0;
		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			if( c.SelectState )
			{
				iSelectCnt++;
			}
		}

		return iSelectCnt;
	}

	public void AllSelectCursorHide()
	{
		// Deselects every icon, whether attached or not.
		foreach( CCostumeIcon c in m_CostumeIconList )
		{
			c.SelectState = false;
		}
	}

	public int GetAttachCnt()
	{
		return m_iAttachCnt;
	}

	/// <summary>
	/// アイコンを選択肢っているものを全て解放.
	/// </summary>
	public void SelectIconRelease()
	{
		// Each outer pass removes at most one selected icon and then breaks, because removing from
		// the list during the foreach would invalidate the enumerator; Count passes are enough to
		// remove every selected icon.
		for( int cnt=0, iMax=m_CostumeIconList.Count; cnt<iMax; cnt++ )
		{
			foreach( CCostumeIcon c in m_CostumeIconList )
			{
				if( c.SelectState )
				{
					if( c.gameObject.transform.parent != null )
					{
						// Keeps m_iAttachCnt matching the icons still in the grid.
						m_iAttachCnt--;
					}
					m_CostumeIconList.Remove( c );
					c.Release();
					break;
				}
			}
		}
	}
}
