// Stand-in for the game server: an HTTP service on 127.0.0.1 that answers the remoting calls the game
// posts as JSON ({"service","sequence","params"}) with {"code","time","message","sequence",
// "notification_list","value"}. Each service's value is the plain JSON of Services/<service>.json
// (objects name the game's reply class in "$type"); ResourceService calls are answered from the
// files under Files/. It keeps no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
	public class Server
	{
		public const int kCodeNormal = 10000;
		public const int kCodeServerError = 30001;
		/** Resource files are sent in parts of this size, as the download code joins them. */
		public const int kPartSize = 1048576;
		/** A stone purchase hands on a store receipt that no store here can verify: it is always refused. */
		public const string kStoreReceiptService = "ShopService.buyStoneAndroid";

		public int Port { get; private set; }
		public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
		/** Folder holding Services/ and Files/. */
		public string DataDirectory { get; private set; }

		readonly HttpListener m_Listener = new HttpListener();
		readonly Dictionary<string, int> m_Codes = new Dictionary<string, int>();
		readonly List<string> m_Calls = new List<string>();

		/** Listens on a free loopback port and answers on background threads. */
		public static Server Start()
		{
			Server server = new Server();
			server.DataDirectory = FindDataDirectory();
			for (int i = 0; ; i++)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				server.Port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				server.m_Listener.Prefixes.Clear();
				server.m_Listener.Prefixes.Add(server.BaseUrl);
				try { server.m_Listener.Start(); break; }
				catch (HttpListenerException) { if (i >= 5) throw; }
			}
			Task.Run(server.Loop);
			return server;
		}

		public void Stop()
		{
			if (m_Listener.IsListening) m_Listener.Stop();
			m_Listener.Close();
		}

		/** Makes the service answer with this code (and no value) from now on; 10000 brings back its normal reply. */
		public void SetCode(string a_sService, int a_iCode)
		{
			lock (m_Codes)
			{
				if (a_iCode == kCodeNormal) m_Codes.Remove(a_sService);
				else m_Codes[a_sService] = a_iCode;
			}
		}

		/** The services called so far, in order. */
		public List<string> Calls
		{
			get { lock (m_Calls) return new List<string>(m_Calls); }
		}

		static string FindDataDirectory()
		{
			string here = AppContext.BaseDirectory;
			if (Directory.Exists(Path.Combine(here, "Services"))) return here;
			for (DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
			{
				string candidate = Path.Combine(dir.FullName, "stubs", "GameServer");
				if (Directory.Exists(Path.Combine(candidate, "Services"))) return candidate;
			}
			return here;
		}

		async Task Loop()
		{
			while (m_Listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await m_Listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(context));
			}
		}

		void Answer(HttpListenerContext a_Context)
		{
			try
			{
				string body;
				using (StreamReader reader = new StreamReader(a_Context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
				// Anything but a call (the game's log pings) gets an empty answer.
				byte[] reply = a_Context.Request.HttpMethod == "POST" && body.StartsWith("{") ? Encoding.UTF8.GetBytes(Handle(body).ToJsonString()) : new byte[0];
				a_Context.Response.ContentType = "application/json";
				a_Context.Response.ContentLength64 = reply.Length;
				a_Context.Response.OutputStream.Write(reply, 0, reply.Length);
				a_Context.Response.OutputStream.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServer: " + e.Message);
				try { a_Context.Response.StatusCode = 500; a_Context.Response.Close(); } catch (Exception) { }
			}
		}

		/** One call: {"service","sequence","params"} -> the reply envelope. */
		public JsonObject Handle(string a_sBody)
		{
			JsonObject call = JsonNode.Parse(a_sBody).AsObject();
			string service = (string)call["service"] ?? string.Empty;
			JsonArray args = call["params"] as JsonArray ?? new JsonArray();
			lock (m_Calls) m_Calls.Add(service);

			int code = kCodeNormal;
			string message = string.Empty;
			JsonNode value = null;
			bool forced;
			lock (m_Codes) forced = m_Codes.TryGetValue(service, out code);
			if (!forced)
			{
				code = kCodeNormal;
				if (service == "ResourceService.getFile") value = FilePart(args);
				else if (service == kStoreReceiptService) { code = kCodeServerError; message = "no store receipt can be verified here"; }
				else if (service == "ResourceService.getResourceList" || service == "ResourceService.getVoiceList") value = ResourceList(service);
				else
				{
					string path = Path.Combine(DataDirectory, "Services", service + ".json");
					if (File.Exists(path)) value = JsonNode.Parse(File.ReadAllText(path));
					else { code = kCodeServerError; message = "unknown service " + service; }
					// {"$replies": [...]}: the service's calls are answered in turn (the last one from then on), as the data
					// changes between them; an entry {"$code": N, "$message": "..."} answers with that code and no value.
					JsonArray replies = value is JsonObject ? value["$replies"] as JsonArray : null;
					if (replies != null && replies.Count > 0)
					{
						int turn;
						lock (m_Calls) turn = m_Calls.FindAll(s => s == service).Count - 1;
						value = replies[Math.Min(turn, replies.Count - 1)];
						value = value != null ? value.DeepClone() : null;
						JsonObject failed = value as JsonObject;
						if (failed != null && failed["$code"] != null) { code = failed["$code"].GetValue<int>(); message = (string)failed["$message"] ?? string.Empty; value = null; }
					}
				}
			}

			JsonObject reply = new JsonObject();
			reply["code"] = code;
			reply["time"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
			reply["message"] = message;
			reply["sequence"] = call["sequence"] != null ? call["sequence"].GetValue<int>() : 0;
			reply["notification_list"] = null;
			reply["value"] = value;
			return reply;
		}

		/** The list file names the files; their size and SHA-1 come from Files/, and the list goes out zipped. */
		JsonNode ResourceList(string a_sService)
		{
			JsonObject list = JsonNode.Parse(File.ReadAllText(Path.Combine(DataDirectory, "Services", a_sService + ".json"))).AsObject();
			JsonArray files = list["files"] as JsonArray;
			if (files != null)
			{
				foreach (JsonNode file in files)
				{
					string name = (string)file["dl_name"];
					byte[] data = File.ReadAllBytes(FilePath(name));
					file["fl_size"] = data.Length;
					file["fl_dlhash"] = Convert.ToHexString(SHA1.HashData(data)).ToLowerInvariant();
				}
			}
			MemoryStream zip = new MemoryStream();
			using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
			using (Stream entry = archive.CreateEntry("list.json").Open())
			{
				byte[] text = Encoding.UTF8.GetBytes(list.ToJsonString());
				entry.Write(text, 0, text.Length);
			}
			return ByteArray(zip.ToArray());
		}

		/** params: session, file name, version, part number (from 1). */
		JsonNode FilePart(JsonArray a_Args)
		{
			string name = a_Args.Count > 1 ? (string)a_Args[1] : string.Empty;
			int part = a_Args.Count > 3 ? a_Args[3].GetValue<int>() : 1;
			byte[] data = File.ReadAllBytes(FilePath(name));
			int start = Math.Min(data.Length, Math.Max(0, part - 1) * kPartSize);
			int length = Math.Min(kPartSize, data.Length - start);
			byte[] piece = new byte[length];
			Array.Copy(data, start, piece, 0, length);
			return ByteArray(piece);
		}

		string FilePath(string a_sName)
		{
			string root = Path.GetFullPath(Path.Combine(DataDirectory, "Files"));
			string path = Path.GetFullPath(Path.Combine(root, a_sName));
			if (!path.StartsWith(root + Path.DirectorySeparatorChar)) throw new FileNotFoundException(a_sName);
			return path;
		}

		static JsonNode ByteArray(byte[] a_Data)
		{
			JsonObject value = new JsonObject();
			value["$type"] = "AMF.ByteArray";
			value["Data"] = Convert.ToBase64String(a_Data);
			return value;
		}
	}
}
