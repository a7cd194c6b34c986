/*
 * Handles a to(sceneNo) tag in a web message by reusing the scene-change events already registered
 * on the web view. GetArgv parses the scene number, and Exec stores it on the web view before
 * running those events, so the handlers read the target from a_WebView.m_ToSceneNo.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CWebTagTo : CWebTagBase
{
    /// <summary>
    /// sceneNo allows commas, and a value such as "to(1,2)" makes int.Parse in GetArgv throw
    /// FormatException.
    /// </summary>
    const string m_Tag = @"to\((?<sceneNo>[0-9,]*)\)";

    /// <summary>
    /// -1 when the argument is empty: GetArgv resets it before reading the argument.
    /// </summary>
    int m_ToSceneNo = -1;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CWebTagTo()
    {
    }

    /// <summary>
    /// マッチ確認
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override bool IsMatch(string a_msg)
    {
        Match m = System.Text.RegularExpressions.Regex.Match(a_msg, m_Tag);

        if (m.Success)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 引数取得
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override void GetArgv(string a_msg)
    {
		Debug.LogWarning("CWebTagTo GetArgv");
        m_ToSceneNo = -1;
        Match m = System.Text.RegularExpressions.Regex.Match(a_msg, m_Tag);

        if (m.Success)
        {
			Debug.LogWarning("WebTag:to\\((?<sceneNo>[0-9,]*)\\) str:"+a_msg);
            Group g = null;

            g = m.Groups["sceneNo"];
            if (g != null && string.IsNullOrEmpty(g.Value) == false)
            {
                // For "to(12)" this sets 12; "to()" leaves -1.
                m_ToSceneNo = int.Parse(g.Value);
            }
        }
    }

    /// <summary>
    /// 実行
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override void Exec(CWebView a_WebView)
    {
		Debug.LogWarning("CWebTagTo Exec");
        //メッセージ画面、ボタンのイベントで設定されている遷移イベントをそのまま実行
        if (a_WebView.m_SceneChangeEvent.Count > 0)
        {
            Debug.LogWarning("ChangeScene :" + m_ToSceneNo);

            // The first event must have at least one parameter; its obj is set to this web view so
            // the handler receives it.
            EventDelegate.Parameter param = a_WebView.m_SceneChangeEvent[0].parameters[0];
            param.obj = a_WebView;

            // Stored before Execute so every handler in the list sees the new scene number.
            a_WebView.m_ToSceneNo = m_ToSceneNo;

            EventDelegate.Execute(a_WebView.m_SceneChangeEvent);
        }
    }

}
