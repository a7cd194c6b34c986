/// <summary>
/// Which server a shop request is meant for; the lobby (API) server is the only one.
/// </summary>
public enum eHttpServerType
{
	eROBBY,
}
