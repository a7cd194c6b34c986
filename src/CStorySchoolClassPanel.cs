/// <summary>
/// Tapping selects this panel's category number as the school class and reopens the school view for
/// it.
/// </summary>
public class  CStorySchoolClassPanel : CStoryPanelBase
{
    public CStorySchool m_StorySchool;

    public override void ButtonTap()
    {
        base.ButtonTap();

		m_StorySchool.SetSelectedClassPanel(m_iCategory);
    }
}
