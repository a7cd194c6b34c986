/*----------------------------------------------------------------------------------------*/
/// <summary>
/// 端末の通知のラッパー
/// ローカル通知(元気回復など)の登録と解除、リモート通知の登録と解除を行います
/// </summary>
public class CPushNotification
{
	/// <summary>
	/// 通知の開始 (シーン開始時)
	/// </summary>
	public void InitializeNotification()
	{
		LocalNotification.Open();
	}

	/// <summary>
	/// 通知の終了 (シーン終了時)
	/// </summary>
	public void FinalizeNotification()
	{
		LocalNotification.Close();
	}

	/// <summary>
	/// リモート通知の登録
	/// </summary>
	/// <returns>登録が終わったら true (終わるまで毎フレーム呼ぶ)</returns>
	public bool Register()
	{
		return LocalNotification.RegisterRemote();
	}

	/// <summary>
	/// リモート通知の解除
	/// </summary>
	/// <returns>解除が終わったら true (終わるまで毎フレーム呼ぶ)</returns>
	public bool UnRegister()
	{
		return LocalNotification.UnregisterRemote();
	}

	/// <summary>
	/// ローカル通知の登録
	/// </summary>
	/// <param name="a_Title">タイトル</param>
	/// <param name="a_Message">本文</param>
	/// <param name="a_lSeconds">今から何秒後に通知するか</param>
	/// <param name="a_iBadge">バッジの数</param>
	public void LocalPushRegister( string a_Title, string a_Message, long a_lSeconds, int a_iBadge )
	{
		LocalNotification.Schedule( a_Title, a_Message, a_lSeconds, a_iBadge );
	}

	/// <summary>
	/// ローカル通知を全て解除
	/// </summary>
	public void LocalPushUnRegister()
	{
		LocalNotification.CancelAll();
	}
}
/*----------------------------------------------------------------------------------------*/
