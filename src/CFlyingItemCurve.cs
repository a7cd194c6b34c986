/*
 * Flies an item sprite in local space along a quadratic or cubic Bezier curve, advancing a fixed
 * fraction of the path on each OnUpdate call. One of the two Setup overloads must run first: it
 * sets the sprite, the points and the curve degree. Until then OnUpdate does nothing and returns
 * false.
 */
using UnityEngine;

/*****************************************************
アイテムの軌道コンポーネント
 * 曲がる軌道【使用中】
*****************************************************/
public class CFlyingItemCurve : CFlyingItemBase
{
	/// <summary>
	/// Number of OnUpdate calls per flight; the default of 30 adds 1/30 to the time on each call.
	/// </summary>
	[SerializeField]
	private int FLYING_FRAME = 30;

	private Vector2 m_fr;// 出現点
	private Vector2 m_to;// 終点
	private Vector2 m_p1;// 1番目の制御点
	private Vector2 m_p2;// 2番目の制御点

	private bool m_inited;// 開始したか
	private float m_time;

	private POINT_NUM m_point;

	enum POINT_NUM
	{
		POINT_1,
		POINT_2
	}

	public void Setup(string a_spriteName, Vector2 a_fr, Vector2 a_p1, Vector2 a_to)
	{
		SetSprite( a_spriteName );

		m_fr = a_fr;
		m_p1 = a_p1;
		m_to = a_to;

		m_time = 0.0f;

		m_inited = true;

		m_point = POINT_NUM.POINT_1;
	}
	public void Setup(string a_spriteName, Vector2 a_fr, Vector2 a_p1, Vector2 a_p2, Vector2 a_to)
	{
		SetSprite( a_spriteName );

		m_fr = a_fr;
		m_p1 = a_p1;
		m_p2 = a_p2;
		m_to = a_to;

		m_time = 0.0f;

		m_inited = true;

		m_point = POINT_NUM.POINT_2;
	}
	public override bool OnUpdate()
	{
		if( m_inited == false )
		{
			return false;
		}

		// Time advances before the sprite is placed, so the first drawn point is at t = 1/30 (with
		// the default), not at the start point.
		m_time += 1.0f / (float)FLYING_FRAME;

		// This returns before placing the sprite, so the last placed point is near t = 29/30 and
		// the sprite is never set exactly on the endpoint.
		if( m_time >= 1.0f )
		{
			return true;
		}
		
		switch( m_point )
		{
		case POINT_NUM.POINT_1:
			transform.localPosition = CalcBezier( m_time, m_fr, m_p1, m_to );
			break;
		case POINT_NUM.POINT_2:
			transform.localPosition = CalcBezier( m_time, m_fr, m_p1, m_p2, m_to );
			break;
		}

		return false;
	}
	// ３次ベジエ曲線
	private Vector2 CalcBezier(float a_t, Vector2 a_fr, Vector2 a_p1, Vector2 a_p2, Vector2 a_to)
	{
		Vector2 point;
		point = new Vector2();

		float invert_t = 1.0f - a_t;
		
		point.x = a_t * a_t * a_t * a_to.x
			+ 3.0f * a_t * a_t * invert_t * a_p2.x
			+ 3.0f * a_t * invert_t * invert_t * a_p1.x
			+ invert_t * invert_t * invert_t * a_fr.x;
		
		point.y = a_t * a_t * a_t * a_to.y
			+ 3.0f * a_t * a_t * invert_t * a_p2.y
			+ 3.0f * a_t * invert_t * invert_t * a_p1.y
			+ invert_t * invert_t * invert_t * a_fr.y;

		return point;
	}

	// ２次ベジエ曲線
	private Vector2 CalcBezier(float a_t, Vector2 a_fr, Vector2 a_p1, Vector2 a_to)
	{
		Vector2 point;
		point = new Vector2();

		float invert_t = 1.0f - a_t;
		
		point.x = a_t * a_t * a_to.x
			+ 2.0f * a_t * invert_t * a_p1.x
			+ invert_t * invert_t * a_fr.x;
		
		point.y = a_t * a_t * a_to.y
			+ 2.0f * a_t * invert_t * a_p1.y
			+ invert_t * invert_t * a_fr.y;
		
		return point;
	}

}
