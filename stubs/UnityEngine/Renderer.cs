// Stand-in for the Unity engine's Renderer: its materials (material gives this renderer's own copy, as the
// engine does) and its enabled flag; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Shared = new Material[0];
		bool m_Own;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
			set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; }
		}

		public Material[] sharedMaterials { get { return (Material[])m_Shared.Clone(); } set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_Own = false; } }

		public Material material
		{
			get { OwnCopies(); return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get { OwnCopies(); return (Material[])m_Shared.Clone(); }
			set { sharedMaterials = value; m_Own = true; }
		}

		void OwnCopies()
		{
			if (m_Own) return;
			m_Own = true;
			for (int i = 0; i < m_Shared.Length; i++)
				if (m_Shared[i] != null) m_Shared[i] = new Material(m_Shared[i]) { name = m_Shared[i].name + " (Instance)" };
		}
	}
}
