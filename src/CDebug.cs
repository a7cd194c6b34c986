using UnityEngine;

/// <summary>
/// デバッグ用ユーティリティ
/// </summary>
public static class CDebug
{
	/// <summary>
	/// 条件の確認: 成り立たなければ呼び出し元と共にエラーログを出す(処理は止めない)
	/// </summary>
	public static void Verify( bool a_bCondition )
	{
		if ( a_bCondition ) {
			return;
		}
		Debug.LogError( "CDebug.Verify failed\n" + System.Environment.StackTrace );
	}
}
