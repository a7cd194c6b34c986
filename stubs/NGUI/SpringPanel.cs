// Stand-in for NGUI's SpringPanel: eases its panel's position towards target on the frame clock,
// moving the clip offset the other way, and switches itself off on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	protected virtual void Update()
	{
		Vector3 before = transform.localPosition;
		float t = 1f - Mathf.Exp( -strength * Time.deltaTime );
		Vector3 after = before + ( target - before ) * t;
		if( ( target - after ).sqrMagnitude < 0.0001f )
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if( panel != null )
		{
			panel.clipOffset = new Vector2( panel.clipOffset.x - ( after.x - before.x ), panel.clipOffset.y - ( after.y - before.y ) );
		}
	}
}
