using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 不具合報告(クラッシュレポート)の窓口
/// <para>報告サービスはここに無いので、ユーザーとログを手元に残してコンソールへ出すだけです</para>
/// </summary>
public static class CBugTrace
{
	private static bool			s_bInit = false;					// 初期化済みか
	private static string		s_User = string.Empty;				// 報告に付けるユーザーID
	private static List<string>	s_LogList = new List<string>();		// 報告に付けるログ

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Init()
	{
		s_bInit = true;
		Debug.Log( "CBugTrace.Init" );
	}

	/// <summary>
	/// 報告に付けるユーザーIDの設定
	/// </summary>
	public static void SetUser( string a_User )
	{
		s_User = a_User;
	}

	/// <summary>
	/// 報告に付けるログの追加
	/// </summary>
	public static void Log( string a_Message )
	{
		s_LogList.Add( a_Message );
		Debug.Log( "CBugTrace: " + a_Message );
	}

	/// <summary>
	/// 設定されたユーザーID
	/// </summary>
	public static string GetUser()
	{
		return s_User;
	}
}
