/*
 * Zips a folder with SharpZipLib's FastZip and unzips from a file path or a byte array, either
 * into a folder, into a byte array or into a string. Each unzip overload only wraps its source in
 * a Stream, hands it to one of three Common methods and closes it afterwards. The Common methods
 * pass the stream on to the CHTLoadResourceManager instance together with a label naming the
 * calling method.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

/// <summary>
/// ZIP圧縮＆解凍クラス
/// </summary>
public class CZip
{
	/// <summary>
	/// 圧縮
	/// </summary>
	/// <param name="a_srcPath">入力フォルダのパス</param>
	/// <param name="a_destPath">出力ファイルのパス(zip)</param>
	/// <param name="a_bRecurse">サブフォルダも含めるか</param>
	public static void Compression( string a_srcPath, string a_destPath, bool a_bRecurse = true )
	{
		FastZip fastZip = new FastZip();
		// Keeps empty source folders as entries in the archive.
		fastZip.CreateEmptyDirectories = true;
		// The zip path comes first and the source folder second; null is passed for both the file
		// and the directory filter.
		fastZip.CreateZip( a_destPath, a_srcPath, a_bRecurse, (string)null, (string)null );
	}

	/// <summary>
	/// 解凍(Stream版)
	/// </summary>
	/// <param name="a_srcPath">圧縮済みZIPファイルのパス</param>
	/// <param name="a_destPath">解凍先のフォルダのパス</param>
	public static void Decompression( string a_srcPath, string a_destPath )
	{
		// Opened read-only; FileMode.Open throws if the file does not exist.
		Stream stream = new FileStream( a_srcPath, FileMode.Open, FileAccess.Read );

		DecompressionCommon( stream, a_destPath );
		
		stream.Close();
	}

	/// <summary>
	/// 解凍(Memory版)
	/// </summary>
	/// <param name="a_srcData">圧縮済みZIPデータ</param>
	/// <param name="a_destPath">解凍先のフォルダのパス</param>
	public static void Decompression( byte[] a_srcData, string a_destPath )
	{
		MemoryStream stream = new MemoryStream( a_srcData );

		DecompressionCommon( stream, a_destPath );
		
		stream.Close();
	}

	/// <summary>
	/// 解凍(Stream版)
	/// </summary>
	/// <param name="a_srcPath">圧縮済みZIPファイルのパス</param>
	public static byte[] Decompression( string a_srcPath )
	{
		Stream stream = new FileStream( a_srcPath, FileMode.Open, FileAccess.Read );

		// Unlike the folder overloads, the unpacked content stays in memory and is returned to the
		// caller.
		byte[] uncompress = DecompressionMemoryCommon( stream );

		stream.Close();

		return uncompress;
	}

	/// <summary>
	/// 解凍(Memory版)
	/// </summary>
	/// <param name="a_srcData">圧縮済みZIPデータ</param>
	public static byte[] Decompression( byte[] a_srcData )
	{
		MemoryStream stream = new MemoryStream( a_srcData );

		byte[] uncompress = DecompressionMemoryCommon( stream );

		stream.Close();

		return uncompress;
	}

	/// <summary>
	/// 解凍(Stream版のみstringで返す版)
	/// </summary>
	/// <param name="a_srcPath">圧縮済みZIPファイルのパス</param>
	public static string DecompressionString( string a_srcPath )
	{
		Stream stream = new FileStream( a_srcPath, FileMode.Open, FileAccess.Read );

		// Works like the byte overloads, but the manager returns the content as a string.
		string data = DecompressionStringCommon( stream );

		stream.Close();

		return data;
	}

	/// <summary>
	/// 解凍(Memory版のみstringで返す版)
	/// </summary>
	/// <param name="a_srcData">圧縮済みZIPデータ</param>
	public static string DecompressionString( byte[] a_srcData )
	{
		MemoryStream stream = new MemoryStream( a_srcData );

		string data = DecompressionStringCommon( stream );

		stream.Close();

		return data;
	}

	/// <summary>
	/// 解凍の共通処理
	/// </summary>
	/// <param name="a_stream">圧縮済みデータが入っているストリーム</param>
	/// <param name="a_destPath">解凍先のフォルダのパス</param>
	public static void DecompressionCommon( Stream a_stream, string a_destPath )
	{
		// The last argument is a label naming this method, passed along with the stream and
		// destination folder.
		CHTLoadResourceManager.GetInstance().DecompressionCommon( a_stream, a_destPath, "CZip::DecompressionCommon()" );
	}

	/// <summary>
	/// 解凍の戻り値がbytesな共通処理
	/// </summary>
	/// <param name="a_stream">圧縮済みデータが入っているストリーム</param>
	public static byte[] DecompressionMemoryCommon( Stream a_stream )
	{
		return CHTLoadResourceManager.GetInstance().DecompressionMemoryCommon( a_stream, "CZip::DecompressionMemoryCommon()" );
	}

	/// <summary>
	/// 解凍の戻り値がstring版の共通処理
	/// </summary>
	/// <param name="a_stream">圧縮済みデータが入っているストリーム</param>
	public static string DecompressionStringCommon( Stream a_stream )
	{
		return CHTLoadResourceManager.GetInstance().DecompressionStringCommon( a_stream, "CZip::DecompressionStringCommon()" );
	}
}
