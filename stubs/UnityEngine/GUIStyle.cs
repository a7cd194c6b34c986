// Stand-in for the Unity engine's GUIStyle and GUIStyleState: font size and colours, kept as set.
namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}
}
