// Stand-in for the Unity engine's TouchScreenKeyboard: a keyboard that shows no window; it keeps its text and
// flags (text, active, done, wasCanceled), which a host or test sets to type and close it. A text the host
// queued in StandInHost.Typing is typed into the open keyboard, and confirmed, half a second after it opened.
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
		float m_OpenedAt;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			s_Current = new TouchScreenKeyboard { text = text ?? "", active = true, type = keyboardType, m_OpenedAt = Time.time };
			return s_Current;
		}

		/** Each frame: the user's next text goes into the open keyboard, which closes with done. */
		internal static void Tick()
		{
			if (!visible || StandInHost.Typing.Count == 0 || Time.time < s_Current.m_OpenedAt + 0.5f) return;
			s_Current.text = StandInHost.Typing.Dequeue();
			s_Current.done = true;
		}
	}
}
