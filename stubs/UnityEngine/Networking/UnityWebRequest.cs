// Stand-in for the Unity engine's UnityWebRequest: a real HTTP request through HttpClient (host names mapped
// by StandInHost.HostMap), with its request headers, response code, error and downloaded bytes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		StandInHttp m_Http;

		/** A request of that method; a POST sends the bytes of its uploadHandler. */
		public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
		{
			this.url = url;
			this.method = method;
			this.downloadHandler = downloadHandler;
			this.uploadHandler = uploadHandler;
		}

		public string url { get; set; }
		public string method { get; set; }
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null); }

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
			foreach (KeyValuePair<string, string> kv in formData.headers) r.SetRequestHeader(kv.Key, kv.Value);
			return r;
		}

		public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			m_Http = StandInHttp.Start(method, url, uploadHandler != null ? uploadHandler.data : null, m_Headers, timeout);
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			op.webRequest = this;
			op.m_IsDone = () => isDone;
			return op;
		}

		public bool isDone
		{
			get
			{
				if (m_Http == null || !m_Http.m_Done) return false;
				if (downloadHandler != null && downloadHandler.m_Data == null) downloadHandler.m_Data = m_Http.m_Bytes;
				return true;
			}
		}

		public float downloadProgress { get { return isDone ? 1f : 0f; } }
		public long responseCode { get { return isDone ? m_Http.m_Code : 0; } }

		/** The error text ("404 Not Found", a connection failure...), null when all went well or while it runs. */
		public string error { get { return isDone ? m_Http.m_Error : null; } }

		public string GetResponseHeader(string name) { string v; return isDone && m_Http.m_Headers.TryGetValue(name, out v) ? v : null; }

		public void Dispose() { if (m_Http != null) m_Http.Abort(); }
	}
}
