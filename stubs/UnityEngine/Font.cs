// Stand-in for the Unity engine's Font: a named font; renders nothing.
namespace UnityEngine
{
	public sealed class Font : Object
	{
	}
}
