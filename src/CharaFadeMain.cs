/*
 * Setting m_Rendering starts one fade of a render-texture image. The first frame starts rendering
 * the object, gives its texture to the fade manager, and fades in or out over 5 seconds. When the
 * manager stops fading, rendering ends, the fade texture is reset and both flags clear, so another
 * fade can be started.
 */
using UnityEngine;

/// <summary>
/// キャラクターテクスチャをフェードでフェードアウトするためのテストです。
/// </summary>
public class CharaFadeMain : MonoBehaviour
{
	public bool m_Rendering;
	public bool m_FadeIn = true;

	public CRenderTexture	m_RenderTexture;
	public GameObject		m_RenderObject;

	bool m_RenderingStart;

	void Update()
	{
		if( m_Rendering )
		{
			CFadeManager __fade = CFadeManager.Instance;
			
			if( !m_RenderingStart )
			{
				m_RenderTexture.StartRendering();
				m_RenderTexture.SetRenderObject( m_RenderObject );

				__fade.gameObject.SetActive( true );
				__fade.SetTexture( m_RenderTexture.GetRenderTexture() );
				
				if( m_FadeIn )
				{
					__fade.FadeIn( 5.0f );
				}else{
					__fade.FadeOut( 5.0f );
				}
				
				m_RenderingStart = true;
			}
			
			if( !__fade.IsFade() )
			{
				m_RenderTexture.EndRendering();
				__fade.InitTexture();

				__fade.gameObject.SetActive( false );
				m_RenderingStart	= false;
				m_Rendering			= false;
			}
		}
	}

}
