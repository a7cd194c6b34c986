/*
 * Fans one orientation choice out to the network-error, network, download-monitor and fade
 * managers, so all four switch screen mode together.
 */
using UnityEngine;

public class CManager : CMonoSingleton<CManager> {

	public void	SetScreenMode( bool a_bVertical )
	{
		if( a_bVertical )
		{
			// true selects eVERTICAL; each manager has its own eSCREEN_MODE enum, so the value is
			// picked per call rather than shared.
			CNetworkErrorManager.Instance.SetScreenMode( CNetworkErrorManager.eSCREEN_MODE.eVERTICAL );
			CNetworkManager.Instance.SetScreenMode( CNetworkManager.eSCREEN_MODE.eVERTICAL );
			CDownloadManagerMonitor.Instance.SetScreenMode( CDownloadManagerMonitor.eSCREEN_MODE.eVERTICAL );
			CFadeManager.Instance.SetScreenMode( CFadeManager.eSCREEN_MODE.eVERTICAL );
		}
		else
		{
			CNetworkErrorManager.Instance.SetScreenMode( CNetworkErrorManager.eSCREEN_MODE.eHORIZONTAL );
			CNetworkManager.Instance.SetScreenMode( CNetworkManager.eSCREEN_MODE.eHORIZONTAL );
			CDownloadManagerMonitor.Instance.SetScreenMode( CDownloadManagerMonitor.eSCREEN_MODE.eHORIZONTAL );
			CFadeManager.Instance.SetScreenMode( CFadeManager.eSCREEN_MODE.eHORIZONTAL );
		}
	}
}
