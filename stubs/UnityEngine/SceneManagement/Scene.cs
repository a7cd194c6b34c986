// Stand-in for the Unity engine's Scene: the name of a loaded scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name) { this.name = name; }

		public string name { get; private set; }
		public bool isLoaded { get { return name != null; } }
		public bool IsValid() { return !string.IsNullOrEmpty(name); }
	}
}
