// Stand-in for the Unity engine: the namespaces UnityEngine.Networking and UnityEngine.SceneManagement,
// which src/ names in using lines only (a namespace of a referenced assembly is seen through its types).
namespace UnityEngine.Networking { static class NamespaceMarker { } }
namespace UnityEngine.SceneManagement { static class NamespaceMarker { } }
