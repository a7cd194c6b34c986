using UnityEngine;

/// <summary>
/// デバッグログ管理クラス
/// <para>ログの種類(CDebugLogBase の派生)ごとのコンポーネントを自分のオブジェクトに持ちます</para>
/// </summary>
public class CDebugLogManager : CMonoSingleton<CDebugLogManager>
{
	/// <summary>
	/// 指定した種類のログコンポーネントを取得(無ければ付ける)
	/// </summary>
	public T GetLog<T>() where T : CDebugLogBase
	{
		T log = GetComponent<T>();
		if ( log == null ) {
			log = gameObject.AddComponent<T>();
		}
		return log;
	}

	/// <summary>
	/// 指定した種類のログへ出力
	/// </summary>
	public void Log<T>( string a_Message ) where T : CDebugLogBase
	{
		GetLog<T>().Log( a_Message );
	}
}
