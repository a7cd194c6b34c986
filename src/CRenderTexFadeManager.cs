/*
 * Points a camera at its own render texture and moves an alpha value toward 1 on FadeIn or 0 on
 * FadeOut. CreateRenderTex needs m_RenderCamera set first. StartFade sets the target and speed,
 * and Update steps m_fAlpha each frame until it equals the target.
 */
using UnityEngine;

/// <summary>
/// レンダーテクスチャを使ったフェード管理クラス
/// <para>m_RenderCamera の描いた絵を時間で出し入れします</para>
/// </summary>
public class CRenderTexFadeManager : CMonoSingleton<CRenderTexFadeManager>
{
	/// <summary>
	/// フェード状態
	/// </summary>
	public enum eRENDER_TEX_STATE
	{
		eRENDER_TEX_FADE_NONE,
		eRENDER_TEX_FADE_IN,
		eRENDER_TEX_FADE_OUT,
	}

	public Camera				m_RenderCamera;											// 描画元のカメラ
	public eRENDER_TEX_STATE	m_eRenderTexState = eRENDER_TEX_STATE.eRENDER_TEX_FADE_NONE;

	private RenderTexture	m_RenderTex = null;
	private float			m_fAlpha = 0.0f;
	private float			m_fTarget = 0.0f;
	private float			m_fSpeed = 0.0f;
	private int				m_iCameraDepth = 0;

	/// <summary>
	/// 描画先テクスチャの作成(カメラが無ければ失敗)
	/// </summary>
	public bool CreateRenderTex( int a_iWidth, int a_iHeight )
	{
		if ( m_RenderCamera == null ) {
			return false;
		}
		m_RenderTex = new RenderTexture( a_iWidth, a_iHeight, 24 );
		m_RenderCamera.targetTexture = m_RenderTex;
		return true;
	}

	/// <summary>
	/// カメラの描画順の設定
	/// </summary>
	public void SetCameraDepth( int a_iDepth )
	{
		m_iCameraDepth = a_iDepth;
		if ( m_RenderCamera != null ) {
			m_RenderCamera.depth = a_iDepth;
		}
	}

	/// <summary>
	/// フェードイン(絵を見せる)
	/// </summary>
	public void FadeIn( float a_fTime, int a_iFadeType = 0 )
	{
		m_eRenderTexState = eRENDER_TEX_STATE.eRENDER_TEX_FADE_IN;
		StartFade( 1.0f, a_fTime );
	}

	/// <summary>
	/// フェードアウト(絵を消す)
	/// </summary>
	public void FadeOut( float a_fTime, int a_iFadeType = 0 )
	{
		m_eRenderTexState = eRENDER_TEX_STATE.eRENDER_TEX_FADE_OUT;
		StartFade( 0.0f, a_fTime );
	}

	/// <summary>
	/// フェード中か
	/// </summary>
	public bool IsFade()
	{
		return m_fAlpha != m_fTarget;
	}

	private void StartFade( float a_fTarget, float a_fTime )
	{
		m_fTarget = a_fTarget;
		// Speed is alpha per second: a 0.5 s fade gives 2, about 0.033 per frame at 60 fps. A zero
		// or negative time jumps straight to the target.
		m_fSpeed = ( a_fTime > 0.0f ) ? 1.0f / a_fTime : 0.0f;
		if ( a_fTime <= 0.0f ) {
			m_fAlpha = a_fTarget;
		}
	}

	void Update()
	{
		if ( IsFade() ) {
			// MoveTowards never overshoots, so alpha lands exactly on the target and the exact
			// comparison in IsFade turns false.
			m_fAlpha = Mathf.MoveTowards( m_fAlpha, m_fTarget, m_fSpeed * Time.deltaTime );
		}
	}
}
