/*
 * Spawns animated coin sprites by cloning one template instance. SetOriginal stores the template
 * in a static field and hides it, and it must run before Spawn, which otherwise logs an error and
 * returns. Each clone runs Anim, which moves it under gravity, bounces it on a floor height, flips
 * it and fades it, then destroys it when its lifetime ends.
 */
using System.Collections;
using UnityEngine;

public class CCoinObject : MonoBehaviour
{
	static CCoinObject originai;
	[SerializeField] UISprite sprite;

	public void SetOriginal()
	{
		originai = this;
		gameObject.SetActive( false );
	}

	public static void Spawn( float lifeTime, Transform parent, float vx, float vy, float g = -9.8f, float grand = 0f )
	{
		if ( originai == null ) { Debug.LogError( "CCoinObject::Spawn() >>> Original is null" ); return; }

		GameObject newobject = (GameObject)GameObject.Instantiate( originai.gameObject );
		newobject.transform.parent = parent;
		newobject.transform.localPosition = Vector3.zero;
		newobject.transform.localRotation = Quaternion.identity;
		newobject.transform.localScale = Vector3.one;
		// The clone must be activated because the template was deactivated in SetOriginal.
		newobject.SetActive( true );

		CCoinObject CCOScript = newobject.GetComponent<CCoinObject>();
		CCOScript.StartCoroutine( CCOScript.Anim( lifeTime, vx, vy, g, grand ) );
	}

	IEnumerator Anim( float lifeTime, float vx, float vy, float g, float grand )
	{
		while ( lifeTime > 0f )
		{
			gameObject.transform.localPosition = new Vector3( gameObject.transform.localPosition.x + vx * Time.deltaTime,
																gameObject.transform.localPosition.y + vy * Time.deltaTime,
																gameObject.transform.localPosition.z );
			if ( gameObject.transform.localPosition.y < grand )
			{
				gameObject.transform.localPosition = new Vector3( gameObject.transform.localPosition.x,
																	grand,
																	gameObject.transform.localPosition.z );
				// Each bounce keeps 80% of the vertical speed and halves the horizontal speed.
				vy = -vy * 0.8f;
				vx /= 2f;
			}

			vy += g * Time.deltaTime;

			// Scaling x by |sin(6πt)| flips the coin six times per second.
			float size = Mathf.Abs( Mathf.Sin( lifeTime * 6f * 3.1415927f ) );

			gameObject.transform.localScale = new Vector3( size, 1f, 1f );
			// The coin stays opaque until its last quarter second, then fades linearly; for
			// example, 0.1 seconds left gives alpha 0.4.
			float alpha = Mathf.Min( 0.25f, lifeTime ) * 4f;
			sprite.color = new Color( 1f, 1f, 1f, alpha );


			yield return null;
			lifeTime -= Time.deltaTime;
		}

		Destroy( gameObject );
	}
}
