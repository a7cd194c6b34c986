/*
 * Turns a sound(pack,cue) tag found in a web message into a sound effect. GetArgv parses both
 * numbers into fields and Exec plays them through the sound manager singleton, so GetArgv must run
 * first for each message.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CWebTagSound : CWebTagBase
{
    /// <summary>
    /// The groups are greedy as in the other tags: "sound(3,7)" gives pack 3 and cue 7, while
    /// "sound(1,2,3)" puts "1,2" in packID.
    /// </summary>
    const string m_Tag = @"sound\((?<packID>[0-9,]*),(?<cueID>[0-9,]*)\)";

    int m_PackID;
    int m_CueID;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CWebTagSound()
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
        // Reset to 0 so a message with an empty argument cannot reuse the last sound; Exec treats
        // 0 as absent.
        m_PackID = 0;
        m_CueID = 0;

        Match m = System.Text.RegularExpressions.Regex.Match(a_msg, m_Tag);

        if (m.Success)
        {
            Group g = null;

            g = m.Groups["packID"];
            if (g != null && string.IsNullOrEmpty(g.Value) == false)
            {
                // int.Parse throws FormatException when the group holds a comma, as with "1,2",
                // and OverflowException when the number exceeds int range.
                m_PackID = int.Parse(g.Value);
            }

            g = m.Groups["cueID"];
            if (g != null && string.IsNullOrEmpty(g.Value) == false)
            {
                m_CueID = int.Parse(g.Value);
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

		Debug.LogWarning("CWebTagSound Exec");
	
		// Nothing plays unless both IDs are non-zero, e.g. "sound(3,)" leaves the cue at 0 and is
		// skipped.
		if( m_PackID != 0 && m_CueID != 0 )
		{
			Debug.LogWarning("CWebTagSound m_PackID:" + m_PackID);
			Debug.LogWarning("CWebTagSound m_CueID:" + m_CueID);
		
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, m_PackID, m_CueID, false, 0);
		}

    }
}
