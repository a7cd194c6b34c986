/*
 * In rebuilds the list and shows its parent; Out hides it and closes the sort popup. SetSortType
 * stores a new order and rebuilds the list. SetupList clears the grid, fetches this category's
 * stories, sorts them and adds one row per distinct subtitle. The first story of each subtitle in
 * sorted order therefore supplies that row's chapter text and id. The selected panel holds the
 * text set through SetSelectedPanel until CStoryMain reads it and clears it with an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

//=================================================
//@Brief:並べ替えのできるストーリー一覧の基底.
//  Lists the stories of one category, one row per subtitle, in the chosen order; the sort popup
//  sets the order and the list is built again.
//=================================================
public class CStorySortBase : CStoryBase
{
	/// <summary>
	/// Any other cast value, eMAX included, sorts like eID_ASC.
	/// </summary>
	public enum eSORT_TYPE
	{
		eID_ASC = 0,		// ID順
		eID_DESC,			// ID逆順
		eCHARACTER,			// キャラクター順
		eMAX,
	}

	public CDynamicListParam	m_ListParam;
	public GameObject			m_SortPopup;		// 並べ替えポップアップ

	protected int		m_iCategory;
	protected string	m_sInAnimName = string.Empty;
	protected eSORT_TYPE	m_eSortType = eSORT_TYPE.eID_ASC;
	/// <summary>
	/// CStoryMain passes this value to GetAsStoryArray as the story filter.
	/// </summary>
	private string		m_sSelectedStory = string.Empty;

	public virtual void In()
	{
		SetupList();
		if( m_ListParam != null && m_ListParam.m_Parent != null ){
			m_ListParam.m_Parent.SetActive( true );
		}
		if( !string.IsNullOrEmpty( m_sInAnimName ) ){
			m_StoryMain.PlayAnimation( m_sInAnimName );
		}
	}

	public void Out()
	{
		if( m_ListParam != null && m_ListParam.m_Parent != null ){
			m_ListParam.m_Parent.SetActive( false );
		}
		CloseSortPopup();
	}

	protected virtual void SetupList()
	{
		if( m_ListParam == null || m_ListParam.m_Grid == null ){
			return;
		}
		DeleteAllChild( m_ListParam.m_Grid.transform );

		List<CAsStory> story_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray( m_iCategory, 0, string.Empty, string.Empty );
		switch( m_eSortType )
		{
		case eSORT_TYPE.eID_DESC:
			// Example: ids 5, 2, 9 become 9, 5, 2; eCHARACTER groups by character id, then by
			// story id within one character.
			story_list.Sort( ( a, b ) => b.mst_story_id - a.mst_story_id );
			break;
		case eSORT_TYPE.eCHARACTER:
			story_list.Sort( ( a, b ) => a.mst_character_id != b.mst_character_id ? a.mst_character_id - b.mst_character_id : a.mst_story_id - b.mst_story_id );
			break;
		default:
			story_list.Sort( ( a, b ) => a.mst_story_id - b.mst_story_id );
			break;
		}

		for( int i = 0; i < story_list.Count; ++i ){
			// Rows are keyed by subtitle, so a later story with the same subtitle adds no row.
			if( ExistDynamicList( m_ListParam, story_list[ i ].subtitle ) ){
				continue;
			}
			// The unread count covers every story that shares the subtitle, not only this one.
			int unread_num = m_StoryMain.GetUnreadNum( m_iCategory, 0, string.Empty, story_list[ i ].subtitle );
			string chapter = story_list[ i ].title + "　" + story_list[ i ].sub_no;
			SetDynamicListParam( m_ListParam, unread_num, chapter, story_list[ i ].subtitle, story_list[ i ].mst_story_id, story_list[ i ].total_word_num );
		}

		if( m_ListParam.m_ScrollView != null ){
			// The scroll is reset before the grid repositions its rebuilt children.
			m_ListParam.m_ScrollView.GetComponent<UIScrollView>().ResetPosition();
		}
		m_ListParam.m_Grid.GetComponent<UIGrid>().Reposition();
	}

	public int GetCategory()
	{
		return m_iCategory;
	}

	public void SetSelectedPanel( string a_sLabelText )
	{
		m_sSelectedStory = a_sLabelText;
	}

	public string GetSelectedPanel()
	{
		return m_sSelectedStory;
	}

	/// <summary>並べ替えポップアップを開く.</summary>
	public void CallPopupSortList()
	{
		if( m_SortPopup != null ){
			m_SortPopup.SetActive( true );
		}
	}

	/// <summary>Chosen in the sort popup: the list is built again in that order.</summary>
	public void SetSortType( int a_iType )
	{
		m_eSortType = (eSORT_TYPE)a_iType;
		CloseSortPopup();
		SetupList();
	}

	private void CloseSortPopup()
	{
		if( m_SortPopup != null ){
			m_SortPopup.SetActive( false );
		}
	}

	/// <summary>False: nothing left to close here, the caller may leave the list.</summary>
	public bool PressBackButton()
	{
		if( m_SortPopup != null && m_SortPopup.activeSelf ){
			CloseSortPopup();
			return true;
		}
		return false;
	}
}
