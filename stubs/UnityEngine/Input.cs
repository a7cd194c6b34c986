// Stand-in for the Unity engine's Input: no device; holds the touches, keys and mouse state that a host or
// test sets (SetTouches, SetKey, SetMouseButton, mousePosition), read back as the engine would give them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] s_Touches = new Touch[0];
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static int s_StateFrame;

		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		/** The touches of this frame (host and tests). */
		public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

		static void Age()
		{
			if (s_StateFrame == Time.frameCount) return;
			s_StateFrame = Time.frameCount;
			s_Down.Clear();
			s_Up.Clear();
		}

		/** Presses or releases a key (or Mouse0..2) for this frame (host and tests). */
		public static void SetKey(KeyCode key, bool pressed)
		{
			Age();
			if (pressed && s_Held.Add(key)) s_Down.Add(key);
			if (!pressed && s_Held.Remove(key)) s_Up.Add(key);
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { Age(); return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { Age(); return s_Up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
	}
}
