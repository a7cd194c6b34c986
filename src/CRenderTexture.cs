/*
 * Draws objects on the "RenderTexture" layer through m_RenderCamera, which follows the main
 * camera's pose and lens. Awake finds the main camera and builds the render camera's mask. It then
 * calls EndRendering, so the render camera starts inactive and the main camera still draws the
 * layer. StartRendering and EndRendering swap which camera draws that layer, and LateUpdate copies
 * transform and lens values only while the render camera is active.
 */
using UnityEngine;

public class CRenderTexture : MonoBehaviour {
	public GameObject m_TargetCameraObj;														// レンダリングの通常カメラ側.
	public Camera m_RenderCamera;																// レンダリング作成用のカメラ.
	private Camera m_TargetCamera;																// 描うカメラの中に通常スポットカメラが入っている.
	private int m_iRenderLayer;																	// レンダリング用レイヤー.

	void Awake()
	{
		// An unknown layer name gives -1, which the & 0x1f masks below turn into bit 31.
		m_iRenderLayer = LayerMask.NameToLayer( "RenderTexture" );
		m_RenderCamera.cullingMask = 0;															// 一度すべてのレイヤーをリセットする.
		m_RenderCamera.cullingMask |= ( 1 << ( m_iRenderLayer & 0x1f ) );						// 指定のレイヤーをマスクの対象にする.

		// 描うカメラの中に通常スポットカメラが入っている.
		Camera iMainCamera = m_TargetCameraObj.GetComponent<Camera>();
		if( iMainCamera == null )								// コンポーネントが取れなかった場合は子を見る.
		{
			// With no Camera on m_TargetCameraObj itself, the first Camera found under the object
			// that holds its CMayaCamera is used.
			iMainCamera = m_TargetCameraObj.GetComponent<CMayaCamera>().gameObject.GetComponentInChildren<Camera>();		// カメラデータを探る.
		}
		m_TargetCamera = iMainCamera;
		EndRendering();																			// 無効化.
	}

	// キャラ用のカメラにする.
	public void SetRenderObject( GameObject a_Object )
	{
		// Once on the render layer, the object is drawn by the render camera and is hidden from
		// the main camera between StartRendering and EndRendering.
		a_Object.SetLayer( m_iRenderLayer, true );
	}

	public Texture GetRenderTexture()
	{
		return( m_RenderCamera.targetTexture );
	}

	public void StartRendering()
	{
		if( m_TargetCameraObj && m_RenderCamera )
		{
			m_RenderCamera.gameObject.SetActive( true );
			// Clears only the render layer's bit, so the main camera's other layers are untouched.
			m_TargetCamera.cullingMask &= ~( 1 << ( m_iRenderLayer & 0x1f ) );					// 指定のレイヤーをマスクの外す.
		}
	}

	public void EndRendering()
	{
		if( m_TargetCameraObj && m_RenderCamera )
		{
			m_RenderCamera.gameObject.SetActive( false );
			m_TargetCamera.cullingMask |= ( 1 << ( m_iRenderLayer & 0x1f ) );					// 指定のレイヤーをマスクに入れる.
		}
	}

	// Update前に同期を取らないとrenderTextureの描写物体と
	// 見ている場所が1フレームずれってしまう.
	void LateUpdate()
	{
		if( m_TargetCameraObj && m_RenderCamera && m_RenderCamera.gameObject.activeSelf )
		{
			m_RenderCamera.gameObject.transform.position = m_TargetCameraObj.gameObject.transform.position;
			m_RenderCamera.gameObject.transform.rotation = m_TargetCameraObj.gameObject.transform.rotation;
			// Writes the target's world scale into localScale.
			m_RenderCamera.gameObject.transform.localScale = m_TargetCameraObj.gameObject.transform.lossyScale;

			// カメラパラメーターを同期.
			m_RenderCamera.fieldOfView = m_TargetCamera.fieldOfView;
			m_RenderCamera.nearClipPlane = m_TargetCamera.nearClipPlane;
			m_RenderCamera.farClipPlane = m_TargetCamera.farClipPlane;
			m_RenderCamera.aspect = m_TargetCamera.aspect;

		}
	}

}
