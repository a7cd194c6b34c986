/*
 * Holds the story list, the prologue and a selected story master ID. SetStoryParam replaces the
 * list from an untyped array. GetAsStoryFromMstID finds one story by master ID. GetAsStoryArray
 * filters the list by several optional criteria.
 */
using System.Collections.Generic;

public class CStoryParam
{
    /// <summary>
    /// -1 initially and again after Initialize; this class does not change it otherwise.
    /// </summary>
    public int m_SelectedStoryMstID = -1;

    private List<CAsStory> m_StoryParam = new List<CAsStory>();

    private CAsPrologue m_Prologue = new CAsPrologue();

	//==============================================================
	public CStoryParam()
	{
	}

	//==============================================================
	public void Initialize()
	{
        m_SelectedStoryMstID = -1;
        m_StoryParam.Clear();
		m_Prologue = new CAsPrologue();
	}

	public void SetPrologueParam ( CAsPrologue a_Param )
	{
		m_Prologue = a_Param;
	}
	public CAsPrologue GetPrologueParam()
	{
		return m_Prologue;
	}

    public void SetStoryParam( object[] a_ParamArray )
    {
        // The old list is cleared before the loop. The typed foreach casts each element, so an
        // element that is not a CAsStory throws InvalidCastException and leaves the list partly
        // filled.
        m_StoryParam.Clear();
        foreach( CAsStory data in a_ParamArray)
        {
            m_StoryParam.Add( data );
        }
    }
    /// <summary>
    /// MstIDからデータを取得
    /// </summary>
    /// <param name="a_mstID"></param>
    public CAsStory GetAsStoryFromMstID( int a_mstID )
    {
        CAsStory l_returnStory = null;

        // Returns the first story with the given master ID, or null if there is none.
        foreach( CAsStory l_story in m_StoryParam )
        {
            if( l_story.mst_story_id == a_mstID )
            {
                l_returnStory = l_story;
                break;
            }
        }

        return l_returnStory;
    }
	/// <summary>
	/// ストーリーの選択基準からストーリーを取得する
	/// </summary>
	public List<CAsStory> GetAsStoryArray( int a_iCategory = 0, int a_iClass = 0, string a_sTitle = "", string a_sStory = "", int a_iCharaID = 0 )
    {
		List<CAsStory> l_returnArray = new List<CAsStory>();
		for( int i=0; i < m_StoryParam.Count; i++ )
        {
			CAsStory l_story	= m_StoryParam[i];
			bool l_Category		= true;
			bool l_Class		= true;
			bool l_Title		= true;
			bool l_Story		= true;
			bool l_Chara		= true;

			// A filter left at 0 or an empty string matches anything. Filters that are set must
			// all hold, and title and subtitle must match exactly. For example, (2, 0, "", "", 5)
			// returns the stories with category 2 and character 5, in list order. No match gives
			// an empty list, never null.
			if( a_iCategory	!= 0 )			{ l_Category	= l_story.mst_story_category_id	== a_iCategory; }
			if( a_iClass	!= 0 )			{ l_Class		= l_story.mst_class_id			== a_iClass; }
			if( string.IsNullOrEmpty(a_sTitle) == false )		{ l_Title		= l_story.title					== a_sTitle; }
			if( string.IsNullOrEmpty(a_sStory) == false )		{ l_Story		= l_story.subtitle				== a_sStory; }
			if( a_iCharaID	!= 0 )			{ l_Chara		= l_story.mst_character_id		== a_iCharaID; }

			if( l_Category && l_Class && l_Title && l_Story && l_Chara )
			{
				l_returnArray.Add( l_story );
			}
		}
		
		return l_returnArray;
	}
}
