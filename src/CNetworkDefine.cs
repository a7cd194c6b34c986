/// <summary>
/// Network constants named by the screens.
/// </summary>
public class CNetworkDefine
{
	public enum eAPI_METHOD
	{
		GET,
	}

	public const eAPI_METHOD API_METHOD_GET		= eAPI_METHOD.GET;
}
