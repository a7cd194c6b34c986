// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout): draws nothing; no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static bool Button(Rect position, string text) { return false; }
	}

	public static class GUILayout
	{
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
	}

	public sealed class GUILayoutOption
	{
	}
}
