/// <summary>
/// Tapping records this panel's label text as the selected school story; no list changes.
/// </summary>
public class  CStorySchoolStoryPanel : CStoryPanelBase
{
    public CStorySchool m_StorySchool;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StorySchool.SetSelectedStoryPanel(m_LabelObj.text);
    }
}
