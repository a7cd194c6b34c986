/*
 * Supplies a hidden GameObject, created on first use, whose component runs coroutines for timed
 * callbacks and WWW downloads. Timeout and SimpleDownload each add to a static reference count and
 * schedule a matching decrement five seconds after their work completes. When the count falls to
 * zero the object is destroyed, and the next call creates a fresh one. The response-code helpers
 * read the status line of a finished WWW request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WebpDownloader : MonoBehaviour
{
    private const int DestroySeconds = 5;

    //参照カウンタ
    private static int m_references = 0;

    static WebpDownloader m_instance = null;
    static WebpDownloader Create()
    {
        if (m_instance != null)
        {
            return m_instance;
        }
        var obj = new GameObject("WebpLoader");
        obj.AddComponent<WebpDownloader>();
        m_instance = obj.GetComponent<WebpDownloader>();
        return m_instance;
    }

    /// <summary>
    /// Calls UnityEngine.Object.Destroy on the host object with a tiny delay and forgets the
    /// instance, so Create starts over.
    /// </summary>
    private static void Destroy()
    {
        Destroy(m_instance.gameObject, 0.001f);
        m_instance = null;
    }

    public delegate void TimeoutCallback(int key);
    public delegate void SimpleDownloadFileCallback(int key, bool success, byte[] data);
    public delegate void SimpleDownloadFileCallback2(int key, SimpleDownloadFileCallback cb, bool success, byte[] data);

    /// <summary>
    /// Runs callback after seconds and releases its reference DestroySeconds later, e.g. a 5 s
    /// timeout keeps the object alive for 10 s.
    /// </summary>
    public static void Timeout(int key, float seconds, TimeoutCallback callback)
    {
        WebpDownloader loader = Create();

        //参照カウンタの加算
        m_references++;

        loader.TimeoutSub(key, seconds, callback);

        loader.TimeoutSub(0, seconds + DestroySeconds, delegate (int key2)
        {
            //参照カウンタの減算
            m_references--;
            //参照カウンタが0ならDestroy
            if (m_references == 0)
            {
                Destroy();
            }
        });
    }

    public void TimeoutSub(int key, float seconds, TimeoutCallback callback)
    {
        StartCoroutine(TimeoutCo(key, seconds, callback));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches or stops with Time.timeScale.
    /// </summary>
    private IEnumerator TimeoutCo(int key, float seconds, TimeoutCallback callback)
    {
        yield return new WaitForSeconds(seconds);
        callback(key);
    }

    public static void SimpleDownload(int key, string url, SimpleDownloadFileCallback callback)
    {
        Debug.Log("SimpleDownload(" + key + ", " + url + ", callback");
        WebpDownloader instance = Create();
        //参照カウンタの加算
        m_references++;
        Debug.Log("m_references = " + m_references);
        // The wrapper forwards the result to cb and then delays the release by five seconds,
        // whether the download worked or not.
        instance.SimpleStartDownloading(key, url, callback, delegate (int key2, SimpleDownloadFileCallback cb, bool success, byte[] data)
        {
            Debug.Log("delegate(" + key2 + ", cb, " + (success ? "true" : "false") + ", " + (data == null ? "null" : "data") + ")");
            cb(key, success, data);

            //ローディングできてもできなくても片付ける
            //参照カウンタのデクリメントを5秒遅らせる
            instance.TimeoutSub(0, DestroySeconds, delegate (int key3)
            {
                //参照カウンタの減算
                m_references--;
                //参照カウンタが0ならDestroy
                if (m_references == 0)
                {
                    Destroy();
                }
            });
        });
    }

    public void SimpleStartDownloading(int key, string url, SimpleDownloadFileCallback cb, SimpleDownloadFileCallback2 callback)
    {
        Debug.Log("SimpleStartDownloading() called");
        StartCoroutine(SimpleDownloadFileCo(key, url, cb, callback));
    }

    /// <summary>
    /// Returns 0 when there are no headers or no STATUS entry; otherwise it returns the code from
    /// parseResponseCode.
    /// </summary>
    public static int getResponseCode(WWW request)
    {
        int responseCode = 0;
        if (request.responseHeaders == null)
        {
            Debug.LogError("no response headers.");
        }
        else
        {
            if (!request.responseHeaders.ContainsKey("STATUS"))
            {
                Debug.LogError("response headers has no STATUS.");
            }
            else
            {
                responseCode = parseResponseCode(request.responseHeaders["STATUS"]);
            }
        }
        return responseCode;
    }

    /// <summary>
    /// Takes the second space-separated field as the code: "HTTP/1.1 404 Not Found" gives 404,
    /// while a line with fewer than three fields, such as "HTTP/1.1 200", or a non-numeric code
    /// gives 0.
    /// </summary>
    public static int parseResponseCode(string statusLine)
    {
        int ret = 0;

        string[] components = statusLine.Split(new char[] { ' ' });
        if (components.Length < 3)
        {
            Debug.LogError("invalid response status: " + statusLine);
        }
        else
        {
            if (!int.TryParse(components[1], out ret))
            {
                Debug.LogError("invalid response code: " + components[1]);
            }
        }

        return ret;
    }

    private IEnumerator SimpleDownloadFileCo(int key, string url, SimpleDownloadFileCallback cb, SimpleDownloadFileCallback2 callback)
    {
        Debug.Log("WWW( " + url + ")");
        WWW www = new WWW(url);

        // 待機
        yield return www;

        // Success is judged only by a null error; the status code is not checked here.
        if (www.error == null)
        {
            Debug.Log("www done: " + www.bytes.Length + "bytes");
            callback(key, cb, true, www.bytes);
        }
        else
        {
            Debug.Log("Error during download: " + www.error);
            callback(key, cb, false, null);
        }
    }
}
