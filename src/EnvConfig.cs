using UnityEngine;

/***
 ** @file EnvConfig.cs
 **
 **  @brief コンフィグパラメータクラス.
 **/
public class EnvConfig
{
	/**
	 * @brief ドメイン
	 */
	public string ApiDomain  { get; set; }
	/// CDNドメイン
	public string CdnDomain  { get; set; }
	/// LIMITドメイン
	public string LimitDomain { get; set; }
	/// PRIVATEドメイン
	public string PrivateDomain  { get; set; }
}
