/// <summary>
/// Names what the screen shows while a request is on the way.
/// </summary>
public class CNetworkMonitor
{
	public enum eNETWORK_NOW_TYPE
	{
		eNONE,
		eLOAD_NOW,
	}
}
