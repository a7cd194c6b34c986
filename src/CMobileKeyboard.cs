using UnityEngine;

/// <summary>
/// Wraps TouchScreenKeyboard, cuts input to a length limit, and sets isEnd when input is confirmed,
/// cancelled or closed.
/// </summary>
public class CMobileKeyboard : MonoBehaviour 
{
	/// <summary>
	/// 入力制限文字数
	/// </summary>
    private int m_iLimitedLength;

	/// <summary>
	/// 開始状態
	/// </summary>
    private bool m_bStart;

	/// <summary>
	/// 終了状態
	/// </summary>
    private bool m_bEnd;

	/// <summary>
	/// 自動補正フラグ
	/// </summary>
	private bool m_bParamAutocorrection = true;

	/// <summary>
	/// セキュア化フラグ
	/// </summary>
	private bool m_bParamSecure;

	/// <summary>
	/// ユーザに向けて警告を出すフラグ
	/// </summary>
	private bool m_bParamAlert;

	/// <summary>
	/// 説明文
	/// </summary>
	private string m_ParamTextPlaceholder = string.Empty;

	/// <summary>
	/// 初期表示文字列
	/// </summary>
    private string m_InitStr = string.Empty;

	/// <summary>
	/// 進捗
	/// </summary>
    private int m_iProgress = 0;

	/// <summary>
	/// unity標準キーボード動作用
	/// </summary>
    private TouchScreenKeyboard m_Keyboard = null;

	/// <summary>
	/// 入力結果
	/// </summary>
    [HideInInspector]
	public string m_InputStr = string.Empty;

	/// <summary>
	/// キーボードを生成
	/// </summary>
	/// <param name="a_iLimitedLength"> 制限文字数 </param>
	/// <param name="a_InitText"> 初期文字列 </param>
	/// <param name="a_MultiLine"> 複数行入力可能フラグ </param>
	/// <param name="a_type"> キーボードの種類 </param>
    public void Create(int a_iLimitedLength, string a_InitText = "", bool a_MultiLine = false, TouchScreenKeyboardType a_type = TouchScreenKeyboardType.Default )
    {
        // Resets the state machine so Update waits again for the keyboard to show before it
        // applies the limit.
        m_iProgress = 0;

        m_InitStr = a_InitText;
        // m_InputStr holds the starting text until input ends, so reading it early gives the
        // initial value.
        m_InputStr = m_InitStr;

        // 文字制限
        m_iLimitedLength = a_iLimitedLength;

        m_bStart = true;
        m_bEnd = false;

        // Only logged; Open is still called, so on unsupported platforms isEnd may never become
        // true.
        if (TouchScreenKeyboard.isSupported == false)
        {
            Debug.LogError("Mobile Keyboard Not Supported");
        }

		// パラメータ設定
		m_Keyboard = TouchScreenKeyboard.Open(m_InputStr, a_type, m_bParamAutocorrection, a_MultiLine, m_bParamSecure, m_bParamAlert, m_ParamTextPlaceholder );
    }

	/// <summary>
	/// セキュアフラグを設定
	/// </summary>
	/// <param name="a_bFlag"> セキュアフラグ </param>
	public void	SetParamSecure( bool a_bFlag )
	{
		// Read only by Create, so it must be set before Create to take effect.
		m_bParamSecure = a_bFlag;
	}

	/// <summary>
	/// 終了状態かどうか
	/// </summary>
	/// <returns> true:終了、false:入力中 </returns>
    public bool isEnd()
    {
        return m_bEnd;
    }

	//----------------------------------------
	// MonoBehavior
	//----------------------------------------

	/// <summary>
	/// 更新
	/// </summary>
    void Update()
    {
        if (m_bStart == false) return;
        
        switch (m_iProgress)
        {
        case 0:
            // Step 0 waits until the OS reports the keyboard visible; otherwise the visible ==
            // false check in step 1 would end input at once.
            if (TouchScreenKeyboard.visible == true)
            {
                m_iProgress++;
            }
            break;
        case 1:
           
            // Text is cut to the limit every frame; e.g. a limit of 10 with 12 typed characters
            // keeps the first 10. A limit of 0 or less makes Substring throw or empties the text.
            if (m_Keyboard.text.Length >= m_iLimitedLength)
            {
                m_Keyboard.text = m_Keyboard.text.Substring(0, m_iLimitedLength);
            }
            
            // キーボードが消えたら抜ける
            // キャンセルされていたら抜ける
            // 再起された場合が決定を押す前に消えた場合は、無かったことにする
            if (m_Keyboard.done == true || m_Keyboard.wasCanceled == true || TouchScreenKeyboard.visible == false)
            {
                // キーボードが消えると、データはクリアされて帰ってくる
                // キャンセルボタンでキーボードを閉じると、テキストを取得できるが、m_InputStrにテキストをコピーするの
                // ダメだと判断
                if (m_Keyboard.done == true && m_Keyboard.wasCanceled == false)
                {
                    m_InputStr = m_Keyboard.text;
                }
                else
                {
                    // On cancel the starting text is restored, so callers always read a defined
                    // value once isEnd is true.
                    m_InputStr = m_InitStr;
                }

                m_iProgress = 0;
                m_bStart = false;
                m_bEnd = true;
            }
            break;
        }
    }
}
