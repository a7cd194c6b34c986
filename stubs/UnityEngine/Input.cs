// Stand-in for the Unity engine's Input: no device; holds the touches, keys and mouse state that a host or
// test sets (SetTouches, SetKey with Mouse0..2 for the buttons, mousePosition), read back as the engine would
// give them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] s_Touches = new Touch[0];
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();

		public static Vector3 mousePosition { get; set; }

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		/** The touches of this frame (host and tests). */
		public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

		/** Presses or releases a key (or Mouse0..2): GetKeyDown/Up see it in the frame under way, or in the next one
		 *  when set between frames (host and tests). */
		public static void SetKey(KeyCode key, bool pressed)
		{
			int frame = StandInWorld.s_InFrame ? Time.frameCount : Time.frameCount + 1;
			if (pressed && s_Held.Add(key)) s_DownFrame[key] = frame;
			if (!pressed && s_Held.Remove(key)) s_UpFrame[key] = frame;
		}

		internal static void Reset()
		{
			s_Touches = new Touch[0];
			s_Held.Clear();
			s_DownFrame.Clear();
			s_UpFrame.Clear();
			mousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { int f; return s_DownFrame.TryGetValue(key, out f) && f == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { int f; return s_UpFrame.TryGetValue(key, out f) && f == Time.frameCount; }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
	}
}
