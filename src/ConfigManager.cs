/*
 * Builds the string settings map the game reads by Tag name. Server values come from a "key=value"
 * text resource named after the project, domain values come from the per-environment set, and both
 * are merged into ConfigMap. Init runs the base setup, then the network manager's service setup,
 * then UpdateHostString. Value and GetHostString work only after that. The delegator override lets
 * the base SafetyExecuteFunction calls reach GetHostString, running Init first when needed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

/***
 ** @file ConfigManager.cs
 **
 **  @brief 上書き用のコンフィグファイルを読み込む.
 **/


//* このクラスに書かれているenumやconst文字は環境固有のものです.
//* プロジェクト固有開発を行う際は、このスクリプトの内容を書き換えて使用します.

public class ConfigManager : CManager<ConfigManager>
{
	private const string CONFIG_PARENT_PATH = "Config";
	/// <summary>
	/// Prepended by GetHostString to the ApiDomain value.
	/// </summary>
	private const string PROTOCOL = "http://";

    // パラメーター系
    public static readonly Dictionary<EnvType, string> m_environmentDictionary = new Dictionary<EnvType, string>();

	// スペルミス防止
	public enum Tag
	{
		/// <summary>
		/// Each member's ToString() is the exact key CreateConfigMap stores and Value looks up, so
		/// renaming a member changes the key callers must pass.
		/// </summary>
		Host,
		RetryCount,
		ConnectionTimeoutInSecond,
		TimeoutInSecond,
		ApiDomain,
		CdnDomain,
		PrivateDomain,
        LimitDomain,
	}
	[SerializeField]
	private EnvType targetEnv;
    private string host;
	
    /// <summary>
    /// Serialized, so a value set in the inspector replaces this default in SERVER_CONFIG_PATH.
    /// </summary>
    [SerializeField]
    private string PROJECT_NAME = "gl07";
    //直書き変数
	[SerializeField] 
    private EOutputLogLevel m_outputlogLevel;
    /// <summary>
    /// With the default name this gives "Config/gl07_server_config", a path Resources.Load resolves
    /// inside a Resources folder without a file extension.
    /// </summary>
    private string SERVER_CONFIG_PATH() { return "Config/"+PROJECT_NAME+"_server_config"; }

    public enum EFunctionList
    {
        /// <summary>
        /// Matches the case in GetExecuteOnlyFunctionDelegator. 0 is also the base default function
        /// ID, so an argument-less SafetyExecuteFunction&lt;string&gt;() returns the host string.
        /// </summary>
        GetHostString = 0,
    }

    //出力ログレベル
    public enum EOutputLogLevel
    {
        All,            //全てのログを出力
        NoNormalLog,    //ノーマルカラーのログ以外を出力
        OverWarining,   //警告以上のログを出力
        ErrorOnly,      //エラーのログのみを出力
        None,           //全てのログを出力しない
    }

	public enum EnvType
	{
		dev_1,
		dev_2,
		dev_3,
		stg_1,
		stg_2,
		stg_3,
		demo,
		prod,
	}

    /**
     **    @brief 設定されている環境を返す.
     */
    public EnvType GetEnvironmentType()
    {
        return targetEnv;
    }

    /**
     **    @brief 設定されている環境を返す. ConfigManagerが無ければデフォルト値を返す.
     */
    public static EnvType GetEnvironmentTypeStatic()
    {
        // Without a live singleton this logs an error and falls back to GetDefaultEnvironmentType,
        // so callers still get an EnvType.
        if (Instance != null)
        {
            return Instance.GetEnvironmentType();
        }
        Debug.LogError("ConfigManagerが見付からないのでデフォルト値を返します.");
        return GetDefaultEnvironmentType();
    }

    /**
     **    @brief プロジェクト名を返す.
     */
    public string GetProjectName()
    {
        return PROJECT_NAME;
    }

    /**
     **    @brief デフォルトの環境を返す.
     */
    public static EnvType GetDefaultEnvironmentType()
    {
        return EnvType.prod;
    }

    // コンフィグファイルから解析したキーと値を保存するディクショナリ
    // 対象のディクショナリへのアクセスには、Tagを使用します
    public Dictionary<string, string> ConfigMap { get; set; }

    /**
     **    @brief Managerの初期化.
     */
    public override void Init()
    {
        if (inited)
        {
            Log.Info(string.Format("初期化済みのため{0}の初期化処理をスキップします", typeof(ConfigManager)),Log.ERichTextColor.normal);
            return;
        }
		
        Log.Info("Start Init ConfigManager" ,Log.ERichTextColor.normal);
        // The base call applies the keep-across-scenes setting and already sets inited to true, so
        // a nested Init call during the steps below returns early instead of repeating them.
        base.Init();

        CMonoSingleton<CNetworkManager>.Instance.InitServerInitUCSSService();
        // Builds ConfigMap; until this runs ConfigMap is unset and Value cannot look anything up.
        UpdateHostString();

        //終了
        inited = true;

        Log.Info("End Init ConfigManager" ,Log.ERichTextColor.normal);
    }

	/**
	 * @brief	設定値を返す.
	 * @param  [in]	key コンフィグファイルに記載したKey.
	 */
	public string Value(string key)
	{
		string val = string.Empty;
        // Every Tag name is a key once the map is built, so a miss comes only from other strings;
        // it is logged and answered with string.Empty rather than null.
        if (ConfigMap.TryGetValue(key, out val))
        {
            return val;
        }
        else
        {
            Log.Error(string.Format("コンフィグファイルに指定されたキーで値が登録されていません。指定されたキー={0}" , key));
            return string.Empty;
        }
	}
	
	public void UpdateHostString() {
        // Replaces the whole map, so entries written through the public ConfigMap setter are lost,
        // and a null result from CreateConfigMap leaves ConfigMap null.
        ConfigMap = CreateConfigMap(targetEnv);
	}

    /**
     **    @brief サーバーのコンフィグセットを作成する.
     **    @return サーバーのコンフィグセット.
     */
    protected ServerConfig CreateServerConfig()
    {
        ServerConfig serverConfig = new ServerConfig();
        // Every server field starts empty, so each Tag key exists in the map even when the config
        // file does not set it.
        serverConfig.Host                       = string.Empty;
        serverConfig.RetryCount                 = string.Empty;
        serverConfig.ConnectionTimeoutInSecond  = string.Empty;
        serverConfig.TimeoutInSecond            = string.Empty;

        // 上書き用のコンフィグファイル(1行に "キー=値")
        TextAsset configFile = Resources.Load(SERVER_CONFIG_PATH()) as TextAsset;
        if (configFile != null)
        {
            // Splitting on '\n' alone leaves a trailing '\r' from Windows line endings, which the
            // Trim calls below remove.
            foreach (string line in configFile.text.Split('\n'))
            {
                // The limit of 2 keeps any further '=' in the value: "Host = a=b" gives key "Host"
                // and value "a=b", while a line with no '=' has one part and is skipped.
                string[] pair = line.Split(new char[] { '=' }, 2);
                // The key must match a public ServerConfig property name exactly, case included;
                // unknown keys are ignored, and a key repeated in the file keeps its last value.
                System.Reflection.PropertyInfo property = (pair.Length == 2) ? typeof(ServerConfig).GetProperty(pair[0].Trim()) : null;
                if (property != null)
                {
                    property.SetValue(serverConfig, pair[1].Trim(), null);
                }
            }
        }

        Log.Info(string.Format("Host={0}, RetryCount={1}, ConnectionTimeoutInSecond={2}, " +
                               "TimeoutInSecond={3}",
            serverConfig.Host,
            serverConfig.RetryCount,
            serverConfig.ConnectionTimeoutInSecond,
            serverConfig.TimeoutInSecond), 
          Log.ERichTextColor.normal);

        return serverConfig;
    }

	/**
	 **    @brief 環境固有のコンフィグセット作成する.
	 **    @return 環境固有のコンフィグセット.
	 */
	protected EnvConfig CreateEnvConfig( EnvType in_targetEnvironment ) {
        string env = string.Empty;

        //環境ファイルの生成
        EnvConfig envConfig = null;

        //アプリ用のデータを処理
        {
            envConfig = new EnvConfig();
            envConfig.ApiDomain = string.Empty;
            envConfig.CdnDomain = string.Empty;
            envConfig.LimitDomain = string.Empty;
            envConfig.PrivateDomain = string.Empty;
        }

        Log.Info(string.Format("ApiDomain={0}, CdnDomain={1}, PrivateDomain={2}",
            envConfig.ApiDomain,
            envConfig.CdnDomain,
            envConfig.PrivateDomain),
            Log.ERichTextColor.normal);

        return envConfig;
    }

	/**
	 **    @brief サーバーと環境のコンフィグを元に、Managerで必要なデータセットを作成する.
	 **    @param In serverConfig サーバー関連のコンフィグ.
	 **    @param In envConfig 環境毎のコンフィグ.
	 **    @return データセットマップ
	 */
    protected Dictionary<string, string> CreateConfigMap(ServerConfig in_serverConfig
                                    					, EnvConfig in_environmentConfig)
    {
        // Dictionary.Add throws on a duplicate key, so each Tag must be added only once.
        Dictionary<string, string> configMap = new Dictionary<string, string>();
        configMap.Add(Tag.Host.ToString(),                      in_serverConfig.Host    	);
        configMap.Add(Tag.RetryCount.ToString(),                in_serverConfig.RetryCount  );
        configMap.Add(Tag.ConnectionTimeoutInSecond.ToString(), in_serverConfig.ConnectionTimeoutInSecond);
        configMap.Add(Tag.TimeoutInSecond.ToString(),           in_serverConfig.TimeoutInSecond);

        configMap.Add(Tag.ApiDomain.ToString(),                 in_environmentConfig.ApiDomain);
        configMap.Add(Tag.CdnDomain.ToString(),                 in_environmentConfig.CdnDomain);
        configMap.Add(Tag.PrivateDomain.ToString(),             in_environmentConfig.PrivateDomain);
        configMap.Add(Tag.LimitDomain.ToString(),               in_environmentConfig.LimitDomain);

        return configMap;
    }
    protected Dictionary<string, string> CreateConfigMap( EnvType in_targetEnvironment ) {
        // サーバー系のデータを設定
        ServerConfig serverConfig                   = CreateServerConfig();

        // 環境系のデータを設定
        EnvConfig environmentConfig = CreateEnvConfig( in_targetEnvironment );
        if( environmentConfig == null ) {
            return null;
        }

        return CreateConfigMap(serverConfig, environmentConfig);
    }
    
    /**
    *   @brief	HostのStringを作成して返す
    *   @atention ApiDomainのみ使う感じになってます...
    */
    public string GetHostString()
    {
        // Reads through the singleton Instance rather than this object; a missing ApiDomain key
        // makes Value return string.Empty, leaving just the protocol prefix.
        host = PROTOCOL + Instance.Value(Tag.ApiDomain.ToString().Trim());
        
        return host;
    }
    
    /**
    *   @brief	ログの出力レベルを返す
    */
    public EOutputLogLevel GetOutputLogLevel()
    {
        return m_outputlogLevel;
    }

    /**
    *   @brief            実際に実行する処理が定義された関数を取得する
    *   @param [in] int   実行したい時の処理分岐を定義しておく
    */
    public override SafetyExecuteFunctionDelegator<BCValueType> GetExecuteOnlyFunctionDelegator<Val>(int in_functionId){
        switch (in_functionId) {
            // Every ID, listed or not, yields a CValueType<string>, so SafetyExecuteFunction must
            // be called with Val as string or its cast to CValueType<Val> fails.
            case (int)EFunctionList.GetHostString: return (in_argument) => { return new CValueType<string>(this.GetHostString()); };
        }

        //統合
        return (in_argument) => { return new CValueType<string>(this.GetHostString()); };
    }
}
