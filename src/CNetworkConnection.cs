/// <summary>
/// Connection kinds; a screen casts one to int and hands it to CNetworkManager.Request, which takes
/// that int as the retry count.
/// </summary>
public class CNetworkConnection
{
	public enum eCONNECT_TYPE
	{
		API_SERVER,
		DATA_SERVER,
		BATTLE_SERVER,
	}
}
