// Stand-in for the Unity engine's Debug: writes the log to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log) Console.WriteLine(text);
			else Console.WriteLine(type + ": " + text);
		}

		public static void Log(object message) { Write(LogType.Log, message); }
		/// <summary>
		/// The context argument is ignored here; Unity uses it to point at that object in the
		/// editor, though the printed text is the same.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
	}
}
