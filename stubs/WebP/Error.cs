// Stand-in for the WebP plug-in's Error codes.
namespace WebP
{
	public enum Error
	{
		Success,
		BadData,
	}
}
