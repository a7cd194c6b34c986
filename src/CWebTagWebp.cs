/*
 * Handles image requests embedded in web messages: a message starting with imgcnv: or imgdlc:
 * carries a key and a URL, which Exec passes to CWebpCache to download or read from the cache.
 * When the bytes arrive, one of two static callbacks builds a base64 payload and sends it to the
 * page through SetJS as a setCallbackMessage call prefixed with the same tag and key. The imgcnv:
 * path first decodes WebP data to raw RGBA; imgdlc: sends the file bytes as they are.
 */
using UnityEngine;
using System;

public class CWebTagWebp : CWebTagBase
{
    /// <summary>
    /// Both prefixes are seven characters, which lets IsMatch and GetArgv use m_Tag.Length for
    /// either.
    /// </summary>
    const string m_Tag = "imgcnv:";
    const string m_Tag2 = "imgdlc:";
    
    string m_Key;
    string m_Url;
    /// <summary>
    /// True for imgcnv:, which decodes, and false for imgdlc:, which passes the bytes through.
    /// </summary>
    bool m_Convert = true;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CWebTagWebp()
    {
    }

    /// <summary>
    /// マッチ確認
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override bool IsMatch(string a_msg)
    {
        //最初の文字列が一致していればタグだと決め打ち
        if (a_msg.Length >= m_Tag.Length && a_msg.Substring(0, m_Tag.Length) == m_Tag)
        {
            return true;
        }

        if (a_msg.Length >= m_Tag.Length && a_msg.Substring(0, m_Tag.Length) == m_Tag2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 引数取得
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override void GetArgv(string a_msg)
    {
        if(!IsMatch(a_msg))
        {
            return;
        }

        m_Convert = true;
        if (a_msg.Substring(0, m_Tag.Length) == m_Tag2)
        {
            m_Convert = false;
        }
            
        string a = a_msg.Substring(m_Tag.Length);

        int index = a.IndexOf(',');
        if (index < 0)
        {
            return;
        }
        m_Key = a.Substring(0, index);
        m_Url = a.Substring(index + 1);
    }

    /// <summary>
    /// 実行
    /// </summary>
    /// <param name="a_msg"></param>
    /// <returns></returns>
    public override void Exec(CWebView a_WebView)
    {
        // Key and URL are null until a GetArgv with a comma has run, and again after each Exec, so
        // one parse starts at most one request.
        if(m_Key == null || m_Url == null)
        {
            return;
        }

        //ファイルのダウンロード
        if (m_Convert)
        {
            CWebpCache.GetBytes(m_Key, m_Url, a_WebView, BytesCallback);
        }
        else
        {
            CWebpCache.GetBytes(m_Key, m_Url, a_WebView, BytesCallback2);
        }
        // Cleared at once; the callbacks get the key and URL from the cache instead of these
        // fields.
        m_Key = null;
        m_Url = null;
    }

    static void BytesCallback(string key, string url, object obj, bool success, byte[] data)
    {
        Debug.Log("BytesCallback("+ key + ", "+ url + ", "+ obj.ToString() + ", "+ (success ? "true" : "false"));
        CWebView webView = obj as CWebView;

        // Failure replies carry the tag and key followed by an empty data field, e.g. imgcnv:a1,
        // with nothing after the comma.
        string message = m_Tag;
        if(!success)
        {
            webView.SetJS("setCallbackMessage(\"" + message + key + ",\");");
            return;
        }
        string base64data = null;
        // Only data beginning with the RIFF signature is decoded; other data leaves base64data
        // null, which concatenates as an empty string, so the page gets the same reply as a
        // failure.
        if (data.Length >= 4 && data[0] == (byte)'R' && data[1] == (byte)'I' && data[2] == (byte)'F' && data[3] == (byte)'F')
        {
            WebP.Error error;
            int width = 0, height = 0;
            WebP.Texture2DExt.GetWebPDimensions(data, out width, out height);
            // The width and height from GetWebPDimensions are passed by reference and may be
            // updated by the decoder.
            var raw = WebP.Texture2DExt.LoadRGBAFromWebP(data, ref width, ref height, false, out error, null, true);
            if (error != WebP.Error.Success)
            {
                Debug.LogError("Webp Load Error : "+ error.ToString());
                webView.SetJS("setCallbackMessage(\"" + message + key + ",\");");
                return;
            }

            Debug.Log("width: " + width + ", height: " + height);
            // The payload is base64image:width,height,0, followed by the base64 of the raw pixels,
            // e.g. base64image:64,32,0,... for a 64x32 image.
            base64data = "base64image:" + width + "," + height + ","+0+"," + System.Convert.ToBase64String(raw);
        }
        webView.SetJS("setCallbackMessage(\"" + message + key + "," + base64data + "\");");
    }

    static void BytesCallback2(string key, string url, object obj, bool success, byte[] data)
    {
        Debug.Log("BytesCallback2(" + key + ", " + url + ", " + obj.ToString() + ", " + (success ? "true" : "false"));
        CWebView webView = obj as CWebView;

        string message = m_Tag2;
        if (!success)
        {
            webView.SetJS("setCallbackMessage(\"" + message + key + ",\");");
            return;
        }
        string base64data;
        // No decoding here: the downloaded file is sent as base64 after the base64image: prefix,
        // without dimensions.
        base64data = "base64image:" + System.Convert.ToBase64String(data);
        webView.SetJS("setCallbackMessage(\"" + message + key + "," + base64data + "\");");
    }
}
