/// <summary>
/// Pairs CAsStoryEvent and CAsStory arrays, both starting null.
/// </summary>
public class CAsGetStoryList
{
    public CAsStoryEvent[] story_event_list;
    public CAsStory[] story_list;

    public CAsGetStoryList()
    {
        this.story_event_list = null;
        this.story_list = null;
    }
}
