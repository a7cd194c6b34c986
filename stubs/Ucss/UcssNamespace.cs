// Stand-in for the remoting client's UCSS namespace: two screens name it in a using line only, so it
// holds just this marker.
namespace UCSS
{
	internal static class UcssNamespace
	{
	}
}
