using System.Text;

/// <summary>
/// 保存データ・テーブルの暗号化と復号化の窓口
/// <para>ゲームの暗号はここに無いので、どちらもテキストを UTF-8 のバイト列のまま通します</para>
/// </summary>
public class CComposite
{
	/// <summary>
	/// 暗号化: テキストを UTF-8 のバイト列にする
	/// </summary>
	/// <param name="a_Text">元のテキスト</param>
	/// <param name="a_bScramble">スクランブルを掛けるか(ここでは何もしない)</param>
	public byte[] Encrypt( string a_Text, bool a_bScramble )
	{
		return Encoding.UTF8.GetBytes( a_Text );
	}

	/// <summary>
	/// 復号化: UTF-8 のバイト列をテキストに戻す
	/// </summary>
	/// <param name="a_Data">暗号化されたバイト列</param>
	/// <param name="a_bScramble">スクランブルが掛かっているか(ここでは何もしない)</param>
	/// <param name="a_FileName">元のファイル名</param>
	/// <param name="a_bSaveForAnalysis">解析用に復号結果を残すか(ここでは何もしない)</param>
	public string Decrypt( byte[] a_Data, bool a_bScramble, string a_FileName = null, bool a_bSaveForAnalysis = false )
	{
		return Encoding.UTF8.GetString( a_Data );
	}
}
