// Stand-in for the Unity engine's SkinnedMeshRenderer: its mesh, root bone, quality and blend-shape weights.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();

		public Mesh sharedMesh { get; set; }
		public Transform rootBone { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }

		public float GetBlendShapeWeight(int index) { float w; return m_Weights.TryGetValue(index, out w) ? w : 0f; }
		public void SetBlendShapeWeight(int index, float value) { m_Weights[index] = value; }
	}
}
