using UnityEngine;

/***
 ** @file ServerConfig.cs
 **
 **  @brief サーバー関連のコンフィグパラメータクラス.
 **/
public class ServerConfig
{
	/// ホスト
	public string Host  { get; set; }
	/// リトライ回数
	public string RetryCount  { get; set; }
	/// 接続タイムアウト(秒)
	public string ConnectionTimeoutInSecond { get; set; }
	/// タイムアウト(秒)
	public string TimeoutInSecond  { get; set; }
}
