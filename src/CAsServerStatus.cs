/*
 * Serializable server status: an app version number, a timeout value and a URL.
 */
using System;

[Serializable]
public class CAsServerStatus
{
	public int		app_version;
	public int		timeout;
	public string	url;
	
	public CAsServerStatus()
	{
		app_version = 0;
		timeout		= 0;
		url			= string.Empty;
	}
}
