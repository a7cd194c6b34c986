/*
 * Sends messages to the Unity console at info, warning or error level, wrapping each in a
 * rich-text color tag unless the color is normal, and builds a bracketed caller label from a class
 * name and a function name.
 */
using UnityEngine;

namespace com.solvedex.harvest
{
	/// <summary>
	/// ログ出力クラス
	/// <para>Debug.Log 系へ色付きで出力します</para>
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// リッチテキストの文字色
		/// </summary>
		public enum ERichTextColor
		{
			normal,
			red,
			yellow,
			green,
			blue
		}

		/// <summary>
		/// 情報ログ
		/// </summary>
		public static void Info( string in_message, ERichTextColor in_color = ERichTextColor.normal )
		{
			Debug.Log( Colored( in_message, in_color ) );
		}

		/// <summary>
		/// 警告ログ
		/// </summary>
		public static void Warn( string in_message, ERichTextColor in_color = ERichTextColor.normal )
		{
			Debug.LogWarning( Colored( in_message, in_color ) );
		}

		/// <summary>
		/// エラーログ
		/// </summary>
		public static void Error( string in_message, ERichTextColor in_color = ERichTextColor.normal )
		{
			Debug.LogError( Colored( in_message, in_color ) );
		}

		/// <summary>
		/// 呼び出し元の名前 "[Class::Function]" を作る
		/// <para>どちらも空なら空文字を返します</para>
		/// </summary>
		public static string CreateCalledFunctionName( string in_className, string in_functionName )
		{
			bool hasClass = !string.IsNullOrEmpty( in_className );
			bool hasFunction = !string.IsNullOrEmpty( in_functionName );

			// Null and empty count alike, so when both are missing the result is an empty string
			// rather than "[]".
			if ( !hasClass && !hasFunction ) {
				return string.Empty;
			}
			if ( hasClass && hasFunction ) {
				return "[" + in_className + "::" + in_functionName + "]";
			}
			// Only one name is present here: "Main" alone gives "[Main]", whether it came as the
			// class or the function.
			return "[" + ( hasClass ? in_className : in_functionName ) + "]";
		}

		/// <summary>
		/// 色指定があればリッチテキストのタグで囲む
		/// </summary>
		private static string Colored( string in_message, ERichTextColor in_color )
		{
			if ( in_color == ERichTextColor.normal ) {
				return in_message;
			}
			// The enum member's name becomes the tag's color, so red gives a color=red tag;
			// renaming a member changes the color shown.
			return "<color=" + in_color.ToString() + ">" + in_message + "</color>";
		}
	}
}
