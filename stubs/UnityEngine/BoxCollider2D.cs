// Stand-in for the Unity engine's BoxCollider2D: a 2D box's size and offset, kept as set.
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
	}
}
