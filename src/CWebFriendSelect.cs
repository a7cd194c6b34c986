/*
 * Recognises a frsel(...) tag in a web message and captures its two arguments, made of digits and
 * commas, as strings for a caller to read through UserId and CoordinateID. IsMatch tests for the
 * tag, GetArgv extracts the values and Init clears them; Exec does nothing.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CWebFriendSelect : CWebTagBase
{
    /// <summary>
    /// Both groups accept digits and commas and the first is greedy, so "frsel(1,2,3)" yields
    /// friendID "1,2" and coordinateID "3", while "frsel(12,34)" yields "12" and "34".
    /// </summary>
    const string m_Tag = @"frsel\((?<friendID>[0-9,]*),(?<coordinateID>[0-9,]*)\)";

    //戻り値
    string m_UserId = string.Empty;
    string m_CoordinateID = string.Empty;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CWebFriendSelect()
    {
    }

	public string UserId{get{return m_UserId;}}
	public string CoordinateID{get{return m_CoordinateID;}}

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // Call this before GetArgv when reusing the object, because GetArgv only overwrites a
        // field when its group is non-empty.
        m_UserId = string.Empty;
        m_CoordinateID = string.Empty;
    }

    /// <summary>
    /// マッチ確認
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override bool IsMatch(string a_msg)
    {
        // Regex.Match searches the whole message, so the tag need not be at its start.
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
        Match m = System.Text.RegularExpressions.Regex.Match(a_msg, m_Tag);

        if (m.Success)
        {
            Group g = null;

            g = m.Groups["friendID"];
            // An empty group, as in "frsel(,5)", leaves the previous m_UserId in place.
            if (g != null && string.IsNullOrEmpty(g.Value) == false)
            {
                m_UserId = g.Value;
            }

			g = m.Groups["coordinateID"];
			if (g != null && string.IsNullOrEmpty(g.Value) == false)
			{
                m_CoordinateID = g.Value;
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
    }
}
