// Stand-in for the Unity engine's CapsuleCollider: its shape values, tested by Physics.Raycast as a sphere
// of its radius around its centre.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override float Hit(Ray ray)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - radius * radius;
			float disc = b * b - q;
			if (disc < 0f) return -1f;
			float t = -b - Mathf.Sqrt(disc);
			if (t < 0f) t = -b + Mathf.Sqrt(disc);
			return t < 0f ? -1f : t;
		}
	}
}
