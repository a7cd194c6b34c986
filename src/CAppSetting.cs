/*
 * Holds app-wide settings as a singleton: fixed version and platform constants sent with requests,
 * server base URLs chosen by app type and build environment, session and resource counters, and a
 * client clock. The static URL properties read stAppType, which the AppType instance property
 * writes, so switching to review mode changes every URL read after it. The clock is seeded by
 * setCurrentTime with a given time and advanced by Update from the device clock. Update then
 * compares it with the last login time and raises IsDateChanged once the calendar day moves past
 * it.
 */
using System;

/// <summary>
/// Description of CAppSetting.
/// </summary>
public class CAppSetting : CMonoSingleton<CAppSetting>
{
	public enum AppTypes
	{
		kAppTypeRelease,
		kAppTypeReview,
		kAppTypeDebugReview,
	};
	
	//バージョン情報
	public const string kAPP_DISP_VERSION = "1.0.0";		//アプリケーションのバージョン(ディスプレイ表示用)
	public const int appVer = 1;							//アプリケーションバージョン(通信用)
	public const int os = 2;								//OS種別(通信用)
	public const string model = "Android";					//機種名(通信用)

	// Util
    public int account_seq = 1;

    public int player_seq = 1;

    private string _AppStoreURL = string.Empty;

    //---------------------------------------------------------
	//サーバーアドレス

	private const string RevServerUrl = "http://cdn1.test-server.example/amf/Amfphp/index.php";							// レビューサーバー
	private const string RevResourceServerUrl = "http://cdn1.test-server.example/amf/Amfphp/index.php";
	private const string RevCommonServerUrl = "http://cdn1.test-server.example/amf/";
	private const string RevCommonResourceServerUrl = "http://cdn1.test-server.example/amf/";
	
	/// <summary>
	/// Review mode returns the review base URL before the environment is looked up. Any other app
	/// type picks a base URL by the ConfigManager environment, and an environment with no case
	/// gives an empty string.
	/// </summary>
	public static string CommonServerUrl {
		get {
			if (stAppType == AppTypes.kAppTypeReview)
			{
				return RevCommonServerUrl;
			}

			ConfigManager.EnvType Type = ConfigManager.GetEnvironmentTypeStatic();
			switch (Type)
			{
			case ConfigManager.EnvType.dev_1:
				return "http://env1.test-server.example/amf/";
			case ConfigManager.EnvType.dev_2:
				return "http://env2.test-server.example/amf/";
			case ConfigManager.EnvType.dev_3:
				return "http://env3.test-server.example/amf/";
			case ConfigManager.EnvType.stg_1:
				return "http://env1.test-server.example/amf/";
			case ConfigManager.EnvType.stg_2:
				return "http://cdn1.test-server.example/amf/";
			case ConfigManager.EnvType.stg_3:
				return "http://stage.publisher-api.example/ver01_01_00/";
			case ConfigManager.EnvType.demo:
				return "https://demo.game-api.example/amf/";
			case ConfigManager.EnvType.prod:
				return "https://prod.game-api.example/amf/";
			}

			return string.Empty;
		}
		set {}
	}
	/// <summary>
	/// Uses the same environment table as CommonServerUrl but does not look at the app type, so
	/// review mode does not change it.
	/// </summary>
	public static string CommonResourceServerUrl {
		get {
			ConfigManager.EnvType Type = ConfigManager.GetEnvironmentTypeStatic();
			switch (Type)
			{
			case ConfigManager.EnvType.dev_1:
				return "http://env1.test-server.example/amf/";
			case ConfigManager.EnvType.dev_2:
				return "http://env2.test-server.example/amf/";
			case ConfigManager.EnvType.dev_3:
				return "http://env3.test-server.example/amf/";
			case ConfigManager.EnvType.stg_1:
				return "http://env1.test-server.example/amf/";
			case ConfigManager.EnvType.stg_2:
				return "http://cdn1.test-server.example/amf/";
			case ConfigManager.EnvType.stg_3:
				return "http://stage.publisher-api.example/ver01_01_00/";
			case ConfigManager.EnvType.demo:
				return "https://demo.game-api.example/amf/";
			case ConfigManager.EnvType.prod:
				return "https://prod.game-api.example/amf/";
			}

			return string.Empty;
		}
		set {}
	}
	/// <summary>
	/// Review mode returns a full review endpoint. Otherwise the script path is appended to
	/// CommonServerUrl, so an unmatched environment gives the path with no host in front.
	/// </summary>
	private static string privateServerUrl 
	{
		get {
			if (stAppType == AppTypes.kAppTypeReview)
			{
				return RevServerUrl;
			}
				return CommonServerUrl + "Amfphp/index.php";
		}
		set{}
	}

	/// <summary>
	/// Follows the same pattern as privateServerUrl, built on CommonResourceServerUrl.
	/// </summary>
	private static string privateResourceServerUrl 
	{
		get {
			if (stAppType == AppTypes.kAppTypeReview)
			{
				return RevServerUrl;
			}
			return CommonResourceServerUrl + "Amfphp/index.php";
		}
		set{}
	}
	
	public static string ServerUrl 
	{
		get {return privateServerUrl;}
		set {}
	}
	
	public static string ResourceServerUrl 
	{
		get {return privateResourceServerUrl;}
		set {}
	}

	/// <summary>
	/// Kept static so the static URL properties can read it. It stays release until AppType is set.
	/// </summary>
	private static AppTypes stAppType = AppTypes.kAppTypeRelease;
    
    //---------------------------------------------------------
	
	private int _server_app_version = 0;
	private int _session_id;
	private int _sequence = 0;
	
	private int _resVersion = 1;
	private int _resDataVersion = 0;
	private int _resVoiceVersion = 0;
	
	private DateTime _prevTime;
	private DateTime _currentTime = new DateTime();
    private DateTime _lastLoginTime = new DateTime();
	
	private bool _isDateChanged = false;
	
	private int _pushIdStatus = 0;
	private string PushId {get;set;}
	
	public int ServerAppVersion
	{
		set { _server_app_version = value; }
        get { return _server_app_version; }
	}
	
	public int SessionId
	{
		set { _session_id = value; }
        get { return _session_id; }
	}
	
	public int Sequence
	{
		set { _sequence = value; }
        get { return _sequence; }
	}

    public string AppStoreURL
    {
        get { return _AppStoreURL; }
        set { _AppStoreURL = value; }
    }
	
	public AppTypes AppType 
	{
		get { return stAppType; }
		set 
		{ 
			stAppType = value;
		}
	}
	
	public int ResVersion 
	{
		set { _resVersion = value; }
        get { return _resVersion; }
	}


	// デバッグ注意！
	// 他の箇所で参照できない様に、あえて static にしていません！
	// ResVersionを非静的にしたせいで、静的メソッドからの参照ができなくなったため、仕方なくここに配置。
	public int GetDebugResVersion()
	{
		return _resVersion;
	}

	public int ResDataVersion 
	{
		set { _resDataVersion = value; }
        get { return _resDataVersion; }
	}
	
	public int ResVoiceVersion
	{
		set { _resVoiceVersion = value; }
        get { return _resVoiceVersion; }
	}
	
	/// <summary>
	/// Stores the given time as the client clock and records the device time at that moment, which
	/// Update uses as the base for its elapsed-time delta.
	/// </summary>
	public void setCurrentTime(DateTime time)
	{
		_currentTime = time;
		_prevTime = DateTime.Now;
	}
	
	/// <summary>
	/// Write-only. checkDateChanged reads the value back through getLastLoginDateTime.
	/// </summary>
	public DateTime LastLoginTime 
	{
		set
		{
			_lastLoginTime = value;
		}
	}
	
	public bool IsDateChanged 
	{
		get { return _isDateChanged; }
		set { _isDateChanged = value; }
	}
	
	public int PushIdStatus 
	{
        get { return _pushIdStatus; }
		set { _pushIdStatus = value; }
	}
	
    public void Update()
    {
		// 時刻を現時刻に更新する
		DateTime currentTime = DateTime.Now;
		TimeSpan span = currentTime - _prevTime;
		// The whole seconds of the span are added. _prevTime moves only when there is at least
		// one whole second.
		long elapsedSeconds = (long)span.TotalSeconds;
		// Example: with 2.7 s elapsed, 2 s are added to both times, and the 0.7 s remainder stays
		// in the gap for the next call.
		if (elapsedSeconds > 0)
		{ 
			_currentTime += TimeSpan.FromSeconds(elapsedSeconds);
			_prevTime += TimeSpan.FromSeconds(elapsedSeconds);
		}
		
		// Once the flag is raised the check stops. The flag stays true until something sets
		// IsDateChanged back to false.
		if (!IsDateChanged)
		{
			checkDateChanged();
		}
	}
	
	// 日付変更を判定する
	private void checkDateChanged()
	{
		// Both fields start as new DateTime(), which equals new DateTime(0). These guards
		// therefore skip the check until setCurrentTime and LastLoginTime have both supplied
		// values.
		if (_currentTime == new DateTime(0))
		{
			return;
		}
		
		if (_lastLoginTime == new DateTime(0))
		{
			return;
		}
		
		int currentYear = getCurrentDateTime().Year;
		int currentDayOfYear = getCurrentDateTime().DayOfYear;
		
		int lastLoginYear = getLastLoginDateTime().Year;
		int lastLoginDayOfYear = getLastLoginDateTime().DayOfYear;
		
		// Compares calendar days, not elapsed hours. Day 1 of a later year passes the year test,
		// and day 40 against day 39 of the same year passes the day test. A current time on or
		// before the login day never sets the flag.
		if (currentYear > lastLoginYear || 
			currentYear == lastLoginYear && currentDayOfYear > lastLoginDayOfYear)
		{
			IsDateChanged = true;
		}
	}
	
	public DateTime getCurrentDateTime()
	{
		return _currentTime;
	}
	
	public DateTime getLastLoginDateTime()
	{
		return _lastLoginTime;
	}
}
