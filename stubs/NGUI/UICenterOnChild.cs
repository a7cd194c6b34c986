// Stand-in for NGUI's UICenterOnChild: keeps the centred child and reports it to onCenter.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback( GameObject a_centeredObject );

	public OnCenterCallback onCenter;

	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start() { Recenter(); }

	/// <summary>Centres the nearest active child to the current centre (the first one at the start).</summary>
	public void Recenter()
	{
		Vector3 centre = mCenteredObject != null ? mCenteredObject.transform.localPosition : Vector3.zero;
		Transform best = null;
		float bestDist = float.MaxValue;
		for( int i = 0; i < transform.childCount; i++ )
		{
			Transform t = transform.GetChild( i );
			if( !t.gameObject.activeInHierarchy ) continue;
			float d = ( t.localPosition - centre ).sqrMagnitude;
			if( d < bestDist ) { bestDist = d; best = t; }
		}
		if( best != null ) CenterOn( best );
	}

	public void CenterOn( Transform a_target )
	{
		if( a_target == null ) return;
		mCenteredObject = a_target.gameObject;
		if( onCenter != null ) onCenter( mCenteredObject );
	}
}
