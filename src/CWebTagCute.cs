/*
 * Handles a sendCute(...) tag in a web view message. GetArgv splits the tag's argument into
 * comma-separated user ID strings stored in m_UserId. Exec then sends a CSendCuteRequest carrying
 * those IDs and the web view, unless the network manager reports a request already in progress.
 * GetArgv therefore has to run before Exec to fill m_UserId.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// キュータグ検出
/// <para>WEBビュー上でキュータグを処理するクラス</para>
/// </summary>
public class CWebTagCute : CWebTagBase
{
    /// <summary>
    /// Example: "sendCute(12_3,45)" captures "12_3,45" in the userId group.
    /// </summary>
    const string m_Tag = "sendCute\\((?<userId>([0-9]*_[0-9,]*)*)\\)";      //検索タグ
    string[] m_UserId;          //リクエストで送付するユーザーID

    /// <summary>
    /// マッチするかどうか
    /// </summary>
    /// <param name="a_msg">文字列</param>
    /// <returns></returns>
    override public bool IsMatch(string a_msg)
    {
        // Regex.Match searches anywhere, so the tag may be embedded in a longer string.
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
    /// キュータグの引数の解体
    /// </summary>
    /// <param name="a_msg">文字列</param>
    override public void GetArgv(string a_msg)
    {
        Debug.LogWarning("CWebTagCute GetArgv");
        Match m = Regex.Match(a_msg, m_Tag);
        if (m.Success == true)
        {
            // タグが存在
            Debug.LogWarning("WebTag:sendCute\\((?<userId>([0-9]*_[0-9,]*)*)\\) str:" + a_msg);

            // On an empty argument m_UserId is an empty array.
            m_UserId = new string[0];
            // Empty parentheses give an empty group, leaving m_UserId as an empty array.
            if (m.Groups["userId"] != null && string.IsNullOrEmpty(m.Groups["userId"].Value) == false)
            {
                // ユーザーID取得
                var str = m.Groups["userId"].Value;

                // Tokens stay strings; "12_3,45" becomes "12_3" and "45", and a trailing comma
                // adds an empty last token.
                string[] tokens = str.Split(',');

                m_UserId = new string[tokens.Length];

                for (var i = 0; i < tokens.Length; i++)
                {
                    m_UserId[i] = tokens[i];
                }
            }
        }
    }

    /// <summary>
    /// キュータグで指定したユーザーへリクエストを送る
    /// </summary>
    /// <param name="a_WebView"></param>
    override public void Exec(CWebView a_WebView)
    {
        Debug.LogWarning("CWebTagCute Exec");
        // ネットワーク中でなく
        if (CMonoSingleton<CNetworkManager>.Instance.isRequest() == false)
        {
            //ユーザーID設定
            Debug.LogWarning("CSendCuteRequest m_UserId:" + m_UserId);
            // Reached only when no request is in flight; otherwise Exec does nothing with the tag.
            CSendCuteRequest request = new CSendCuteRequest();
            request.SetCuteUserID(m_UserId);
            request.SetWebView(a_WebView);
            // キュータグ送付リクエスト
            CMonoSingleton<CNetworkManager>.Instance.Request(request, CNetworkManager.eRESULT_ERROR_PROC.EEP_SEND_CUTE);
        }
    }
}
