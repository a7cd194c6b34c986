// Stand-in for the Unity engine's TouchScreenKeyboard: a keyboard that shows no window; it keeps its text and
// flags (text, active, done, wasCanceled), which a host or test sets to type and close it.
namespace UnityEngine
{
	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard s_Current;

		public static bool isSupported { get; set; } = true;
		public static bool visible { get { return s_Current != null && s_Current.active && !s_Current.done && !s_Current.wasCanceled; } }

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }
		public bool wasCanceled { get; set; }
		public TouchScreenKeyboardType type { get; private set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			s_Current = new TouchScreenKeyboard { text = text ?? "", active = true, type = keyboardType };
			return s_Current;
		}
	}
}
