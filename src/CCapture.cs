/*
 * Renders two cameras into an off-screen render texture and copies a centred 1136x640 region into
 * m_CaptureTex. Resample then shrinks that copy into m_SaveTex, and Save hands m_SaveTex to the
 * coordinate card resource manager. The calls must run in the order Capture, Resample, Save,
 * because each one reads the texture the previous one produced. Capture and Resample each destroy
 * their old texture before replacing it, and Release destroys both.
 */
using UnityEngine;

public class CCapture : MonoBehaviour
{
    private const int kSCREEN_DEF_WIDTH = 1136; //撮影時のキャプチャサイズ
    private const int kSCREEN_DEF_HEIGHT = 640; //撮影時のキャプチャサイズ
    /// <summary>
    /// Resample scales by 524/1136 and 295/640, both about 0.461, so the saved image keeps nearly
    /// the capture's aspect ratio.
    /// </summary>
    private const int kSCREEN_SAVE_WIDTH = 524; //横サイズ
    private const int kSCREEN_SAVE_HEIGHT = 295; //縦サイズ
    private const int kDEF_RT_DEPTH = 24; //撮影時のキャプチャ深度
    private const RenderTextureFormat kDEF_RT_FORMAT = RenderTextureFormat.Default; //撮影時のフォーマット

    [HideInInspector] public Texture2D m_CaptureTex; //撮影テクスチャ
    [HideInInspector] public Texture2D m_SaveTex; //保存用テクスチャ

    public string m_sOutputPath = "Capture/";
    /// <summary>
    /// Both entries must be set: convertRenderTexToTex2D renders index 1 and then index 0 into the
    /// same target.
    /// </summary>
    public Camera[] m_RenderCamera = new Camera[2];

    public struct stTextureData
    {
        public string m_FileName;
        public TextureFormat m_Format;

        public stTextureData(string a_FileName, TextureFormat a_Format)
        {
            m_FileName = a_FileName;
            m_Format = a_Format;
        }
    }

    /// <summary>
    /// Capture reads only the first entry's format.
    /// </summary>
    private stTextureData[] m_TexData = new stTextureData[]
    {
        new stTextureData("ARGB32", TextureFormat.ARGB32),
    };

    /// <summary>
    /// 保存(PNGで保存)
    /// </summary>
    /// <param name="a_OutName"></param>
    public void Save(string a_OutName)
    {
        // With no type given, the image is stored as eWEBP; m_SaveTex must already have been
        // filled by Resample.
        CMonoSingleton<CCoordinateCardResourceManager>.Instance.Save(a_OutName, m_SaveTex, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP);
    }

    /// <summary>
    /// 保存(タイプ)
    /// </summary>
    /// <param name="a_OutName"></param>
    public void Save(string a_OutName, CCoordinateCardResourceManager.eDATA_TYPE a_Type)
    {
        CMonoSingleton<CCoordinateCardResourceManager>.Instance.Save(a_OutName, m_SaveTex, a_Type);
    }

    /// <summary>
    /// キャプチャ
    /// </summary>
    public void Capture()
    {
        if(m_CaptureTex != null)
        {
            Destroy(m_CaptureTex);
            m_CaptureTex = null;
        }
        m_CaptureTex = CaptureExec(m_TexData[0].m_Format, kSCREEN_DEF_WIDTH, kSCREEN_DEF_HEIGHT , false);
    }

    public void Resample()
    {
        if(m_SaveTex != null)
        {
            Destroy(m_SaveTex);
            m_SaveTex = null;
        }
        // Reads m_CaptureTex, so Capture must have run first; each factor is the save size divided
        // by the capture size on that axis.
        m_SaveTex = Calvator.BitmapMagic.ResampleSsd(m_CaptureTex, (float)kSCREEN_SAVE_WIDTH / kSCREEN_DEF_WIDTH, (float)kSCREEN_SAVE_HEIGHT / kSCREEN_DEF_HEIGHT);
    }

    //キャプチャ実行
    private Texture2D CaptureExec(TextureFormat a_TexFormat, int a_Width, int a_Height, bool a_bConv)
    {
        float fScreenHeight = Screen.height;
        float fScreenWidth = Screen.width;
        // This is the height the screen's aspect ratio gives at a_Width, raised to at least
        // a_Height so the region read later fits: a 1024x768 screen gives 1136*768/1024 = 852,
        // while 1920x1080 gives 639, which becomes 640.
        int iHeight = (int)(a_Width * fScreenHeight / fScreenWidth);
        if(a_Height >= iHeight)
        {
            iHeight = a_Height;
        }
        // The render texture lives only for this call and is released and destroyed once its
        // pixels are copied.
        RenderTexture rt = new RenderTexture(a_Width, iHeight, kDEF_RT_DEPTH, kDEF_RT_FORMAT);

        Texture2D tex = convertRenderTexToTex2D(rt, a_TexFormat, a_Width, a_Height, a_bConv);
        rt.Release();
        Destroy(rt);

        return tex;
    }

    public Texture2D convertRenderTexToTex2D(RenderTexture rt, TextureFormat a_Format, int a_Width, int a_Height, bool a_bConv)
    {
        Texture2D tex = new Texture2D(a_Width, a_Height, a_Format, false, false);
        m_RenderCamera[0].targetTexture = rt;
        m_RenderCamera[1].targetTexture = rt;
        // Camera 0 renders last, so it draws over what camera 1 left in the shared target, subject
        // to its clear flags.
        m_RenderCamera[1].Render();
        m_RenderCamera[0].Render();
        // ReadPixels copies from the active render texture, so rt must be active here.
        RenderTexture.active = rt;

        // Centres the region vertically: an 852-high target with a_Height 640 gives (852-640)/2 =
        // 106.
        float iHeight = (rt.height - a_Height) / 2;
        tex.ReadPixels(new Rect(0, iHeight, a_Width, a_Height), 0, 0);

        tex.Apply();
        // Detaching the targets lets both cameras render normally again.
        m_RenderCamera[0].targetTexture = null;
        m_RenderCamera[1].targetTexture = null;
        RenderTexture.active = null;

        if (a_bConv)
        {
            // Builds a copy turned a quarter turn with width and height swapped; destination (i,
            // j) takes source pixel (a_Width-1-j, i).
            Texture2D temp = new Texture2D(a_Height, a_Width, a_Format, false, false);
            for (int i = 0; i < a_Height; i++)
            {
                for (int j = 0; j < a_Width; j++)
                {
                    temp.SetPixel(i, j, tex.GetPixel(a_Width - 1 - j, i));
                }
            }
            return temp;
        }
        else
        {
            return tex;
        }
    }

    /// <summary>
    /// テクスチャ解放
    /// </summary>
    public void Release()
    {
        Destroy(m_CaptureTex);
        m_CaptureTex = null;

        Destroy(m_SaveTex);
        m_SaveTex = null;
    }



}
