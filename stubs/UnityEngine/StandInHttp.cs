// Stand-in for the Unity engine's web transport: real HTTP through HttpClient for WWW,
// with host names rewritten by StandInHost.HostMap; file:// URLs read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal sealed class StandInHttp
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = true }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		internal volatile bool m_Done;
		internal byte[] m_Bytes = new byte[0];
		internal string m_Error;
		internal long m_Code;
		internal Dictionary<string, string> m_Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		internal System.Threading.CancellationTokenSource m_Cancel = new System.Threading.CancellationTokenSource();

		/** The URL with its host replaced as StandInHost.HostMap says ("*" for every host that is not loopback). */
		internal static string MapUrl(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) return url;
			string target;
			if (!StandInHost.HostMap.TryGetValue(uri.Host, out target) && !StandInHost.HostMap.TryGetValue(uri.Host + ":" + uri.Port, out target))
			{
				bool loopback = uri.IsLoopback;
				if (loopback || !StandInHost.HostMap.TryGetValue("*", out target)) return url;
			}
			return "http://" + target + uri.PathAndQuery;
		}

		internal static StandInHttp Start(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			StandInHttp h = new StandInHttp();
			h.Run(method, url, body, headers, timeoutSeconds);
			return h;
		}

		async void Run(string method, string url, byte[] body, Dictionary<string, string> headers, int timeoutSeconds)
		{
			try
			{
				if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = new Uri(url).LocalPath;
					if (File.Exists(path)) { m_Bytes = File.ReadAllBytes(path); m_Code = 200; }
					else m_Error = "Couldn't open file " + path;
					return;
				}
				HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), MapUrl(url));
				string contentType = null;
				if (headers != null)
					foreach (KeyValuePair<string, string> kv in headers)
					{
						if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) { contentType = kv.Value; continue; }
						req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
					}
				if (body != null)
				{
					req.Content = new ByteArrayContent(body);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
				}
				if (timeoutSeconds > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
				using (HttpResponseMessage res = await s_Client.SendAsync(req, m_Cancel.Token).ConfigureAwait(false))
				{
					m_Code = (long)res.StatusCode;
					foreach (KeyValuePair<string, IEnumerable<string>> kv in res.Headers) m_Headers[kv.Key] = string.Join(", ", kv.Value);
					foreach (KeyValuePair<string, IEnumerable<string>> kv in res.Content.Headers) m_Headers[kv.Key] = string.Join(", ", kv.Value);
					m_Headers["STATUS"] = "HTTP/1.1 " + m_Code + " " + res.ReasonPhrase;
					m_Bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!res.IsSuccessStatusCode) m_Error = m_Code + " " + res.ReasonPhrase;
				}
			}
			catch (OperationCanceledException)
			{
				m_Error = m_Cancel.IsCancellationRequested ? "Request timeout" : "Request aborted";
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_Done = true;
			}
		}

		internal void Abort()
		{
			if (!m_Done) m_Cancel.Cancel();
		}
	}
}
