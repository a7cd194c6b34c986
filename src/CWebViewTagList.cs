using UnityEngine;

/// <summary>
/// 読むタグリスト
/// </summary>
public class CWebViewTagList{
	/// <summary>
	/// 読むタグ一覧
	/// </summary>
	public	enum	eTAG{
		/// <summary>
		/// 画面遷移
		/// </summary>
		eTAG_TO,
		/// <summary>
		/// Webview閉じる
		/// </summary>
		eTAG_CLOSE,
		/// <summary>
		/// 引きpopのみのCuteされるタグ
		/// </summary>
		eTAG_CUTE,
		/// <summary>
		/// Webview上でのフレンド選択
		/// </summary>
		eTAG_FRIEND_SELECT,
		/// <summary>
		/// Webview上にWebpを利用した立ち絵表示
		/// </summary>
		eTAG_WEBP,
		/// <summary>
		/// Webview上でのサウンド再生
		/// </summary>
		eTAG_SOUND,
	}

	/// <summary>
	/// 読むタグ一覧
	/// </summary>
	CWebTagBase[] m_WebTagList = new CWebTagBase[]{
		new CWebTagTo(),
		new CWebTagClose(),
		new CWebTagCute(),
		new CWebFriendSelect(),
		new CWebTagWebp(),
		new CWebTagSound(),
	};
	/// <summary>
	/// インデックス番号より要素を持ってくる
	/// </summary>
	/// <param name="a_Index">純粋なインデックス番号を設定</param>
	/// <returns></returns>
	public CWebTagBase	GetTag( eTAG a_Index )
	{
		// eTAG values must stay in the same order as m_WebTagList; an out-of-range value throws.
		return m_WebTagList[(int)a_Index];
	}

	/// <summary>
	/// Only the first tag whose IsMatch accepts the message runs, so list order decides which tag
	/// wins on overlap.
	/// </summary>
	public void	WebViewTagFunc( string a_msg , CWebView a_WebView )
	{
		for( int I = 0 ; I < m_WebTagList.Length ; I++ )
		{
			if( m_WebTagList[I].IsMatch( a_msg ) )
			{
				// GetArgv must run before Exec, because Exec acts on the arguments GetArgv stored.
				m_WebTagList[I].GetArgv(a_msg);
				m_WebTagList[I].Exec(a_WebView);
				break;
			}
		}
	}

}
