/// <summary>
/// The Network namespace is named in a using line of the home screen only; this keeps it in being.
/// </summary>
namespace Network
{
	internal static class CNetworkNamespace
	{
	}
}
