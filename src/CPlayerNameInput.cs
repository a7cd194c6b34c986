/*
 * Drives a player-name entry screen as a frame-by-frame state machine. Update polls the mobile
 * keyboard, the name window and a popup, and advances m_iProgress only when the awaited condition
 * holds. A name confirmed with Yes sets m_bEnd for outside code to read, and an empty name shows
 * an error popup and then restarts the screen through Disp.
 */
using UnityEngine;

public class CPlayerNameInput : MonoBehaviour
{
    public CMobileKeyboard m_Keyboard;                      // 携帯キーボード
    public CPopup m_Popup;                                  // ポップアップ
    public CWindowBase m_NameInputWindow;                   // ウィンドウ

    public GameObject m_BackRoot;					        // UIルート

    /// <summary>
    /// Holds an ePROGRESS value as an int; the default 0 is eKEYBOARD_END_WAIT.
    /// </summary>
    int m_iProgress;                                        // 処理進行
    /// <summary>
    /// Step within NameCheck, from 0 to 4; Disp and case 4 reset it to 0.
    /// </summary>
    int m_iSubProgress;                                     // サブ処理進行

    private string m_sEditName = string.Empty;              // 編集中の名前
    public UILabel m_InputLabel;                            // インプットラベル

    [HideInInspector]
    public bool m_bEnd;                                     // 処理終了

    // 処理進行(メイン)
    private enum ePROGRESS
    {
        eKEYBOARD_END_WAIT = 0,
        eNAME_CONFI,
        eNAME_YES_NO,
        eNAME_NO_RETURN,
        eNAME_CHECK,
        eEND,
    };

    // Use this for initialization
    public void Start()
    {
    }

    // モバイル文字列入力	処理
    public void OnNameInputClick()
    {
        // Opens the keyboard with an empty starting string; Update reads its result while in the
        // keyboard wait state.
        m_Keyboard.Create(18, string.Empty, false, TouchScreenKeyboardType.Default);
    }

    // Update is called once per frame
    void Update()
    {
        switch (m_iProgress)
        {
            case (int)ePROGRESS.eKEYBOARD_END_WAIT:
                {
                    // Copies the keyboard text on every frame that isEnd returns true, but never
                    // leaves this state; only OnInputWinButtonClick moves on to the name check.
                    if (m_Keyboard.isEnd())
                    {
                        m_sEditName = m_Keyboard.m_InputStr;
                        m_InputLabel.text = m_sEditName;
                    }
                }
                break;
            case (int)ePROGRESS.eNAME_CHECK:
                {
                    NameCheck();
                }
                break;
            case (int)ePROGRESS.eNAME_CONFI:
                {
                    if (m_NameInputWindow.IsPlayingAnimation())
                    {
                        // Creating the popup and switching state in the same frame means the popup
                        // is built only once.
                        m_Popup.Create(m_sEditName + "でよろしいですか？", CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);
                        m_Popup.PlayViewAnimation(true);

                        m_iProgress = (int)ePROGRESS.eNAME_YES_NO;
                    }
                }
                break;
            case (int)ePROGRESS.eNAME_YES_NO:
                {
                    // A frame with no button pressed leaves the state unchanged. OK leads to eEND,
                    // and No leads to reopening the window.
                    if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_Popup.PlayViewAnimation(false);
                        m_iProgress = (int)ePROGRESS.eEND;
                    }
                    else if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO)
                    {
                        m_Popup.PlayViewAnimation(false);
                        m_iProgress = (int)ePROGRESS.eNAME_NO_RETURN;
                    }
                }
                break;
            case (int)ePROGRESS.eNAME_NO_RETURN:
                {
                    if (m_Popup.IsPlayingAnimation())
                    {
                        // Reopens the window and goes back to the keyboard wait, keeping the
                        // previous name.
                        m_NameInputWindow.PlayAnimation(true);
                        m_iProgress = (int)ePROGRESS.eKEYBOARD_END_WAIT;
                    }
                }
                break;
            case (int)ePROGRESS.eEND:
                {
                    if (m_Popup.IsPlayingAnimation())
                    {
                        // Update keeps running in eEND, so this flag stays set once the condition
                        // is met.
                        m_bEnd = true;
                    }
                }
                break;
        }
    }

    // 名前のチェック
    void NameCheck()
    {
        // Step 0 checks the name, 1 waits for OK, 2 waits on the popup, 3 restarts the screen, and
        // 4 hands over to the confirmation.
        switch (m_iSubProgress)
        {
            case 0:
                {
                    if (m_NameInputWindow.IsPlayingAnimation())
                    {
                        // 名前が設定されていなかった
                        if (string.IsNullOrEmpty(m_sEditName))
                        {
                            var str = "名前が入力されていません。\n※名前は１～８文字で入力してください";
                            m_Popup.Create(str, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK);
                            m_Popup.PlayViewAnimation(true);
                            ++m_iSubProgress;
                        }
                        // 名前設定OK
                        else
                        {
                            // eNAME_CHECK equals 4, so the next frame runs case 4 and skips the
                            // error popup.
                            m_iSubProgress = (int)ePROGRESS.eNAME_CHECK;
                        }
                    }
                }
                break;
            case 1:
                {
                    if (m_Popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK)
                    {
                        m_Popup.PlayViewAnimation(false);
                        ++m_iSubProgress;
                    }
                }
                break;
            case 2:
                {
                    if (m_Popup.IsPlayingAnimation())
                    {
                        ++m_iSubProgress;
                    }
                }
                break;
            case 3:
                {
                    // Disp resets both counters to 0, so after the error popup the flow returns to
                    // the keyboard wait with the window reopened, and case 4 is not reached this
                    // way.
                    Disp();
                }
                break;
            case 4:
                {
                    m_iProgress = (int)ePROGRESS.eNAME_CONFI;
                    m_iSubProgress = 0;
                }
                break;
        }
    }

    // 編集名前取得
    public string GetEditName()
    {
        return m_sEditName;
    }

    // 機能の開始
    public void Disp()
    {
        // データの初期化 
        m_bEnd = false;
        // Setting 0 here selects eKEYBOARD_END_WAIT. m_sEditName is not cleared, so an earlier
        // entry stays shown.
        m_iProgress = 0;
        m_iSubProgress = 0;

        // ------- プログラムでの設定を行います ------- 
		m_BackRoot.SetActive(true);

        m_NameInputWindow.PlayAnimation(true);
    }

    // ウィンドウボタン入力
    public void OnInputWinButtonClick()
    {
        m_NameInputWindow.PlayAnimation(false);
        // m_iSubProgress is not reset here. It relies on being 0 already, from Disp or from
        // NameCheck's case 4.
        m_iProgress = (int)ePROGRESS.eNAME_CHECK;
    }
}
