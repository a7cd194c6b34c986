/*
 * Checks CStoryParam's filtered list and its lookup by master id on three built stories.
 */
using System.Collections.Generic;
using Xunit;

public class StoryParamTests
{
	private static CAsStory Story( int a_iId, int a_iCategory, int a_iChara )
	{
		CAsStory story = new CAsStory();
		story.mst_story_id = a_iId;
		story.mst_story_category_id = a_iCategory;
		story.mst_character_id = a_iChara;
		return story;
	}

	[Fact]
	public void StoryListFiltersByEveryCriterionGivenAndFindsById()
	{
		CStoryParam param = new CStoryParam();
		param.SetStoryParam( new object[] { Story( 1, 1, 10 ), Story( 2, 1, 20 ), Story( 3, 2, 10 ) } );

		// Of the three, only story 1 has both category 1 and character 10.
		List<CAsStory> list = param.GetAsStoryArray( 1, 0, "", "", 10 );

		Assert.Single( list );
		Assert.Equal( 1, list[0].mst_story_id );
		Assert.Equal( 3, param.GetAsStoryArray().Count );
		Assert.Equal( 3, param.GetAsStoryFromMstID( 3 ).mst_story_id );
		// An id that no story has gives null.
		Assert.Null( param.GetAsStoryFromMstID( 9 ) );
	}
}
