using System;

/// <summary>
/// Password reply for account transfer.
/// </summary>
[Serializable]
public class CAsTransitionPassword
{
	public			int		voice_download_flag;
	public			string	password;

	public CAsTransitionPassword()
	{
		voice_download_flag = 0;
		password			= string.Empty;
	}
}
