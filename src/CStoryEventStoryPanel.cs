/// <summary>
/// After the base tap handling, records this panel's label text as the selected event story.
/// </summary>
public class  CStoryEventStoryPanel : CStoryPanelBase
{
    public CStoryEvent m_StoryEvent;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StoryEvent.SetSelectedStoryPanel(m_LabelObj.text);
    }
}
