/*
 * Reads a UTF-8, tab-separated list whose first line is a shared path and whose later lines are
 * keyed by the integer in their first column; every getter decodes and splits the whole byte array
 * again on each call.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// ファイルリスト(カテゴリごとのデータ一覧)の読み取り
/// <para>リストは UTF-8 のテキストです。1行目が共通パス、以降は1行に1データで
/// 「行番号 TAB ディレクトリ TAB リソース名 TAB アセットバンドル名」(無い列は空)。
/// 行番号は 0 から、書かれない行は空のデータです。</para>
/// </summary>
public static class CFileListData
{
	private const int kCOL_DIRECTORY	= 1;
	private const int kCOL_RESOURCE		= 2;
	private const int kCOL_BUNDLE		= 3;

	/// <summary>
	/// 共通パス
	/// </summary>
	public static string GetCommonPath( byte[] a_List )
	{
		string[] lines = GetLines( a_List );
		return ( lines.Length > 0 ) ? lines[0].Trim() : string.Empty;
	}

	/// <summary>
	/// データ数(最大の行番号 + 1)
	/// </summary>
	public static int GetDataNum( byte[] a_List )
	{
		int num = 0;
		// The count follows the highest key, not the number of rows: keys 0, 3 and 7 give 8, and a
		// list holding only the common-path line gives 0.
		foreach ( KeyValuePair<int, string[]> row in GetRows( a_List ) ) {
			if ( row.Key + 1 > num ) {
				num = row.Key + 1;
			}
		}
		return num;
	}

	/// <summary>
	/// ディレクトリ名
	/// </summary>
	public static string GetDirectoryName( byte[] a_List, int a_Index )
	{
		return GetColumn( a_List, a_Index, kCOL_DIRECTORY );
	}

	/// <summary>
	/// リソース名
	/// </summary>
	public static string GetResourceName( byte[] a_List, int a_Index )
	{
		return GetColumn( a_List, a_Index, kCOL_RESOURCE );
	}

	/// <summary>
	/// アセットバンドル名(アセットバンドルでなければ空)
	/// </summary>
	public static string GetAssetBundleName( byte[] a_List, int a_Index )
	{
		return GetColumn( a_List, a_Index, kCOL_BUNDLE );
	}

	private static string GetColumn( byte[] a_List, int a_Index, int a_Column )
	{
		string[] cols;
		// A missing key or a short row gives an empty string; the line "4\tdir" splits into two
		// columns, so GetResourceName(list, 4) returns "".
		if ( GetRows( a_List ).TryGetValue( a_Index, out cols ) && cols.Length > a_Column ) {
			return cols[a_Column].Trim();
		}
		return string.Empty;
	}

	private static string[] GetLines( byte[] a_List )
	{
		if ( a_List == null ) {
			return new string[0];
		}
		// Carriage returns are removed first so CRLF lists split cleanly on line feeds; a null
		// list gives no lines at all.
		return Encoding.UTF8.GetString( a_List ).Replace( "\r", "" ).Split( '\n' );
	}

	private static Dictionary<int, string[]> GetRows( byte[] a_List )
	{
		Dictionary<int, string[]> rows = new Dictionary<int, string[]>();
		string[] lines = GetLines( a_List );
		// Starting at 1 skips the common-path line.
		for ( int i = 1; i < lines.Length; i++ ) {
			string[] cols = lines[i].Split( '\t' );
			int index;
			// Lines whose first column is not an integer, such as blank lines, are skipped, and a
			// repeated key keeps the later line because the assignment overwrites.
			if ( int.TryParse( cols[0].Trim(), out index ) ) {
				rows[index] = cols;
			}
		}
		return rows;
	}
}
