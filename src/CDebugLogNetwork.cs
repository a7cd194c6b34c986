using UnityEngine;

/// <summary>
/// LANDENEX.eMessageType.NETWORK用デバッグログコンポーネント
/// 通信の押下確認ダイアログボックスを兼ねる
/// </summary>
public class CDebugLogNetwork : CDebugLogBase
{
	/// <summary>
	/// ダイアログボックスのコールバック関数(デリゲート)
	/// </summary>
	public delegate void DialogCallback (int index, object arg);

	/// <summary>
	/// ※この関数は未実装
	/// Show()をしたAWP.eMessageTypeがNETWORKの場合に押下確認ダイアログボックスを表示
	/// 
	/// <para>参考</para>
	/// <para>CPopup.ePOPUP_TYPE.NONE 	  押下確認ボタンなし</para>
	/// <para>CPopup.ePOPUP_TYPE.YESNO 	  「Yes」「No」押下確認ボタンあり</para>
	/// <para>CPopup.ePOPUP_TYPE.OKCANCEL 「OK」「Cancel」押下確認ボタンあり</para>
	/// </summary>
	/// <param name="label">Label.</param>
	/// <param name="type">ダイアログボックスの押下確認ボタン</param>
	/// <param name="callback">ダイアログボックスのコールバック関数</param>
	/// <param name="arg">コールバック関数の引数</param>
	public void ShowDialog (string label, CPopup.ePOPUP_TYPE type, DialogCallback callback, object arg) {
	}

	/// <summary>
	/// LANDENEX.eMessageType.NETWORKの際のログ出力をする
	/// </summary>
	/// <param name="a_Ratio">画面解像度の比率</param>
	protected override void DrawDebugLog (float a_Ratio) {
	}
}
