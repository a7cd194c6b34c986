/*
 * Tapping runs base handling, then passes this panel's category number to the story top view.
 */
using UnityEngine;

public class CStoryTopPanel : CStoryPanelBase
{
	public CStoryTop m_StoryTop;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StoryTop.SetSelectedCategoary(m_iCategory);
    }
}
