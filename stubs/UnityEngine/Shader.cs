// Stand-in for the Unity engine's Shader: a name; Find gives one of that name.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
}
