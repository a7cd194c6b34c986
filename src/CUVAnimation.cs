/*
 * Scrolls a texture from animated locator positions. CUVAnimRoot only sets its key name in Awake.
 * CUVAnimation takes the material of the first renderer found on or under its parent, and in each
 * LateUpdate turns its own local position into the main texture offset and the alpha of
 * _UVAnimColor.
 */
using UnityEngine;

// UV移動用コンポーネント
[AddComponentMenu("UV/UVAnimRoot")]
public class CUVAnimRoot : CKeyNameAttachComponent<CUVAnimation>
{
	void Awake()
	{
		// locatorから始まるのはキーネーム固定.
		m_KeyName = "locatorUV_";
	}
}

// UVアニメーションスクリプト
public class CUVAnimation : MonoBehaviour
{
	// メインで使っているマテリアル.
	Material m_mat = null;
	
	// Use this for initialization
	void Awake ()
	{
		// 親オブジェクトを取得.
		GameObject objOB = transform.parent.gameObject;
		
		// レンダラーを検索.
		Renderer ren = objOB.GetComponentInChildren<Renderer>();
		
		// マテリアルを持ってくる.
		if( ren != null )
		{
			m_mat = ren.material;
		}
		else
		{
			Debug.LogError("CUVAnimation:Awake():Not Found Renderer! obj:"+name);
		}
		
	}
	
	void LateUpdate()
	{
		if( m_mat==null )
		{
			return;
		}
		
		Vector2 vecUV = new Vector2();
		// Example: local position (0.01, 0.02, 0.005) gives offset (-1, 2) and alpha 0.5.
		vecUV.x = - (transform.localPosition.x*100.0f);
		vecUV.y =   (transform.localPosition.y*100.0f);
		float fUVAlpha = (transform.localPosition.z*100.0f);
		
		// オフセットセット.
		m_mat.SetTextureOffset( "_MainTex", vecUV );
		Color color = m_mat.GetColor( "_UVAnimColor" );
		color.a = fUVAlpha;
		m_mat.SetColor( "_UVAnimColor", color );
		 
		// スケールを戻しておく
		transform.localScale = Vector3.one;
	}
}
