/*
 * Builds a paged grid of costume icons for the selected idol, in two modes: owned wear and
 * material entries. Setup creates one icon per qualifying wear and material, sorts them using the
 * sort popup's current choices, and distributes the icons that pass the mode filter onto page
 * objects of twelve. Sort changes, mode changes and flicks rebuild the layout or move between
 * pages without recreating icons. Page changes are reported through pageChangeFunc, which receives
 * the old index minus the new index. Only the current page and its two neighbours stay active.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCostumeNewThumbList : MonoBehaviour
{

	public enum eMODE
	{
		eNORMAL,
		eMATERIAL,
		eMAX,
	}


	[SerializeField]
	private GameObject m_IconRoot;

	[SerializeField]
	private CCostumeIcon m_IconBase;

	[SerializeField]
	private GameObject m_PageGridBase;

	[SerializeField]
	private UILabel m_ModeLabel;

	[SerializeField]
	private List<UILabel> m_SortLabel;

	[SerializeField]
	private CPopupSort m_PopupSort;

	[SerializeField]
	private CPopup m_PopupWin;


	[SerializeField]
	private UIScrollView m_ScrollView;

	[SerializeField]
	private UICenterOnChild m_ScrollCentor;
	
	[SerializeField]
	private GameObject m_NoList;

	[SerializeField]
	private UILabel m_NoListText;



	[SerializeField]
	private GameObject m_CloneParent;
	

	CCostumeIcon.eVIEW_TYPE m_IconViewType;
	eMODE m_eMode = eMODE.eNORMAL;


	List<CCostumeIcon> m_CostumeIconList = new List<CCostumeIcon>();
	List<GameObject> m_PageGridList = new List<GameObject>();

	CCostumeNewListSort m_CosListSort = new CCostumeNewListSort();
	List<int> m_iDefaultIdxList = new List<int>();


	/// <summary>
	/// Icons per page; AttachIconToRoot starts a new page object each time this many icons have
	/// been placed.
	/// </summary>
	int m_iDispMax =12 ;

	/// <summary>
	/// Number of icons placed by the last AttachIconToRoot pass; zero makes it show the empty-list
	/// message.
	/// </summary>
	int m_iAttachCnt=0;


	public delegate void onPageChange( int a_iDiff );
	public onPageChange	pageChangeFunc;

	public delegate void onModeChange( eMODE a_eMode );
	public onModeChange	modeChangeFunc;

	/// <summary>
	/// These two delegates are copied onto each icon's drag component when the icon is created, so
	/// they must be assigned before Setup; later reassignment does not reach existing icons.
	/// </summary>
	public CDragDropItemCosCustom.onDraggingStart draggingStartFunc;
	public CDragDropItemCosCustom.onDraggingEnd draggingEndFunc;


	void	Start()
	{
		// Centering a page by dragging the scroll view selects that page through its numeric
		// object name.
		m_ScrollCentor.onCenter	= UpdatePage;
	}
	

	void	Update()
	{
		PopupWindowUpdate();
	}

	int	m_iSubProgress;
	bool m_bPopupMode = false;
	/// <summary>
	/// Steps through the popup's lifecycle over successive frames: it waits for the open animation,
	/// then for OK (which starts the close animation), then for the close animation before clearing
	/// the mode and resetting the step to 0.
	/// </summary>
	void PopupWindowUpdate()
	{
		if(!m_bPopupMode)
		{
			return;
		}
		
		switch(m_iSubProgress)
		{
		case 0:
			if(m_PopupWin.IsPlayingAnimation())
			{
				m_iSubProgress++;
			}
			break;
			
		case 1:
			if( m_PopupWin.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				m_PopupWin.PlayViewAnimation( false );
				m_iSubProgress++;
			}
			break;
			
		case 2:
			if(m_PopupWin.IsPlayingAnimation())
			{
				m_iSubProgress  = 0;
				m_bPopupMode = false;
			}
			break;
		}
	}

	int		m_iPageSelect=0;
	int		m_iPageMax;


	public void ClearDefaultIdx()
	{
		m_iDefaultIdxList.Clear();
	}

	/// <summary>
	/// Default selections are applied to the sort categories in call order, so they must be added
	/// before Setup.
	/// </summary>
	public void AddDefaultIdx( int a_iIdx )
	{
		m_iDefaultIdxList.Add( a_iIdx);
	}

	public int	GetSortIdx( int a_iIndex )
	{
		return m_PopupSort.GetPopupSortListIndex( a_iIndex );
	}


	/// <summary>
	/// Order matters: the sort popup must exist before SortProc and AttachIconToRoot read its
	/// selections, and old icons must be destroyed before IconCreate clears the list without
	/// destroying anything.
	/// </summary>
	public void Setup()
	{
		SetupPopupSort();

		AllIconDelete();
		
		IconCreate();
		
		SortProc();

		AttachIconToRoot();

		m_ScrollCentor.Recenter();
	}

	public void	Release()
	{
		AllIconDelete();
	}

	public void SetLabelVisible( int a_iLabelIdx , bool a_bVisible )
	{
		m_SortLabel[a_iLabelIdx].gameObject.SetActive( a_bVisible );
	}

	public void SetIconViewType( CCostumeIcon.eVIEW_TYPE a_IconViewType )
	{
		m_IconViewType = a_IconViewType;
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.m_ViewType = m_IconViewType;
			Icon.ViewChange();
		}
	}
	
	public void IconCreate()
	{
		// The list is only cleared here; callers must destroy the existing icon objects first, as
		// Setup does through AllIconDelete.
		m_CostumeIconList.Clear();

		CAsGetMyCharacter Idol =  CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		CCostumeParam CosParam = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		
		CMstWearThumbnail.CMstWearThumbnailData MstWearThumb = null;
		
		CAsWear Wear = null;
		for( int i=0;i<CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCostumeMax();i++ )
		{
			Wear = CosParam.GetCostumeParameter( i );
			// The thumbnail is looked up by wear and by the idol's class, before the filters below
			// skip the wear.
			MstWearThumb = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( Wear.mst_wear_id , Idol.mst_class_id );

			
			// Wears with part id 12 or 1, and wears belonging to another character, get no icon.
			if( Wear.mst_wear_part_id == 12 )continue;
			if( Wear.mst_wear_part_id == 1 )continue;
			if( Idol.usr_character_id != Wear.usr_character_id )continue;
			
			GameObject IconObj = Instantiate(m_IconBase.gameObject) as GameObject;
			m_CostumeIconList.Add( IconObj.GetComponent<CCostumeIcon>() );
			
			int Cnt = m_CostumeIconList.Count-1;
			// m_Index is the position in the source collection, so a wear icon and a material icon
			// can share the same index.
			m_CostumeIconList[Cnt].m_Index = i;
			m_CostumeIconList[Cnt].m_Wear = Wear;

			if( CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty( MstWearThumb ) == false )
			{
				m_CostumeIconList[Cnt].m_iIconResourceID = MstWearThumb.resource_id;
				m_CostumeIconList[Cnt].m_IconSpriteName = MstWearThumb.sprite_name;
			}
			else
			{
				// A missing thumbnail only logs an error; the icon is still created without a
				// resource id or sprite name.
				Debug.LogError("[IconCreate] MstWear.icon null::"+Wear.mst_wear_id );
			}


			m_CostumeIconList[Cnt].m_ViewType = m_IconViewType;

			m_CostumeIconList[Cnt].SetNow( true );
			
			m_CostumeIconList[Cnt].gameObject.name = i.ToString()+"["+Wear.mst_wear_id.ToString()+"]:"+Wear.usr_wear_id+"_"+Wear.usr_character_id;
			// Icons start hidden; AttachIconToRoot activates only those that pass the current
			// mode's filter.
			m_CostumeIconList[Cnt].gameObject.SetActive(false);

			m_CostumeIconList[Cnt].iconFlickFunc = IconFlickFunc;

			// D&Dイベント受け取り
			m_CostumeIconList[Cnt].GetComponent<CDragDropItemCosCustom>().draggingStartFunc = draggingStartFunc;
			m_CostumeIconList[Cnt].GetComponent<CDragDropItemCosCustom>().draggingEndFunc = draggingEndFunc;
		}

		
		CAsMaterialWithWearColor Mat = null;

		for( int i=0;i<CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMaterialMax();i++ )
		{
			// Materials that are not CAsMaterialWithWearColor give null here and are skipped.
			Mat = CosParam.GetMaterial(i) as CAsMaterialWithWearColor;
			if( Mat == null )continue;

			MstWearThumb = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData( Mat.mst_wear_id , Idol.mst_class_id );

			GameObject IconObj = Instantiate(m_IconBase.gameObject) as GameObject;
			m_CostumeIconList.Add( IconObj.GetComponent<CCostumeIcon>() );
			
			int Cnt = m_CostumeIconList.Count-1;
			m_CostumeIconList[Cnt].m_Index = i;
			
			m_CostumeIconList[Cnt].m_Material = Mat;

			if( CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty( MstWearThumb ) == false )
			{
				m_CostumeIconList[Cnt].m_iIconResourceID = MstWearThumb.resource_id;
				m_CostumeIconList[Cnt].m_IconSpriteName = MstWearThumb.sprite_name;
			}
			else
			{
				Debug.LogError("[IconCreate] MstWear.icon null::"+Mat.mst_wear_id );
			}
				
			m_CostumeIconList[Cnt].m_ViewType = m_IconViewType;
			
			m_CostumeIconList[Cnt].SetNow( true );
			
			m_CostumeIconList[Cnt].gameObject.name = i.ToString()+"["+Mat.mst_wear_id.ToString()+"]:"+Mat.usr_wear_id[0]+"_";
			m_CostumeIconList[Cnt].gameObject.SetActive(false);

			m_CostumeIconList[Cnt].iconFlickFunc = IconFlickFunc;

			// D&Dイベント受け取り
			m_CostumeIconList[Cnt].GetComponent<CDragDropItemCosCustom>().draggingStartFunc = draggingStartFunc;
			m_CostumeIconList[Cnt].GetComponent<CDragDropItemCosCustom>().draggingEndFunc = draggingEndFunc;
			
		}

	}

	

	// ヘッダ含めカーソル送りのフリック使用不可だったので他のスクロールバーのアタッチしていたものをそのまま流用

	public void	IconFlickFunc( CCostumeIcon a_Icon,	Vector2	a_vecDist,	float	a_fTime	)
	{
		// Only quick flicks of 0.1 seconds or less count. Vertical travel must stay under 30 and
		// horizontal travel must exceed 10. A rightward flick (x above 10) goes to the previous
		// page, and a leftward one goes to the next page.
		if( a_fTime > 0.1f )return;
		
		float ThresholdX = 10;
		float ThresholdY = 30;

		if( Mathf.Abs(a_vecDist.y) < ThresholdY )
		{
			if( a_vecDist.x > ThresholdX )
			{
				SubPage();
				// A non-null icon means the flick came from an icon, so any drag copy under the
				// clone parent is released.
				if ( a_Icon != null ){ DeleteClone(); }
				
			}
			else if( a_vecDist.x < -ThresholdX )
			{			
				AddPage();
				if ( a_Icon != null ){ DeleteClone(); }
			}
		}
	}

	void DeleteClone()
	{
		//複製物のドラッグ中のため、それを破棄する
		GameObject[] clone = m_CloneParent.GetChildren( false );
		foreach( GameObject item in clone )
		{
			if (item.transform.parent != null && item.transform.parent.name == m_CloneParent.name)
			{
				item.GetComponent<CDragDropItemCosCustom>().Release();
			}
		}
	}
	
	public void UpdateIcon()
	{
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.SetNow( false );
		}
		
	}

	public void SetSelectWear( List<CAsWear>	a_Wear )
	{
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.SetSelectWear( a_Wear );
		}
	}
	
	public void SetSelectMaterial( List<CAsMaterial> a_Material )
	{
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.SetSelectMaterial( a_Material );
		}
	}

	/// <summary>
	/// Registers the display names for every category, costume type, status and direction value. It
	/// then adds the categories in the order costume type, status, direction; SearchCategoryIdx
	/// maps a category back to its position in that order.
	/// </summary>
	void SetupSortItem()
	{
		m_CosListSort.ClearCategoryList();
		for( int i=0;i<(int)CCostumeNewListSort.eSORT_CATEGORY.eMAX;i++ )
		{
			m_CosListSort.AddCategoryNameList( (CCostumeNewListSort.eSORT_CATEGORY)i);
		}
		for( int i=0;i<(int)CCostumeNewListSort.eSORT_COS_TYPE.eMAX;i++ )
		{
			m_CosListSort.AddCosTypeNameList( (CCostumeNewListSort.eSORT_COS_TYPE)i);
		}
		m_CosListSort.AddCategoryList(CCostumeNewListSort.eSORT_CATEGORY.eCOSTYPE);
		
		for( int i=0;i<(int)CCostumeNewListSort.eSORT_STATUS.eMAX;i++ )
		{
			m_CosListSort.AddStatusNameList( (CCostumeNewListSort.eSORT_STATUS)i);
		}
		m_CosListSort.AddCategoryList(CCostumeNewListSort.eSORT_CATEGORY.eSTATUS);
		
		for( int i=0;i<(int)CCostumeNewListSort.eSORT_UP_DOWN.eMAX;i++ )
		{
			m_CosListSort.AddUpDownNameList( (CCostumeNewListSort.eSORT_UP_DOWN)i) ;
		}
		m_CosListSort.AddCategoryList(CCostumeNewListSort.eSORT_CATEGORY.eUPDOWN);
	}
	
	
	void SetupPopupSort()
	{
		SetupSortItem();

		// Each entry gets its default from m_iDefaultIdxList at the same position, or 0 if the
		// list is shorter. Its active flag is taken from the matching sort label, so m_SortLabel
		// needs at least as many entries as InitParam.
		CPopupSort.PopupInitParam[] InitParam = m_CosListSort.SetUpSort();
		
		for( int i=0;i<InitParam.Length;i++ )
		{
			if( i < m_iDefaultIdxList.Count )
			{
				 InitParam[i].m_DefaultIndex =m_iDefaultIdxList[i];
			}
			else
			{
				InitParam[i].m_DefaultIndex =0;
			}
		}
		
		for( int i=0; i<InitParam.Length;i++ )
		{
			InitParam[i].m_Active = m_SortLabel[i].gameObject.activeSelf;
		}
		
		if(m_PopupSort != null )
		{
			List<EventDelegate> OkDelegate = new List<EventDelegate>();
			OkDelegate.Add( new EventDelegate( OnSortOKClick ) );
			
			m_PopupSort.Entry( InitParam , OkDelegate );
			m_PopupSort.Apply();
		}

		SetupLabel();
	}
	
	// ポップアップ開く通知
	public void	OnSortClick()
	{
		m_PopupSort.In( false );
	}

	public bool	IsPlayAnimationPopupSort()
	{
		return m_PopupSort.IsPlayingAnimation();
	}
	
	public void	OnSortOKClick()
	{
		UpdateDisp();
	}
	
	/// <summary>
	/// Cycles eNORMAL to eMATERIAL and back, switching every icon's view type and notifying
	/// modeChangeFunc before relaying out.
	/// </summary>
	public void	OnChangeMode()
	{
		m_eMode = (eMODE)((int)m_eMode+1);
		if( (int)m_eMode >= (int)eMODE.eMAX ){ m_eMode = eMODE.eNORMAL; }
		
		switch( m_eMode )
		{
		case eMODE.eNORMAL	:	m_IconViewType = CCostumeIcon.eVIEW_TYPE.eSTART;	break;
		case eMODE.eMATERIAL:	m_IconViewType = CCostumeIcon.eVIEW_TYPE.eMATERIAL;	break;
		}

		SetIconViewType( m_IconViewType );
		
		if( modeChangeFunc != null )
		{
			modeChangeFunc(m_eMode);
		}

		UpdateDisp();

		// This must come after UpdateDisp, because UpdateDisp rewrites the sort labels from the
		// popup; material mode then blanks them to "-".
		if( m_eMode == eMODE.eMATERIAL )
		{
			foreach( UILabel Label in m_SortLabel )
			{
				Label.text = "-";
			}
		}
	}
	
	void	ChangeModeName()
	{
		if( m_ModeLabel == null )return;
		
		switch( m_eMode )
		{
		case eMODE.eNORMAL		:	m_ModeLabel.text = "衣装棚";break;
		case eMODE.eMATERIAL	:	m_ModeLabel.text = "マイボックス";	break;
		}
	}
	
	/// <summary>
	/// Rebuilds the layout from the existing icons. It destroys the pages, re-sorts and re-attaches
	/// the icons, then returns to page 0 with the scroll view and clip offset reset to the origin.
	/// </summary>
	public void	UpdateDisp()
	{
		SetupLabel();

		AllIconParentRemove();
		
		SortProc();
		
		AttachIconToRoot();


		SetPage( 0 );

		m_ScrollView.transform.localPosition = new Vector3( 0 , 0 , 0 );
		m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2( 0 , 0 );
		m_ScrollCentor.Recenter();
	}
	
	void SetupLabel()
	{
		ChangeModeName();
		for( int i=0;i<m_SortLabel.Count;i++ )
		{
			m_SortLabel[i].text = m_PopupSort.GetPopupSortListName( i );
		}

	}
	
	/// <summary>
	/// Places each icon that passes the mode filter into the newest page's inner "Grid". In normal
	/// mode that means icons with a wear that pass CosTypeCheck, and in material mode icons with a
	/// material. A page object is created whenever the per-page counter wraps to 0, and each page
	/// is named with its list index.
	/// </summary>
	void	AttachIconToRoot()
	{
		m_iAttachCnt = 0;	//Attachした数だけカウント
		
		// 全数
		int iAllPageCnt = 0;
		int iCurPageCnt = 0;
	
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			switch(m_eMode)
			{
			case eMODE.eNORMAL	:
				if( Icon.m_Wear == null )continue;

				if( CosTypeCheck( Icon ) == false )continue;
				
				break;
			case eMODE.eMATERIAL	:
				if( Icon.m_Material == null )continue;
					
				break;

			}
			
			iAllPageCnt++;
			
			// 表示数ごとにページ追加
			if( iCurPageCnt == 0 )
			{
				GameObject PageObj = Instantiate( m_PageGridBase ) as GameObject;

				PageObj.name = m_PageGridList.Count.ToString();
				m_PageGridList.Add( PageObj );
			
				m_IconRoot.GetComponent<UIGrid>().AddChild( PageObj.transform );
						
				PageObj.transform.localPosition	= Vector3.zero;
				PageObj.transform.localRotation	= Quaternion.identity;
				PageObj.transform.localScale	= Vector3.one;
				
				PageObj.SetActive( true );
			}
			
			iCurPageCnt++;
			
			if( iCurPageCnt >= m_iDispMax )
			{
				iCurPageCnt = 0;
			}
					
			
			
			m_PageGridList[m_PageGridList.Count-1].FindDeep("Grid",true).GetComponent<UIGrid>().AddChild( Icon.transform );
			
			Icon.transform.localPosition	= Vector3.zero;
			Icon.transform.localRotation	= Quaternion.identity;
			Icon.transform.localScale		= Vector3.one;
			Icon.gameObject.SetActive( true );
			
			m_PageGridList[m_PageGridList.Count-1].FindDeep("Grid",true).GetComponent<CCostumeIconPage>().iconFlickFunc = IconFlickFunc;
		
			m_iAttachCnt++;	//Attachした数だけカウント
		}
	
		// Example with 25 placed icons: 25/12 = 2, remainder 1 adds a page, giving 3. Zero icons
		// still yields one page so SetPage's clamping stays valid.
		m_iPageMax = iAllPageCnt/m_iDispMax;
		if( (iAllPageCnt % m_iDispMax)>=1 ){ m_iPageMax++;}
		if( m_iPageMax == 0){ m_iPageMax++;}


		if( m_NoList != null )
		{
			if( m_iAttachCnt == 0 )
			{
				string sText = string.Empty;
				
				if( m_eMode == eMODE.eNORMAL )
				{
					sText = "表示できる衣装がありません。";
				}
				else if( m_eMode == eMODE.eMATERIAL )
				{
					sText = "表示できる素材がありません。";
				}

				if( m_NoListText != null )
				{
					m_NoListText.text = sText;
				}
				m_NoList.SetActive( true );
			}
			else
			{
				m_NoList.SetActive( false );
			}
		}



		// Grids are repositioned after all children are added so that each page and the page row
		// lay out once.
		foreach( GameObject Page in m_PageGridList )
		{
			Page.FindDeep("Grid",true).GetComponent<UIGrid>().Reposition();
		}

		m_IconRoot.GetComponent<UIGrid>().Reposition();

		//表示最適化

		foreach( GameObject obj in m_PageGridList )
		{
			// This uses the previous m_iPageSelect; UpdateDisp calls SetPage(0) afterwards, which
			// redoes this visibility for the new page.
			if( obj.name == (m_iPageSelect).ToString() ||
			    obj.name == (m_iPageSelect+1).ToString() ||
			    obj.name == (m_iPageSelect-1).ToString() )
			{
				obj.SetActive(true);
			}
			else
			{
				obj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps the selected costume-type index to a part filter. An index of -1 or 0 accepts
	/// everything. Indices 1 to 3 require part ids 2 to 4, index 4 accepts part ids 5 to 11, and
	/// indices 5 to 11 require the equal part id. Indices above 11 accept everything.
	/// </summary>
	bool		CosTypeCheck( CCostumeIcon a_Icon )
	{
		int iID = m_PopupSort.GetPopupSortListIndex( m_CosListSort.SearchCategoryIdx( CCostumeNewListSort.eSORT_CATEGORY.eCOSTYPE ) );
		if( iID == -1 )return true;
		
		switch(iID)
		{
		case 0:	//全部
				
			break;
		case 1:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 2 )return false;
			break;
			
		case 2:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 3 )return false;
			break;
			
		case 3:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 4 )return false;
			break;
			
		case 4:

			if( a_Icon.m_Wear.mst_wear_part_id < 5 ||
			   a_Icon.m_Wear.mst_wear_part_id > 11 )return false;
			break;
			
		case 5:

		    if( a_Icon.m_Wear.mst_wear_part_id != 5 )return false;
			break;
			
		case 6:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 6 )return false;
			break;
			
		case 7:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 7 )return false;

			break;
			
		case 8:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 8 )return false;
			break;
			
		case 9:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 9 )return false;
			break;
			
		case 10:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 10 )return false;
			break;
			
		case 11:
			
			if( a_Icon.m_Wear.mst_wear_part_id != 11 )return false;
			break;
			
		}
		return true;
	}
	
	/// <summary>
	/// Normal mode sorts by the chosen status key and reverses the result when the direction index
	/// is 1. Material mode always sorts ascending by master wear id.
	/// </summary>
	void SortProc()
	{
		switch( m_eMode )
		{
		case eMODE.eNORMAL	:
			
			int idx = m_PopupSort.GetPopupSortListIndex( m_CosListSort.SearchCategoryIdx( CCostumeNewListSort.eSORT_CATEGORY.eSTATUS ) );
			int iUpDownIndex =m_PopupSort.GetPopupSortListIndex( m_CosListSort.SearchCategoryIdx( CCostumeNewListSort.eSORT_CATEGORY.eUPDOWN ) );
			
			m_CostumeIconList.Sort( (CCostumeIcon a, CCostumeIcon b )=>{ return ItemSort( idx , a,b ); } );
			
			if( iUpDownIndex == 1 && m_CostumeIconList.Count >= 1 )
			{
				// ItemSort puts icons without a wear first; when the first entry is one of them,
				// the reversal starts at index 1 and leaves that entry in front.
				if( m_CostumeIconList[0].m_Wear == null )
				{	
					m_CostumeIconList.Reverse(1,(m_CostumeIconList.Count-1) );
				}
				else
				{
					m_CostumeIconList.Reverse();
				}
			}
			
			break;
		case eMODE.eMATERIAL:
			
			m_CostumeIconList.Sort( MaterialSort );
			break;
		}
	}
	
	
	/// <summary>
	/// a_iIdx selects the key: 0 wear name, 1 skill name, 2 skill level, 3 rarity, 4 genre, 5 wear
	/// level, 6 base_up. Any other value leaves the key result at 0, so ordering falls to the
	/// tie-breakers. Icons without a wear compare as smaller than icons with one.
	/// </summary>
	int ItemSort( int a_iIdx , CCostumeIcon a_a , CCostumeIcon a_b )
	{
		int iResult = 0;
		if( a_a.m_Wear != null && a_b.m_Wear != null )
		{
		
			switch( a_iIdx )
			{
			case 0:	iResult = string.Compare( a_a.m_sWearName , a_b.m_sWearName );						break;
			case 1:	iResult = string.Compare( a_a.m_sSkillName , a_b.m_sSkillName );					break;
			case 2: iResult = (a_a.m_Wear.skill_level_1).CompareTo(a_b.m_Wear.skill_level_1);			break;
			case 3: iResult = (a_a.m_Wear.mst_wear_rarity_id).CompareTo(a_b.m_Wear.mst_wear_rarity_id);	break;
			case 4: iResult = (a_a.m_iGenreID).CompareTo(a_b.m_iGenreID);								break;
			case 5:	iResult = (a_a.m_Wear.wear_status.level).CompareTo(a_b.m_Wear.wear_status.level);	break;
			case 6:	iResult = (a_a.m_Wear.wear_status.base_up).CompareTo(a_b.m_Wear.wear_status.base_up);break;
			}
			
			if( iResult == 0 )	iResult = (a_a.m_Wear.mst_wear_id).CompareTo(a_b.m_Wear.mst_wear_id);	//同じだったら若いID順
			
			if( iResult == 0 )
			{//同じだったら所持IDの若い順
				// usr_wear_id is text and must parse as a long, or long.Parse throws.
				long Acur = long.Parse( a_a.m_Wear.usr_wear_id );
				long Bcur = long.Parse( a_b.m_Wear.usr_wear_id );
				iResult = (Acur).CompareTo( Bcur );	
			}
		}
		else if( a_a.m_Wear != null )
		{
			iResult = 1;
		}
		else if( a_b.m_Wear != null )
		{
			iResult = -1;
		}
		return iResult;
	}


	/// <summary>
	/// Icons without a material sort before icons with one; two such icons compare equal.
	/// </summary>
	int MaterialSort( CCostumeIcon a_a , CCostumeIcon a_b )
	{
		int iResult = 0;
		if( a_a.m_Material != null && a_b.m_Material != null )
		{
			iResult = (a_a.m_Material.mst_wear_id).CompareTo(a_b.m_Material.mst_wear_id);
		}
		else if( a_a.m_Material != null )
		{
			iResult = 1;
		}
		else if( a_b.m_Material != null )
		{
			iResult = -1;
		}
		return iResult;
	}
	
	
	/// <summary>
	/// Used for re-layout: icons are kept, detached and hidden, while the page objects are
	/// destroyed immediately so new pages can reuse the same numeric names.
	/// </summary>
	void	AllIconParentRemove()
	{	
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.gameObject.transform.parent = null;
			Icon.gameObject.SetActive(false);
		}
		
		foreach( GameObject PageGrid in m_PageGridList )
		{
			PageGrid.transform.parent = null;
			DestroyImmediate( PageGrid );
		}
	
		m_PageGridList.Clear();
	}
	
	/// <summary>
	/// Full teardown: each icon is released and destroyed immediately along with every page,
	/// leaving both lists empty.
	/// </summary>
	void	AllIconDelete()
	{
		foreach( CCostumeIcon Icon in m_CostumeIconList )
		{
			Icon.gameObject.SetActive(true);
			Icon.gameObject.transform.parent = null;
			Icon.ReleaseIcon();
			DestroyImmediate( Icon.gameObject );
		}
		
		m_CostumeIconList.Clear();
		
		foreach( GameObject PageGrid in m_PageGridList )
		{
			PageGrid.transform.parent = null;
			DestroyImmediate( PageGrid );
		}
		
		m_PageGridList.Clear();
	}
	
	
	
	public int	GetPageMax(){ return m_iPageMax; }
	/// <summary>
	/// Returns a 1-based page number, while m_iPageSelect is 0-based.
	/// </summary>
	public int	GetPageNow(){ return m_iPageSelect+1; }
	
	public void UpdatePage( GameObject a_obj )
	{
		SetPage( int.Parse(a_obj.name) );
	}

	public void AddPage()
	{
		 SetPage( m_iPageSelect+1 );
		 // SetPage clamps the index, so on the last page this recenters on the same page.
		 m_ScrollCentor.CenterOn( m_PageGridList[m_iPageSelect].transform );
	}
	public void SubPage()
	{
		 SetPage( m_iPageSelect-1 );
		 m_ScrollCentor.CenterOn( m_PageGridList[m_iPageSelect].transform );
	}

	/// <summary>
	/// Example: with cellWidth 800 and page 2, the scroll view moves to x = -1600 and the clip
	/// offset to 1600, which matches the page's position in the row.
	/// </summary>
	public void JumpPage( int a_iPage )
	{
		SetPage( a_iPage );

		float	fWidth	  = m_IconRoot.GetComponent<UIGrid>().cellWidth;

		m_ScrollView.transform.localPosition = new Vector3(fWidth * -1f * a_iPage, 0, 0);
		m_ScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(fWidth * a_iPage, 0);

		m_ScrollCentor.Recenter();
	}

	

	/// <summary>
	/// Clamps the request to 0..m_iPageMax-1, for example 5 becomes 2 with three pages. It reports
	/// old minus new to pageChangeFunc, so moving from page 0 to page 1 sends -1, and keeps only
	/// the selected page and its neighbours active by matching their names.
	/// </summary>
	void SetPage(int a_iPage)
	{									  
		int iPageSelect = a_iPage;
	
		if( iPageSelect >= m_iPageMax  ){ iPageSelect =m_iPageMax-1; }
		else if( iPageSelect < 0 ){ iPageSelect = 0; }
		
		int iDiff =m_iPageSelect-iPageSelect;
		m_iPageSelect = iPageSelect;
		
		if( pageChangeFunc != null )
		{
			pageChangeFunc(iDiff);
		}
		
		foreach( GameObject obj in m_PageGridList )
		{
			if( obj.name == (m_iPageSelect).ToString() ||
				obj.name == (m_iPageSelect+1).ToString() ||
				obj.name == (m_iPageSelect-1).ToString() )
			{
				obj.SetActive(true);
			}
			else
			{
				obj.SetActive(false);
			}
		} 
	}
}
