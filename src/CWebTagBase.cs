/// <summary>
/// タグベース
/// </summary>
public class CWebTagBase {
	/// <summary>
	/// HTMLのメッセージに該当したか
	/// </summary>
	/// <param name="a_msg"></param>
	/// <returns></returns>
	public virtual	bool	IsMatch( string a_msg ){ return false;}
	/// <summary>
	/// 引数取得
	/// </summary>
	/// <param name="a_msg"></param>
	public virtual	void	GetArgv( string a_msg ){}
	/// <summary>
	/// 取得時の実行関数
	/// </summary>
	/// <param name="a_WebView"></param>
	public virtual	void	Exec( CWebView a_WebView ){}
}
