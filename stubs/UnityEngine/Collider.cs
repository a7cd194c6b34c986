// Stand-in for the Unity engine's Collider: a 3D shape that Physics.Raycast can hit.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/** The distance along the ray to this shape, or -1 when the ray misses it. */
		internal virtual float Hit(Ray ray) { return -1f; }
	}
}
