// Stand-in for the Unity engine's Texture: the size of an image; draws nothing.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width, m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}
}
