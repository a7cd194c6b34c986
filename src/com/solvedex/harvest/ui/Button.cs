/*
 * A GUI button subclass whose click handler is overridden to do nothing.
 */
namespace com.solvedex.harvest.ui
{
    /// <summary>
    /// GUIボタン
    /// </summary>
    public class Button : UIButton
    {
		protected override void OnClick()
		{
		}
	}
}
