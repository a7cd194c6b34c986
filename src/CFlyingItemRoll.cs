/*
 * Moves an item sprite through three stages: a straight line from the spawn point to a raised
 * point, a full spin in place, then a straight line to the endpoint. Each OnUpdate call advances
 * the current stage by 1/frames, with the frame count chosen per stage. Only the end of the move
 * stage returns true.
 */
using UnityEngine;

/*****************************************************
アイテムの軌道コンポーネント
 * 震え上がる軌道【使用中】
*****************************************************/
public class CFlyingItemRoll : CFlyingItemBase
{
	[SerializeField]
	private int UP_FRAME = 5;
	[SerializeField]
	private int ROLL_FRAME = 5;
	[SerializeField]
	private int MOVE_FRAME = 10;
	
	private Vector2 m_fr;// 出現点
	private Vector2 m_to;// 終点
	private Vector2 m_p1;// 上がるまでの制御点

	private bool m_inited;// 開始したか
	private float m_time;

	private eSTATE m_state;


	enum eSTATE
	{
		UP,
		ROLL,
		MOVE
	}

	public void Setup(string a_spriteName, Vector2 a_fr, Vector2 a_p1, Vector2 a_to)
	{
		SetSprite( a_spriteName );
		
		m_fr = a_fr;
		m_p1 = a_p1;
		m_to = a_to;
		
		m_time = 0.0f;
		
		m_inited = true;
		
		m_state = eSTATE.UP;
	}

	public override bool OnUpdate()
	{
		if( m_inited == false )
		{
			return false;
		}

		int frame = 0;
		
		switch( m_state )
		{
		case eSTATE.UP:
			frame = UP_FRAME;
			break;
		case eSTATE.ROLL:
			frame = ROLL_FRAME;
			break;
		case eSTATE.MOVE:
			frame = MOVE_FRAME;
			break;
		}

		switch( m_state )
		{
		case eSTATE.UP:
			transform.localPosition = CalcMove( m_time, m_fr, m_p1 );
			break;
			
		case eSTATE.ROLL:
			// One full turn split evenly over the stage: with ROLL_FRAME 5, each call rotates 72
			// degrees about z.
			transform.Rotate( new Vector3( 0, 0, 360 ) / ROLL_FRAME );
			break;

		case eSTATE.MOVE:
			transform.localPosition = CalcMove( m_time, m_p1, m_to );
			break;
		}
		
		m_time += 1.0f / frame;
		
		if( m_time >= 1.0f )
		{
			// A stage change resets the time and returns false, so the next stage starts on the
			// following call at t = 0.
			switch( m_state )
			{
			case eSTATE.UP:
				m_time = 0.0f;
				m_state = eSTATE.ROLL;
				return false;

			case eSTATE.ROLL:
				m_time = 0.0f;
				m_state = eSTATE.MOVE;
				return false;

			case eSTATE.MOVE:
				return true;
			}
		}
		
		return false;
	}
	// ２点間を移動し、移動し終わった後の位置を返す
	private Vector3 CalcMove(float a_time, Vector3 a_from, Vector3 a_to)
	{
		Vector3 dif = a_to - a_from;
		return a_from + dif * a_time;
	}
}
