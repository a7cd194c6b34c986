/*
 * Runs a resource download test end to end and shows its progress on screen. Update steps through
 * deleting both resource lists and resetting the counters, requesting server status, logging in,
 * then downloading the normal list and resources followed by the voice ones. Each wait step polls
 * until its request or download ends. While a download runs, its step copies the manager's counts
 * and sizes into the slot for that mode, and OnGUI prints them along with every file under the
 * resource list directory.
 */
using UnityEngine;
using CustomLitJson;
using System.IO;
using System.Text;

/*!
 * @brief リソース情報ダウンロードサンプル
 */
public class DownloadTestMain : MonoBehaviour
{
	int m_step = 0;

	private struct stDownloadInfo
	{
		public int m_downloadedNum;
		public int m_willNum;
		public ulong m_downloadedSize;
		public ulong m_willSize;
		public int m_sumNum;
		public ulong m_sumSize;
	}
	/// <summary>
	/// One entry per download mode, indexed by the mode's integer value; OnGUI labels only the
	/// first two.
	/// </summary>
	stDownloadInfo[] dl_info = new stDownloadInfo[(int)CDownloadManager.eDownload_Mode.eDM_NUM];

	CServerStatusRequest	m_ReqServerStatus	= new CServerStatusRequest();
	CExistingUserLoginRequest	m_ReqUserLogin	= new CExistingUserLoginRequest();

	/* Use this for initialization */
	void Start ()
	{
		//ログイン情報差し替え
		CLoginParam login = CParamManager.Instance.m_LoginParam; 
		login.PlayerID = "YOUR_PLAYER_ID";
		login.Password = "YOUR_PASSWORD";
		CParamManager.Instance.m_LoginParam = login;
	}
	
	/* Update is called once per frame */
	void Update()
	{
		switch( m_step )
		{
			case 0:	//リソースリスト削除
					CDownloadManager.Instance.DeleteResourceList( CDownloadManager.eDownload_Mode.eDM_NORMAL);
					CDownloadManager.Instance.DeleteResourceList( CDownloadManager.eDownload_Mode.eDM_VOICE);
					for (int i = 0; i < dl_info.Length; i++) 
					{
						dl_info[i] = new stDownloadInfo();
					}
					m_step++;
					break;
			case 1: //サーバーURLを取ります
					// The request is sent once here and waited on in the next step, so the login
					// in step 3 starts only after server status has ended.
					CNetworkManager.Instance.Request(m_ReqServerStatus, CNetworkManager.eComType.GET);
					m_step++;
					break;
			case 2: //サーバーURL取得完了待ち
					if (m_ReqServerStatus.IsRequestEnd()) 
					{
						m_step++;
					}
					break;
			case 3: //ログイン
					CNetworkManager.Instance.Request(m_ReqUserLogin, CNetworkManager.eComType.GET);
					m_step++;
					break;
			case 4: //ログイン完了待ち
					if (m_ReqUserLogin.IsRequestEnd()) 
					{
						m_step++;
					}
					break;
			case 5:	//通常リソースDL開始
					CDownloadManager.Instance.DownloadResourceListAndResource (CDownloadManager.eDownload_Mode.eDM_NORMAL);
					m_step++;
					break;
			case 6: //通常リソースDL完了待ち
					// Counters are copied on every frame of this step, including the frame where
					// the download ends, so the values left shown are the final ones.
					if( CDownloadManager.Instance.IsEnd( ))
					{
						Debug.Log( "Resource Success !" );
						m_step++;
					}
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_downloadedNum = CDownloadManager.Instance.GetUpdatedNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_willNum = CDownloadManager.Instance.GetWillUpdateNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_downloadedSize = CDownloadManager.Instance.GetUpdatedSize( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_willSize = CDownloadManager.Instance.GetWillUpdateSize( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_sumNum = CDownloadManager.Instance.GetUpdateSumNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_NORMAL].m_sumSize = CDownloadManager.Instance.GetUpdateSumSize( ) ;
					break;
			case 7:	//サウンドリソースDL開始
					// Step 8 reads the same manager getters into the voice slot, so the normal
					// slot keeps its last values.
					CDownloadManager.Instance.DownloadResourceListAndResource (CDownloadManager.eDownload_Mode.eDM_VOICE);
					m_step++;
					break;
			case 8: //サウンドリソースDL完了待ち
					if( CDownloadManager.Instance.IsEnd( ))
					{
						Debug.Log( "Voice Success !" );
						m_step++;
					}
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_downloadedNum = CDownloadManager.Instance.GetUpdatedNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_willNum = CDownloadManager.Instance.GetWillUpdateNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_downloadedSize = CDownloadManager.Instance.GetUpdatedSize( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_willSize = CDownloadManager.Instance.GetWillUpdateSize( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_sumNum = CDownloadManager.Instance.GetUpdateSumNum( ) ;
					dl_info[(int)CDownloadManager.eDownload_Mode.eDM_VOICE].m_sumSize = CDownloadManager.Instance.GetUpdateSumSize( ) ;
					break;
			// Final step: nothing more happens and the counters stay as last copied.
			case 9: //何もしていない
					break;
		}
	}

	public void OnGUI( )
	{
		StringBuilder sb = new StringBuilder( );
		string dirname = CDownloadManager.Instance.GetResourceListDirPath( );
		dirname = Path.GetDirectoryName(dirname);
        // The directory is listed recursively on every OnGUI call, so the list follows files as
        // they are written.
        string[] filePaths = CHTLoadResourceManager.GetInstance().DirectoryGetFilesPatternOption(dirname, "*.*", SearchOption.AllDirectories, "DownloadTestMain::OnGUI()");
		foreach( string path in filePaths )
		{
			sb.Append( "file:"+path+"\n" );
		}

		sb.Append( "step:" + m_step.ToString( ) + "\n" );
		string[] str_type = new string[]{
			"通常リソース",
			"サウンドリソース"
		};
		// Bounded by both arrays, so modes beyond the two labels are not printed.
		for (int i = 0; i < str_type.Length && i < dl_info.Length; i++)
		{
			sb.Append(str_type[i]+"ダウンロード済み数:" + dl_info[i].m_downloadedNum.ToString() + "\n");
			sb.Append(str_type[i]+"ダウンロード予定数:" + dl_info[i].m_willNum.ToString() + "\n");
			sb.Append(str_type[i]+"ダウンロード済みサイズ:" + dl_info[i].m_downloadedSize.ToString() + "\n");
			sb.Append(str_type[i]+"ダウンロード予定サイズ:" + dl_info[i].m_willSize.ToString() + "\n");
			sb.Append(str_type[i]+"ダウンロード総数:" + dl_info[i].m_sumNum.ToString() + "\n");
			sb.Append(str_type[i]+"ダウンロード総サイズ:" + dl_info[i].m_sumSize.ToString() + "\n");
		}
		
		// The box is 540 wide (250*2+40), while the label drawn over it is 1000 by 400.
		GUI.Box(new Rect(405, 5, 250 * 2 + 40, 250), string.Empty);
		GUI.Label(new Rect(410, 5, 1000, 400), sb.ToString());
	}
}
