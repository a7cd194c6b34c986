// Stand-in for the Unity engine (UnityEngine.Object): the base of every engine object. Not the engine.
namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}
}
