/*
 * Keeps a disk cache of up to 100 downloaded files under the temporary cache folder, indexed by a
 * catalog that records a URL and a last-use time for each slot. GetBytes lazily creates the single
 * instance, which loads the catalog. GetBytesSub then returns the slot's file, joins a download
 * already in progress, or picks the oldest free slot and downloads into it through WebpDownloader.
 * DownloadCallback stores the file, answers every request waiting on that slot and starts the next
 * queued download. A repeating timer saves the catalog and drops the instance once no download is
 * pending and five seconds have passed without access.
 */
using System;
using System.IO;
using UnityEngine.Networking;
using System.Threading;
using System.Collections.Generic;
using UnityEngine;

using System.Text;

class CWebpCache
{
	private const int MaxEntries = 100;
	private const string CatalogName = "catalog.bin";

	private const int DestroySeconds = 5;

    private CWebpCache()
    {
        //キャッシュフォルダ
        if (CHTLoadResourceManager.GetInstance().DirectoryExists(m_basePath, "CWebTagWebp::CWebpCache()") == false)
        {
            CHTLoadResourceManager.GetInstance().DirectoryCreateDirectory(m_basePath, "CWebTagWebp::CWebpCache()");
        }
    }
	
	#region static
	
	static CWebpCache m_instance = null;
	static long m_time = 0;
	static int m_downloadCount = 0;
	/// <summary>
	/// Slot files are named by index, e.g. slot 7 is stored as this path plus "7", next to
	/// catalog.bin.
	/// </summary>
	static string m_basePath = Application.temporaryCachePath + "/WebpCache/";
	
	/// <summary>
	/// Creating the instance loads the catalog, stamps the access time and starts the idle timer
	/// that later saves and releases it.
	/// </summary>
	static CWebpCache GetInstance()
	{
		if(m_instance != null)
		{
			return m_instance;
		}

		m_instance = new CWebpCache();
		m_instance.Load();

		UpdateTime();
		RegisterTimeout(DestroySeconds);

		return m_instance;
	}
	
	static void UpdateTime()
	{
		m_time = System.DateTime.Now.Ticks;
	}
	
	/// <summary>
	/// Each check waits DestroySeconds; elapsed converts ticks to seconds by dividing by 10,000,000
	/// (one tick is 100 ns), so 62,000,000 ticks gives 6.2 s.
	/// </summary>
	static void RegisterTimeout(float seconds)
	{
		WebpDownloader.Timeout(0, DestroySeconds, delegate (int key2)
		{
			//無通信の場合は必要メモリを解放するため終了
			float elapsed = (float)(System.DateTime.Now.Ticks - m_time) / (1f * 10f * 1000f * 1000f);

			// Saving happens only when no slot has work outstanding and the last UpdateTime is at
			// least five seconds old.
			if (m_downloadCount == 0 && elapsed >= DestroySeconds)
			{
				m_instance.Save();
				m_instance = null;
			}
			else
			{
				// Not idle yet, so another check is scheduled and m_instance stays alive until one
				// passes.
				RegisterTimeout(DestroySeconds - seconds);
			}
		});
	}
	
	#endregion
	
	/// <summary>
	/// Deletes the catalog and all 100 slot files on disk; the in-memory catalog of a live instance
	/// is left as it is.
	/// </summary>
	public static void Cleanup()
	{
        Debug.Log("Cleanup() called");

        string name = m_basePath + CatalogName;
        if(CHTLoadResourceManager.GetInstance().FileExists(name, "CWebTagWebs::Cleanup()"))
        {
            File.Delete(name);
        }
        for(int i = 0; i < MaxEntries; i++)
        {
            name = m_basePath + i.ToString();
            if (CHTLoadResourceManager.GetInstance().FileExists(name, "CWebTagWebs::Cleanup()"))
            {
                File.Delete(name);
            }
        }
    }

    /// <summary>
    /// Returns null on any read failure, which callers treat as a missing file.
    /// </summary>
    static byte[] LoadBinary(string filename)
	{
        try
        {
            byte[] data = CHTLoadResourceManager.GetInstance().FileReadAllBytes(filename, "CWebTagWebp::LoadBinary()");
            return data;
        }
        catch (Exception exc)
		{
			Debug.Log(exc.ToString());
			Debug.Log("failed to load " + filename);
			return null;
		}
	}

	static bool SaveBinary(string filename, byte[] data)
	{
		try
		{
            CHTLoadResourceManager.GetInstance().FileWriteAllBytes(filename, data, "CWebTagWebp::LoadBinary()");
        }
		catch (Exception exc)
		{
			Debug.Log(exc.ToString());
			Debug.Log("failed to save " + filename);
			return false;
		}
		return true;
	}

	/// <summary>
	/// One caller waiting on a slot: its own key, its context object and the callback to answer.
	/// </summary>
	private class Request
	{
		public string key;
		public object obj;
		public GetBytesCallback callback;
		public Request(string a_key, object a_obj, GetBytesCallback a_callback)
		{
			key = a_key;
			obj = a_obj;
			callback = a_callback;
		}
	}

	/// <summary>
	/// A cache slot: an empty url marks it free, time holds seconds since 2000-01-01 from GetTime,
	/// and request holds the callers waiting for its download.
	/// </summary>
	private class Entry
	{
		public string url;
		public uint time;
		public List<Request> request = new List<Request>();
		
		public Entry(string a_url, uint a_time)
		{
			url = a_url;
			time = a_time;
		}
	}
	
	Entry[] m_entry;
	List<int> m_download = new List<int>();
	
	/// <summary>
	/// The catalog read here is a ushort entry count, then for each entry a ushort URL length, that
	/// many ASCII bytes and a uint time. A count above 100 is cut to 100 and the remaining slots
	/// start empty; any read past the end throws, and then every slot is reset to empty.
	/// </summary>
	void Load()
	{
		Debug.Log("Load()");
		m_entry = new Entry[MaxEntries];
		
		//catalog.binを読んで、Entryの値を設定しておく
		byte[] data = LoadBinary(m_basePath + CatalogName);
		if (data == null)
		{
			//カタログデータがないので、空のエントリを作っておく
			for (int i = 0; i < MaxEntries; i++)
			{
				m_entry[i] = new Entry(string.Empty, 0);
			}
		}
		else
		{
			int pos = 0;
			try
			{
				//個数
				ushort size = System.BitConverter.ToUInt16(data, pos);
				pos += 2;
				if (size > MaxEntries)
				{
					size = MaxEntries;
				}
				//エントリ
				for (int i = 0; i < size; i++)
				{
					//urlの長さ
					ushort length = System.BitConverter.ToUInt16(data, pos);
					pos += 2;
					
					//url
                    string url = System.Text.Encoding.ASCII.GetString(data, pos, length);
					pos += length;

					//time
					uint time = System.BitConverter.ToUInt32(data, pos);
					pos += 4;
					
					m_entry[i] = new Entry(url, time);
				}
				
				//残り
				for (int i = size; i < MaxEntries; i++)
				{
					m_entry[i] = new Entry(string.Empty, 0);
				}
			}
			catch (Exception exc)
			{
				//カタログデータがないので、空のエントリを作っておく
				Debug.Log(exc.ToString());
				for (int i = 0; i < MaxEntries; i++)
				{
					m_entry[i] = new Entry(string.Empty, 0);
				}
			}
		}
	}
	
	void Save()
	{
		Debug.Log("Save() called");

		try
		{
			string name = m_basePath + CatalogName;
			List<byte[]> entry = new List<byte[]>();
	
			//個数
			ushort size = MaxEntries;
			entry.Add(System.BitConverter.GetBytes(size));
	
			for (int i = 0; i < MaxEntries; i++)
			{
				byte[] urlData = System.Text.Encoding.ASCII.GetBytes(m_entry[i].url);
				
				//URLの長さ
				size = (ushort)urlData.Length;
				entry.Add(System.BitConverter.GetBytes(size));
	
				//url
				entry.Add(urlData);
				
				//time
				uint time = m_entry[i].time;
				entry.Add(System.BitConverter.GetBytes(time));
			}
			
			int length = 0;
			foreach(byte[] data in entry)
			{
				length += data.Length;
			}
			
			byte[] data2 = new byte[length];
			int src = 0;
			foreach (byte[] data3 in entry)
			{
				Array.Copy(data3, 0, data2, src, data3.Length);
				src += data3.Length;
			}
			
			// A failed write deletes the catalog, so the next Load starts with empty slots instead
			// of reading a partial file.
			bool success = SaveBinary(name, data2);
			if(!success)
			{
				File.Delete(name);
			}
		}
		catch(Exception exc)
		{
			Debug.Log(exc.ToString());
		}
	}
	
	/// <summary>
	/// Seconds since local midnight on 1 January 2000, as a uint; ticks are divided by 10,000,000,
	/// so one day after that point gives 86,400.
	/// </summary>
	uint GetTime()
	{
		//2000/1/1からの秒数 DateTime.Now.Ticksからの変換計算
		uint time2000_1_1Unix = (uint)((System.DateTime.Now.Ticks - (new System.DateTime(2000, 1, 1).Ticks)) / (1000 * 1000 * 10));
		return time2000_1_1Unix;
	}

	public delegate void GetBytesCallback(string key, string url, object obj, bool success, byte[] data);
	
	public static void GetBytes(string key, string url, object obj, GetBytesCallback callback)
	{
        if (m_instance == null)
        {
            m_instance = GetInstance();
        }
        m_instance.GetBytesSub(key, url, obj, callback);
	}
	
	void GetBytesSub(string key, string url, object obj, GetBytesCallback callback)
	{
		//参照時刻更新
		UpdateTime();
		
		//既存の同じファイルがあるか
		int index = -1;
		
		// Lookup is by URL only; the caller's key plays no part in finding a slot.
		for(int i = 0; i < MaxEntries; ++i)
		{
			if(m_entry[i].url == url)
			{
				//ファイルがすでに存在するので、それをそのまま返却
				index = i;
				break;
			}
		}
		
		if(index >= 0)
		{
			Debug.Log("entry found: " + index);

			//すでにリクエストが出ている(すなわちロード中ファイルの可能性がある)場合はリクエストを追加して終了
			if(m_entry[index].request.Count > 0)
			{
				Debug.Log("another request downloading");
				m_entry[index].request.Add(new Request(key, obj, callback));
				return;
			}

			string filename = m_basePath + index.ToString();
			//ファイル読み込み
			byte[] data = LoadBinary(filename);
		
			// If reading the file fails, control falls through and the same slot is downloaded
			// again.
			if(data != null)
			{
				//時刻更新
				m_entry[index].time = GetTime();
				
				//読めたのでOKを返却して終了
				callback(key, url, obj, true, data);
				return;
			}
		}
		else
		{
			Debug.Log("entry not found. find oldest");

			//まだエントリにない
			//一番古い登録を捜して上書きする
			uint min = uint.MaxValue;
			for (int i = 0; i < MaxEntries; ++i)
			{
				Debug.Log(i + ": " + new System.DateTime((long)(m_entry[i].time * (1000ul * 1000 * 10)) + (new System.DateTime(2000, 1, 1).Ticks)).ToString("yyyy/MM/dd HH:mm:ss") + ", " + m_entry[i].url);

				// Candidates are slots that are empty or have no waiting requests; empty slots
				// normally hold time 0 and so are taken first, otherwise the least recently used
				// slot is overwritten.
				if ((m_entry[i].url == string.Empty || m_entry[i].request.Count == 0))
				{
					if (index < 0 || m_entry[i].time < min)
					{
						min = m_entry[i].time;
						index = i;
					}
				}
			}
			// Every slot has requests pending, so the caller gets a failure at once.
			if(index < 0)
			{
				Debug.Log("リクエストが溜まっていて空きがない");
				//リクエストが溜まっていて空きがない
				callback(key, url, obj, false, null);
				return;
			}
			
			//上書き
			Debug.Log(index + " selected");
			m_entry[index].url = url;
		}
		
		//ダウンロード
		if(m_entry[index].request.Count == 0)
		{
			m_downloadCount++;
			Debug.Log("new request. m_downloadCount to " + m_downloadCount);
		}
		m_entry[index].request.Add(new Request(key, obj, callback));
		
		// At most two downloads run at once: with three new URLs the counter reads 1, 2 and 3, so
		// the third slot waits in m_download until a download finishes.
		if(m_downloadCount > 2)
		{
			Debug.Log(index + "is already requested, so simply add");
			m_download.Add(index);
		}
		else
		{
			Debug.Log("WebpDownloader.SimpleDownload(" + index + ", " + url + ", DownloadCallback);");
			WebpDownloader.SimpleDownload(index, url, DownloadCallback);
        }
	}
	
	/// <summary>
	/// On failure, or if the file cannot be saved, the slot is cleared so the next request for that
	/// URL downloads it again.
	/// </summary>
	void DownloadCallback(int index, bool success, byte[] data)
	{
		Debug.Log("DownloadCallback("+ index + ", "+ (success ? "true" : "false") + ", " + (data == null ? "null" : "data") + ")");
		//失敗していたらurlとtimeを消す
		if (success)
		{
			m_entry[index].time = GetTime();

			string filename = m_basePath + index.ToString();
			if (!SaveBinary(filename, data)) 
			{
				//ファイルに保存できなかった場合は登録を消す
				m_entry[index].url = string.Empty;
				m_entry[index].time = 0;
			}
		}
		else
		{
			m_entry[index].url = string.Empty;
			m_entry[index].time = 0;
		}
		
		//このエントリに溜まってるリクエストに返答する
		foreach (Request entry in m_entry[index].request)
		{
			Debug.Log("request.callback(" + entry.key + ", " + m_entry[index].url + ", ...");
			// Callers receive the slot's URL as it is after clearing, so a failed download reports
			// an empty URL.
			entry.callback(entry.key, m_entry[index].url, entry.obj, success, data);
		}
		//ダウンロードで時間がかかっているのでもう一度参照更新
		UpdateTime();
		
		//溜まっているリクエストを消して、カウンタを減らす
		m_entry[index].request = new List<Request>();
		// Clearing the list and decrementing the counter mark the slot idle for GetBytesSub and
		// the idle timer.
		m_downloadCount--;

		//キューに貯まっていたら次のファイルをダウンロード開始
		if (m_download.Count > 0)
		{
			index = m_download[0];
			m_download.RemoveAt(0);

			WebpDownloader.SimpleDownload(index, m_entry[index].url, DownloadCallback);
		}
	}
}
