using System;
using UnityEngine;

/// <summary>
/// デバイス管理クラス
/// </summary>
public class CDeviceManager : CMonoSingleton<CDeviceManager>
{
	//=============================================================================
	/**
 	* プロパティ変数
 	 **/
	//=============================================================================	
	private string		m_ModelName;			// モデル名
	private string		m_OSName;				// OS名
	private string		m_OSVersion;			// OSバージョン

	//=============================================================================
	/**
 	* 関数定義
 	 **/
	//=============================================================================	

	/// <summary>
	/// モデル名の取得
	/// </summary>
	/// <returns> モデル名 </returns>
	public string GetModelName()	{	return m_ModelName;	}

	/// <summary>
	/// OS名の取得
	/// </summary>
	/// <returns> OS名 </returns>
	public string GetOSName()	{	return m_OSName;	}

	/// <summary>
	/// OSバージョンの取得
	/// </summary>
	/// <returns> OSバージョン </returns>
	public string GetOSVersion()	{	return m_OSVersion;	}

	/// <summary>
	/// 開始
	/// </summary>
	private void Start()
	{
		// 初期更新
		UpdateDevice();
	}

	/// <summary>
	/// デバイス情報更新
	/// </summary>
	public void	UpdateDevice()
	{
		// モデル名取得
		m_ModelName = SystemInfo.deviceModel;

		// The OS string is split on single spaces; the code takes the first word as the name and
		// the third word as the version.
		string	os_info		= SystemInfo.operatingSystem;
		string[]	os_info_list = os_info.Split(' ');

		// With 2 or fewer words the problem is only logged; reading index 2 below then throws
		// IndexOutOfRangeException.
		if( os_info_list.Length <= 2 )
		{
			Debug.LogError("Target Operating System List Miss Match");
			for( int i = 0 ; i < os_info_list.Length ; i++ )
			{
				Debug.LogError(i+":"+os_info_list[i]);
			}
		}

		m_OSName	= os_info_list[0];
		// For an input like "A B 1.2" this gives the name "A" and the version "1.2"; the second
		// word is dropped.
		m_OSVersion = os_info_list[2];

		Debug.Log("OS:"+m_OSName);
		Debug.Log("Version:"+m_OSVersion);
	}
}
