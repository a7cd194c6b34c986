/*
 * Loads one posed character, then offers on-screen buttons that render a camera into an off-screen
 * texture and save it as PNG and JPG for each listed texture format. A second set of buttons reads
 * a saved JPG back into a UI texture. Update moves m_State from loading to waiting to ready, and
 * OnGUI draws nothing before ready. Capture builds the render target, convertRenderTexToTex2D
 * renders into it, reads a centred 1136x640 band and transposes it, and the result is encoded and
 * written under Capture/.
 */
using UnityEngine;

public class CaptureCheck : MonoBehaviour
{
	private const int	kSCREEN_DEF_WIDTH	= 1136;
	private const int	kSCREEN_DEF_HEIGHT	= 640;
	private const int	kDEF_RT_DEPTH		= 24;
	private const RenderTextureFormat	kDEF_RT_FORMAT	= RenderTextureFormat.ARGB32;

	private enum eSTATE
	{
		eLOAD_CHARACTER = 0,
		eLOAD_WAIT,
		eSHUTTER_OK,
	}

	public struct stTextureData
	{
		public string		m_FileName;
		public TextureFormat	m_Format;
		public stTextureData( string a_FileName, TextureFormat a_Format )
		{
			m_FileName	= a_FileName;
			m_Format	= a_Format;
		}
	};

	public CCustomCameraController	m_Camera;
	public GameObject				m_RenderObject;
	public Camera					m_RenderCamera;
	public UITexture				m_UITexture;

	int		m_State;
	int		m_iHandleCharacter = -1;
	/// <summary>
	/// Each entry yields one pair of buttons: its name is the label and the output file name, and
	/// its format is the Texture2D format used for the capture.
	/// </summary>
	stTextureData[] m_TexData = new stTextureData[]
	{
		new stTextureData( "ARGB32", TextureFormat.ARGB32 ),
		new stTextureData( "RGB24", TextureFormat.RGB24 ),
	};

	void Update()
	{
		switch( m_State )
		{
		case (int)eSTATE.eLOAD_CHARACTER:
			{
				CActorManager				__actorManager		= CMonoSingleton<CActorManager>.Instance;
				CCharacter.CSetupParameter	__param				= new CCharacter.CSetupParameter();
				__param.Create();
				__param.m_iModelIDList[(int)CDefine.CHARACTER_PARTS_IDX.HEAD]	= 6;
				__param.m_iModelIDList[(int)CDefine.CHARACTER_PARTS_IDX.BODY]	= 12;
				__param.m_iModelIDList[(int)CDefine.CHARACTER_PARTS_IDX.BAG]	= 2;
				__param.m_iColorIDList[(int)CDefine.CHARACTER_PARTS_IDX.HEAD]	= 1;
				__param.m_iColorIDList[(int)CDefine.CHARACTER_PARTS_IDX.BODY]	= 1;
				__param.m_iColorIDList[(int)CDefine.CHARACTER_PARTS_IDX.BAG]	= 1;
				__param.m_iCategory				= 1;
				__param.m_iMstIdolID			= 7;
				__param.m_uiClassNum			= 0;

				__param.m_iMotionID				= 26;

				__param.m_sAttachNodeName		= "Object";

				CCharacter __char	= __actorManager.CreateActorComponent<CCharacter>();
				m_iHandleCharacter	= __actorManager.Attach( __char, __param );

				m_State++;
			}
			break;
		case (int)eSTATE.eLOAD_WAIT:
			{
				CCharacter __chrTanaka	= (CCharacter)CMonoSingleton<CActorManager>.Instance.GetActor( m_iHandleCharacter );

				if( __chrTanaka.IsLoadEnd() )
				{
					__chrTanaka.SetActive( true );
					__chrTanaka.GetMotion().PlayMotion();

					m_State++;
				}
			}
			break;
		}
	}


	void OnGUI()
	{
		// シャッターOKまで待つ
		if( (int)eSTATE.eSHUTTER_OK > m_State )
		{
			return;
		}

		for( int i=0 ; i<m_TexData.Length ; i++ )
		{
			stTextureData __data	= m_TexData[ i ];

			// Rows sit 50 pixels apart, with capture buttons at the left and change buttons
			// against the right edge of the 1136-wide default screen.
			if( GUI.Button( new Rect( 0, 50 * i, 150, 50 ), __data.m_FileName ) )
			{
				Capture( __data.m_Format, __data.m_FileName );
			}

			if( GUI.Button( new Rect( kSCREEN_DEF_WIDTH - 150, 50 * i, 150, 50 ), "Change:" + __data.m_FileName ) )
			{
				ChangeTexture( __data.m_FileName );
			}
		}
	}

	void ChangeTexture( string a_OutName )
	{
		byte[] image = CHTLoadResourceManager.GetInstance().FileReadAllBytes("Capture/"+a_OutName+".jpg", "CaptureCheck::ChangeTexture()");
		
		Texture2D texture2D = new Texture2D(kSCREEN_DEF_WIDTH, kSCREEN_DEF_HEIGHT);
		texture2D.LoadImage(image);
		
		m_UITexture.mainTexture = texture2D;
	}


	void Capture( TextureFormat a_TexFormat, string a_OutName )
	{
		// レンダーテクスチャ作成
		float	height		= (float)Screen.height;
		float	width		= (float)Screen.width;
		// Width is fixed at 1136 and height follows the screen's aspect ratio, never below 640: a
		// 1920x1080 screen gives 639, raised to 640, and a 1080x1920 screen gives 2019.
		int		textureHeight = (int)( ( (float)kSCREEN_DEF_WIDTH ) * height / width );
		if( textureHeight <= kSCREEN_DEF_HEIGHT )
		{
			textureHeight = kSCREEN_DEF_HEIGHT;
		}
		RenderTexture __tex = new RenderTexture( kSCREEN_DEF_WIDTH, textureHeight, kDEF_RT_DEPTH, kDEF_RT_FORMAT );

		// PNG
		Texture2D	__pngTex	= convertRenderTexToTex2D( __tex, a_TexFormat );
		byte[]		__png		= __pngTex.EncodeToPNG();
		//==== JPG ====
		byte[] __jpg = __pngTex.EncodeToJPG();

		// 破棄
		GameObject.Destroy( __pngTex );
		GameObject.Destroy( __tex );

		CHTLoadResourceManager.GetInstance().FileWriteAllBytes("Capture/"+a_OutName+".png", __png, "CaptureCheck::Capture()");
		CHTLoadResourceManager.GetInstance().FileWriteAllBytes("Capture/"+a_OutName+".jpg", __jpg, "CaptureCheck::Capture()");
	}

	public Texture2D convertRenderTexToTex2D( RenderTexture rt, TextureFormat a_Format )
 	{
		Texture2D capture = new Texture2D(kSCREEN_DEF_WIDTH, kSCREEN_DEF_HEIGHT, a_Format, false );

		m_RenderCamera.targetTexture = rt;
		m_RenderCamera.Render();
      
		RenderTexture.active = rt;
		// The 640-row band is centred vertically: with a height of 2019 it starts at row
		// (2019-640)/2 = 689, and with 640 it starts at 0.
		capture.ReadPixels( new Rect( 0, (rt.height-kSCREEN_DEF_HEIGHT)/2, kSCREEN_DEF_WIDTH, kSCREEN_DEF_HEIGHT ), 0, 0);
		capture.Apply();

		m_RenderCamera.targetTexture	= null;
		RenderTexture.active			= null;
		// The output is 640 wide and 1136 high; the loop writes source pixel (x, y) to (y, x), so
		// the image is transposed, not cropped.
		Texture2D tex2D = new Texture2D( kSCREEN_DEF_HEIGHT, kSCREEN_DEF_WIDTH, a_Format, false );

		for ( int y=0 ; y<kSCREEN_DEF_HEIGHT ; ++y )
		{
			for ( int x=0 ; x<kSCREEN_DEF_WIDTH ; ++x )
			{
				tex2D.SetPixel( y, x, capture.GetPixel( x, y ) );
			}
		}
		
		return tex2D;
	}
}
