// Stand-in for the phone's clipboard (the native clipboard plug-in component): keeps the text that
// was copied, one clipboard for the whole device; pastes nowhere.
using UnityEngine;

public class ClipboardObject : MonoBehaviour
{
	/// <summary>The text on the device's clipboard.</summary>
	public static string Text { get; private set; }

	public void SetText( string a_Text )
	{
		Text = a_Text;
	}
}
