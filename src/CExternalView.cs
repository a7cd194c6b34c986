/*
 * Refreshes a status bar every frame with the device clock as HH:MM and a network icon chosen from
 * Unity's internet reachability. The icon changes only when reachability differs from the last
 * value seen.
 */
using UnityEngine;

/// <summary>
/// 時間等の外部表示クラス
/// </summary>
public class CExternalView : MonoBehaviour {

    public UILabel m_TimeLabel;                     // 時間を出力するラベル
    public UISprite m_GPSSprite;                    // GPS状態を出力するスプライト
    public UISprite m_NetState;                     // インターネット状態を表示

    // 通信状態変更フラグ
    private NetworkReachability m_BeforeNetState;

	// Use this for initialization
	void Start () {
        m_GPSSprite.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        System.DateTime dt = System.DateTime.Now;

        // 時間更新
        string strHour = string.Format("{0:D2}", dt.Hour);
        // D2 pads to two digits, so 9:05 becomes "09:05".
        string strMinute = string.Format("{0:D2}", dt.Minute);
        m_TimeLabel.text = strHour + ':' + strMinute;

        // 通信変更更新
        if (Application.internetReachability != m_BeforeNetState) {
            // m_BeforeNetState starts at the enum's default, NotReachable, so on the first frame
            // the icon is set only when the device is reachable.
            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    // 接続されていない
                    m_NetState.spriteName = "tex_07common_antena_02";
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    // 携帯電話回線（モバイル）で接続されている
                    m_NetState.spriteName = "tex_07common_antena_01";
                    break;
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    // Wi-Fiで接続されている
                    m_NetState.spriteName = "tex_07common_antena_03";
                    break;
            }
            // Resizes the widget to the native size of the new sprite.
            m_NetState.GetComponent<UIWidget>().MakePixelPerfect();

            m_BeforeNetState = Application.internetReachability;
        }
	}
}
