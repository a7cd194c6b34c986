// Stand-in for the Unity engine's MeshFilter: the mesh of an object (mesh gives its own copy, as the engine does).
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh m_Mesh;
		bool m_Own;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_Own = false; } }

		public Mesh mesh
		{
			get
			{
				if (!m_Own && m_Mesh != null) m_Mesh = (Mesh)m_Mesh.CloneAsset();
				if (m_Mesh == null) m_Mesh = new Mesh();
				m_Own = true;
				return m_Mesh;
			}
			set { m_Mesh = value; m_Own = true; }
		}
	}
}
