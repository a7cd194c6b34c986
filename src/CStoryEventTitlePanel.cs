/*
 * After base tap handling, passes this panel's label text as the selected event title, which
 * reopens the event view.
 */
using UnityEngine;

public class CStoryEventTitlePanel : CStoryPanelBase
{
	public CStoryEvent m_StoryEvent;

    public override void ButtonTap()
    {
        base.ButtonTap();

		m_StoryEvent.SetSelectedTitlePanel(m_LabelObj.text);
    }
}
