/*
 * Shows three on-screen buttons and captures the rendered cameras to numbered PNG files. The
 * screenshot button sets a flag that the next Update consumes, so one image is taken per press.
 * The movie button toggles capture on every Update and pins Time.captureFramerate to 30 while it
 * is on. The third button rebinds every Animator in the scene. Capture renders each camera into
 * one offscreen texture scaled by m_Scale, reads it back and writes it out. A single counter
 * numbers the files for both modes.
 */
using UnityEngine;

public class CCaptureMain : MonoBehaviour 
{
	//offのときはCaptureのみ
	private bool m_Capture;
	private bool m_CaptureMovie;
	/// <summary>
	/// Holds the value that was in effect before movie capture started, and is written back when
	/// the movie toggle is switched off.
	/// </summary>
	private int	 m_PrevCaptureFramerate;

	public string m_SSDirPath = "Capture";
	public string m_MovieDirPath = "Movie";
	public int m_Scale = 1;
	/// <summary>
	/// Shared by both modes and never reset, so numbering runs on across folders: image0.png in
	/// Capture, then image1.png in Movie.
	/// </summary>
	private int m_TexCnt;
	
	void OnGUI()
	{
		if( GUILayout.Button("ScreenShot" ) )
		{
			m_Capture = true;
			CreateDirecotry( m_SSDirPath );
		}
		
		string txt = "Movie false";
		if( m_CaptureMovie )
		{
			txt = "Movie On";
		}
		if( GUILayout.Button( txt ) )
		{
			m_CaptureMovie = !m_CaptureMovie;
			CreateDirecotry( m_MovieDirPath );
			if( m_CaptureMovie )
			{
				m_PrevCaptureFramerate = Time.captureFramerate;
				// With a fixed capture framerate, game time advances 1/30 s per rendered frame
				// however long writing each PNG takes.
				Time.captureFramerate = 30;
			}
			else
			{
				Time.captureFramerate = m_PrevCaptureFramerate;
			}
		}
		
		if( GUILayout.Button("Motion ReStart" ) )
		{
			//全Animatorをひっぱる
			foreach( Animator animation in GameObject.FindObjectsOfType( typeof( Animator ) ) )
			{
				//生成直後の状態に戻す
				animation.Rebind();
			}
		}
	}

	void Update()
	{
		if( m_Capture )
		{
			m_Capture = false;
			Capture( m_SSDirPath, m_Scale );
		}
		if( m_CaptureMovie )
		{
			Capture( m_MovieDirPath, m_Scale );
		}
	}
	
	void CreateDirecotry( string path )
	{
		// Directory.CreateDirectory leaves an existing directory as it is.
		if( System.IO.File.Exists ( path ) == false )
		{
			System.IO.Directory.CreateDirectory( path );
		}
	}

	void Capture( string a_OutDirPath, int a_Scale )
	{
		string outPath = a_OutDirPath + "/image" + m_TexCnt + ".png";

		//スケーリング処理はここでやる
		int width  = Screen.width  * a_Scale;
		int height = Screen.height * a_Scale;
		
		var tex = new Texture2D( width, height, TextureFormat.ARGB32, false );

        var rt = new RenderTexture(tex.width, tex.height, 32);

        //全てのカメラを手動レンダリングする
        int cnt = Camera.allCamerasCount;

        for (int i = 0; i < cnt; ++i)
        {
            //cullingMaskが0のカメラは描画しても意味がないのでスキップ
            if (Camera.allCameras[i].cullingMask == 0)
                continue;

            //元の描画先を保存
            var cur_rt = Camera.allCameras[i].targetTexture;
            // All cameras draw into the same rt in allCameras order, so later cameras are composed
            // over earlier ones. Each camera's own target is restored afterwards so normal display
            // is unchanged.
            Camera.allCameras[i].targetTexture = rt;
            Camera.allCameras[i].Render();
            Camera.allCameras[i].targetTexture = cur_rt;
        }
        // ReadPixels copies from the active render texture, so rt must be active here; it is
        // cleared again right after.
        RenderTexture.active = rt;
		//合成処理はここでやる
		tex.ReadPixels( new Rect( 0, 0, tex.width, tex.height ), 0, 0 );
		tex.Apply();

        RenderTexture.active = null;

		try
		{
			System.IO.File.WriteAllBytes( outPath, tex.EncodeToPNG() );
		}
		finally
		{
			// Runs even if encoding or writing throws, but in that case m_TexCnt is not advanced.
			Destroy ( tex );
			Destroy( rt );
		}

		m_TexCnt++;
	}
};
