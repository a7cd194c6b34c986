using System.Text.RegularExpressions;

/// <summary>
/// クローズするタグの検出処理
/// </summary>
public class CWebTagClose : CWebTagBase
{
    const string m_Tag = "close";      //検索タグ

    /// <summary>
    /// マッチするかどうか
    /// </summary>
    /// <param name="a_msg">文字列</param>
    /// <returns></returns>
    override public bool IsMatch(string a_msg)
    {
        // Unanchored match, so any message containing "close" anywhere matches.
        Match m = Regex.Match(a_msg, m_Tag);
        if (m.Success == true)
        {
            // タグが存在
            return true;
        }
        //ない
        return false;
    }

    /// <summary>
    /// 自身を閉じる
    /// </summary>
    /// <param name="a_WebView"></param>
    override public void Exec(CWebView a_WebView)
    {
        // Only the first handler's first parameter gets the web view; the handler must declare at
        // least one parameter.
        if (a_WebView.m_CloseWebViewEvent.Count > 0)
        {
            // プロパティの取得
            EventDelegate.Parameter parame = a_WebView.m_CloseWebViewEvent[0].parameters[0];
            // 格納したいパラメーター設定
            parame.obj = a_WebView;
            // イベント発行
            EventDelegate.Execute(a_WebView.m_CloseWebViewEvent);
        }
        // 現在のWEBビューを閉じる
        a_WebView.SetVisible(false);
    }
}
