// Stand-in for the Unity engine's WWW: a real HTTP request (GET, or POST of a form or bytes) through
// HttpClient, host names mapped by StandInHost.HostMap; a coroutine that yields it goes on when it is done.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly StandInHttp m_Http;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			m_Http = StandInHttp.Start(postData == null ? "GET" : "POST", url, postData, headers, 0);
		}

		public string url { get; private set; }
		public bool isDone { get { return m_Http.m_Done; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }

		/** The error text ("404 Not Found", a connection failure...), null when all went well or while it runs. */
		public string error { get { return isDone ? m_Http.m_Error : null; } }

		public byte[] bytes { get { return isDone ? m_Http.m_Bytes : new byte[0]; } }

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		public Dictionary<string, string> responseHeaders { get { return isDone ? new Dictionary<string, string>(m_Http.m_Headers) : new Dictionary<string, string>(); } }

		public void Dispose() { m_Http.Abort(); }

		/** Escapes as the engine does: unreserved characters stay, a space becomes '+', the rest %xx of the UTF-8 bytes. */
		public static string EscapeURL(string s)
		{
			if (s == null) return null;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(s))
			{
				char c = (char)b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
				else if (c == ' ') sb.Append('+');
				else sb.Append('%').Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
