// Stand-in for the Unity engine's UnityWebRequest: a real HTTP request through HttpClient (host names mapped
// by StandInHost.HostMap), with its headers, code, error and downloaded bytes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
		StandInHttp m_Http;

		public UnityWebRequest() { method = "GET"; }
		public UnityWebRequest(string url) { this.url = url; method = "GET"; }
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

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

		public static UnityWebRequest Post(string uri, string postData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(postData ?? "")));
			r.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
			return r;
		}

		public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }
		public string GetRequestHeader(string name) { string v; return m_Headers.TryGetValue(name, out v) ? v : null; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			Dictionary<string, string> headers = new Dictionary<string, string>(m_Headers);
			if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type")) headers["Content-Type"] = uploadHandler.contentType;
			m_Http = StandInHttp.Start(method, url, uploadHandler != null ? uploadHandler.data : null, headers, timeout);
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			op.webRequest = this;
			op.m_IsDone = () => isDone;
			return op;
		}

		public AsyncOperation Send() { return SendWebRequest(); }

		public bool isDone
		{
			get
			{
				if (m_Http == null || !m_Http.m_Done) return false;
				if (downloadHandler != null && downloadHandler.m_Data == null) downloadHandler.m_Data = m_Http.m_Bytes;
				return true;
			}
		}

		public long responseCode { get { return isDone ? m_Http.m_Code : 0; } }
		public string error { get { return isDone ? m_Http.m_Error : null; } }
		public bool isNetworkError { get { return isDone && m_Http.m_Error != null && m_Http.m_Code == 0; } }
		public bool isHttpError { get { return isDone && m_Http.m_Code >= 400; } }
		public float downloadProgress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return isDone ? 1f : 0f; } }
		public ulong downloadedBytes { get { return isDone ? (ulong)m_Http.m_Bytes.Length : 0; } }

		public string GetResponseHeader(string name) { string v; return isDone && m_Http.m_Headers.TryGetValue(name, out v) ? v : null; }
		public Dictionary<string, string> GetResponseHeaders() { return isDone ? new Dictionary<string, string>(m_Http.m_Headers) : null; }

		public void Abort() { if (m_Http != null) m_Http.Abort(); }
		public void Dispose() { Abort(); }
	}
}
