/*
 * Tapping runs base handling, then asks the idol story view to open its sort popup.
 */
using UnityEngine;

public class CStoryIdolSortButton : CStoryPanelBase
{
	public CStoryIdol m_StoryIdol;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StoryIdol.CallPopupSortList();
	}
}
