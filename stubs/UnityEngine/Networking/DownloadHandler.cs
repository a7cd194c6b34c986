// Stand-in for the Unity engine's DownloadHandler: the bytes a UnityWebRequest received, as data and text.
namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal byte[] m_Data;

		public byte[] data { get { return m_Data; } }
		public string text { get { return m_Data == null ? null : System.Text.Encoding.UTF8.GetString(m_Data); } }
	}
}
