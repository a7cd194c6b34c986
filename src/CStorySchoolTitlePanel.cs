/// <summary>
/// Tapping sends this panel's label text as the selected school title, which reopens the school
/// view.
/// </summary>
public class  CStorySchoolTitlePanel : CStoryPanelBase
{
    public CStorySchool m_StorySchool;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StorySchool.SetSelectedTitlePanel(m_LabelObj.text);
    }
}
