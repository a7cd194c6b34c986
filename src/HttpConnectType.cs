/// <summary>
/// How a screen asks CNetworkManager to connect; every kind goes through the remoting client.
/// </summary>
public enum HttpConnectType
{
	PROTOCOL,
}
