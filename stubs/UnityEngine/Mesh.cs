// Stand-in for the Unity engine's Mesh: its vertex data and blend-shape names, kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		internal readonly List<string> m_BlendShapes = new List<string>();

		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public int vertexCount { get { return vertices.Length; } }
		public int blendShapeCount { get { return m_BlendShapes.Count; } }

		public string GetBlendShapeName(int shapeIndex) { return m_BlendShapes[shapeIndex]; }
		public int GetBlendShapeIndex(string blendShapeName) { return m_BlendShapes.IndexOf(blendShapeName); }

		public void Clear()
		{
			vertices = new Vector3[0];
			normals = new Vector3[0];
			uv = new Vector2[0];
			colors = new Color[0];
			triangles = new int[0];
		}

		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}

		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
	}
}
