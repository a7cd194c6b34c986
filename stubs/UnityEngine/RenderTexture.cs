// Stand-in for the Unity engine's RenderTexture: a render target with its size and format; nothing is
// drawn into it, so reading it gives its clear colour.
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		internal Color m_Color = Color.black;

		public static RenderTexture active { get; set; }

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
			this.format = format;
		}

		public bool Create() { return true; }
		public void Release() { }
	}
}
