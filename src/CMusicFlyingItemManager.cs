/*
 * Creates and animates flying sprite items. LoadFunc makes the tracking list and loads the curve
 * and roll prefabs from Resources, and Setup stores the parent object. The Create methods then
 * instantiate a prefab under that parent, call the item's own Setup with the path points, and
 * track the item. Update ticks each tracked item and releases it once its OnUpdate returns true.
 * Pause stops the ticking. LoadFunc and Setup must run before any Create call or Update, because
 * the list, prefabs and root are unset until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class CMusicFlyingItemManager
{
	private List<CFlyingItemBase> m_list;
	private bool m_pause = false;
	private Object m_prefabCurve;
	private Object m_prefabRoll;
	private GameObject m_Root;

	public CMusicFlyingItemManager(){}

	public void LoadFunc()
	{
		m_list = new List<CFlyingItemBase>();
		m_prefabCurve = Resources.Load( "Fixed/Prefab/Cheer/FlyingItemCurve" );
		m_prefabRoll = Resources.Load( "Fixed/Prefab/Cheer/FlyingItemRoll" );
	}
	
	public void Setup( GameObject a_root )
	{
		m_Root = a_root;
	}

	public bool LoadWaitFunc(){ return true; }

	public void Update()
	{
		if( m_pause == true ){
			return;
		}
		// Iterates backwards because Release removes the finished item from m_list inside the
		// loop, and a forward loop would skip the element after each removal.
		for( int i=m_list.Count-1; i>=0; --i ){
			bool ret = m_list[i].OnUpdate();
			if( ret == true ){
				Release( m_list[i] );
			}
		}
	}

	/// <summary>
	/// The curve is built from one control point (a_p1); the overload below takes two control
	/// points.
	/// </summary>
	public CFlyingItemCurve CreateCurve( string a_spriteName, Vector2 a_from, Vector2 a_p1, Vector2 a_to )
	{
		GameObject obj = Object.Instantiate( m_prefabCurve ) as GameObject;
		obj.transform.SetParent( m_Root.transform );
		obj.transform.localScale = Vector3.one;
		// The Vector2 start point becomes a Vector3 with z 0, so the item starts at a_from in the
		// root's local space.
		obj.transform.localPosition = a_from;
		CFlyingItemCurve curve = obj.GetComponent<CFlyingItemCurve>();
		curve.Setup( a_spriteName, a_from, a_p1, a_to );
		m_list.Add( curve );
		return curve;
	}
	public CFlyingItemCurve CreateCurve( string a_spriteName, Vector2 a_from, Vector2 a_p1, Vector2 a_p2, Vector2 a_to )
	{
		GameObject obj = Object.Instantiate( m_prefabCurve ) as GameObject;
		obj.transform.SetParent( m_Root.transform );
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = a_from;
		CFlyingItemCurve curve = obj.GetComponent<CFlyingItemCurve>();
		curve.Setup( a_spriteName, a_from, a_p1, a_p2, a_to );
		m_list.Add( curve );
		return curve;
	}
	public CFlyingItemRoll CreateRoll( string a_spriteName, Vector2 a_from, Vector2 a_p1, Vector2 a_to )
	{
		GameObject obj = Object.Instantiate( m_prefabRoll ) as GameObject;
		obj.transform.SetParent( m_Root.transform );
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = a_from;
		CFlyingItemRoll roll = obj.GetComponent<CFlyingItemRoll>();
		roll.Setup( a_spriteName, a_from, a_p1, a_to );
		m_list.Add( roll );
		return roll;
	}

	/// <summary>
	/// Checks for null so it is harmless if LoadFunc never ran. It releases every item first and
	/// then empties the list.
	/// </summary>
	public void ReleaseAll()
	{
		if( m_list != null ){
			foreach( CFlyingItemBase item in m_list ){
				item.Release();
			}
			m_list.Clear();
		}
	}

	/// <summary>
	/// The item's own Release runs before the item is dropped from tracking. A null item, or a null
	/// list, is ignored.
	/// </summary>
	public void Release( CFlyingItemBase a_item )
	{
		if( m_list != null && a_item != null ){
			a_item.Release();
			m_list.Remove( a_item );
		}
	}

	public void Pause( bool a_bPause )
	{
		m_pause = a_bPause;
	}
	//! Save
	public void					RecoverySave()
	{
	}
	
	//! Load
	public void					RecoveryLoad()
	{
	}

}
