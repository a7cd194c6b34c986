using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// デバッグログコンポーネントの基底クラス
/// <para>種類ごとに派生し、受けたログを溜めてコンソールへも出します</para>
/// </summary>
public class CDebugLogBase : MonoBehaviour
{
	protected List<string> m_LogList = new List<string>();		// 溜めたログ

	/// <summary>
	/// ログの追加
	/// </summary>
	public void Log( string a_Message )
	{
		m_LogList.Add( a_Message );
		Debug.Log( "[" + GetType().Name + "] " + a_Message );
	}

	/// <summary>
	/// 溜めたログの取得
	/// </summary>
	public List<string> GetLogList()
	{
		return m_LogList;
	}

	/// <summary>
	/// 画面へのログ描画
	/// </summary>
	/// <param name="a_Ratio">画面解像度の比率</param>
	protected virtual void DrawDebugLog( float a_Ratio )
	{
	}
}
