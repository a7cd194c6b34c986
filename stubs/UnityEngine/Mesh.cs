// Stand-in for the Unity engine's Mesh: its vertices, uv and blend-shape names, kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		internal readonly List<string> m_BlendShapes = new List<string>();

		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int vertexCount { get { return vertices.Length; } }
		public int blendShapeCount { get { return m_BlendShapes.Count; } }

		public string GetBlendShapeName(int shapeIndex) { return m_BlendShapes[shapeIndex]; }

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
		}
	}
}
