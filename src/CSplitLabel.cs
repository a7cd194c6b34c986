/*
 * Shows a string one character per label, in order, and blanks labels past the text's end.
 * Characters beyond the label count are dropped after a log message. Example: "AB" on three labels
 * gives A, B and an empty label.
 */
using UnityEngine;
/// <summary>
/// テキストを分割して表示.
/// </summary>
public class CSplitLabel : MonoBehaviour
{
	/// <summary>
	/// 表示先UILabel.
	/// </summary>
	[SerializeField]
	UILabel[] m_TargetLabel = null;

    public void SetText(string a_text )
    {
		if (m_TargetLabel == null) { return; }

		if (m_TargetLabel.Length < a_text.Length) {
			Debug.Log("CSplitLabel:SetText:a_text Length is over targetLabel num.");
		}
        for(int i =0; i < m_TargetLabel.Length; ++i)
        {
			if (i < a_text.Length) {
	            m_TargetLabel[i].text = (a_text[i]).ToString();
			} else {
				// テキスト長足りてない所は空でいれる.
				m_TargetLabel[i].text = string.Empty;
			}
        }
    }
	
}
