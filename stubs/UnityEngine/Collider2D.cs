// Stand-in for the Unity engine's Collider2D: a 2D shape's offset and flags.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
	}
}
