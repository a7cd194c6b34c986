/// <summary>
/// Tapping forwards this panel's label text to the idol story view as its selection.
/// </summary>
public class  CStoryIdolPanel : CStoryPanelBase
{
    public CStoryIdol m_StoryIdol;

    public override void ButtonTap()
    {
        base.ButtonTap();

        m_StoryIdol.SetSelectedPanel(m_LabelObj.text); 
    }
}
