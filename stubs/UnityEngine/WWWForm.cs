// Stand-in for the Unity engine's WWWForm: form fields sent url-encoded (or multipart when it holds binary data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<string> m_Names = new List<string>();
		readonly List<byte[]> m_Values = new List<byte[]>();
		readonly List<string> m_Files = new List<string>();
		readonly List<string> m_Types = new List<string>();
		readonly string m_Boundary = "StandInBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }

		public void AddField(string fieldName, string value, Encoding e)
		{
			m_Names.Add(fieldName);
			m_Values.Add(e.GetBytes(value ?? ""));
			m_Files.Add(null);
			m_Types.Add(null);
		}

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Names.Add(fieldName);
			m_Values.Add(contents ?? new byte[0]);
			m_Files.Add(fileName ?? "file.dat");
			m_Types.Add(mimeType ?? "application/octet-stream");
		}

		bool Multipart { get { return m_Files.Exists(f => f != null); } }

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream ms = new MemoryStream();
				if (!Multipart)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < m_Names.Count; i++)
					{
						if (i > 0) sb.Append('&');
						sb.Append(WWW.EscapeURL(m_Names[i])).Append('=').Append(WWW.EscapeURL(Encoding.UTF8.GetString(m_Values[i])));
					}
					return Encoding.ASCII.GetBytes(sb.ToString());
				}
				for (int i = 0; i < m_Names.Count; i++)
				{
					string head = "--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + m_Names[i] + "\"" +
						(m_Files[i] != null ? "; filename=\"" + m_Files[i] + "\"\r\nContent-Type: " + m_Types[i] : "") + "\r\n\r\n";
					byte[] hb = Encoding.UTF8.GetBytes(head);
					ms.Write(hb, 0, hb.Length);
					ms.Write(m_Values[i], 0, m_Values[i].Length);
					ms.Write(new byte[] { 13, 10 }, 0, 2);
				}
				byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
				ms.Write(end, 0, end.Length);
				return ms.ToArray();
			}
		}
	}
}
