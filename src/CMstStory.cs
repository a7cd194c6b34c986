/// <summary>
/// ストーリーマスター
/// </summary>
public class CMstStory
{
	/// <summary>
	///  ストーリーデータ
	/// </summary>
	public class CMstStoryData
	{
		public int	id;
		public int	mst_story_category_id;
		public int	mst_season_id;
		public int	mst_event_id;
		public int	mst_character_id;
		public int	mst_class_id;
		public string	category_title;
		public string	title;
		public string	sub_no;
		public string	subtitle;
		public int	total_word_num;
		public int	mst_condition_id;
		public int	script_resource_id;
		public int	script_word_resource_id;
		public int	auto_play_time;
		public int	mst_reward_type_id;
		public int	obj_id;
		public int	obj_num;
	}

	/// <summary>
	///  ストーリーデータ
	/// </summary>
	public CMstStoryData[] mst_story;

	/// <summary>
	/// Returns the title of the first row with the given id, or null when no row has it; there is
	/// no string.Empty fallback here.
	/// </summary>
	public string GetStoryTitle( int a_mst_story_id )
	{
		for( int i = 0 ; i < mst_story.Length ; i++ )
		{
			if( mst_story[i].id == a_mst_story_id )
			{
				return mst_story[i].title;
			}
		}

		return null;
	}

	/// <summary>
	/// Same id scan as GetStoryTitle, but it reads subtitle; null when the id is missing.
	/// </summary>
	public string GetStorySubTitle( int a_mst_story_id )
	{
		for( int i = 0 ; i < mst_story.Length ; i++ )
		{
			if( mst_story[i].id == a_mst_story_id )
			{
				return mst_story[i].subtitle;
			}
		}

		return null;
	}

	/// <summary>
	/// sub_no is kept as a string, so it is returned exactly as stored, with no number formatting;
	/// null when the id is absent.
	/// </summary>
	public string GetStorySubNo( int a_mst_story_id )
	{
		for( int i = 0 ; i < mst_story.Length ; i++ )
		{
			if( mst_story[i].id == a_mst_story_id )
			{
				return mst_story[i].sub_no;
			}
		}

		return null;
	}

}
