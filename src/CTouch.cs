/*
 * Answers touch queries from Unity's Input for one finger slot a_iNum by checking its phase, and
 * for slot 0 only falls back to mouse button 0 so the same calls work in the editor. The class
 * keeps no state, so results reflect the current frame.
 */
using UnityEngine;

/// <summary>
/// タッチ入力クラス
/// </summary>
public class CTouch : CSingleton<CTouch>
{
	/// <summary>
	/// 現在のタッチ数の取得
	/// </summary>
	public int GetNowTouchCnt()
	{
		return Input.touchCount;
	}

	/// <summary>
	/// タッチ情報の判別
	/// </summary>
	/// <param name="a_iNum"></param>
	public bool	isTouch( int a_iNum )
	{
		bool ret = false;
		
		// タッチしているかどうか
		for( int i = 0 ; i < Input.touchCount ; i++ )
		{
			// Only slot a_iNum is inspected; an index at or above touchCount never matches and
			// leaves ret false.
			if( a_iNum != i ) continue;

			Touch touch = Input.GetTouch( i );

			// とりあえず開始と、移動とその場に止まっている場合を判別
			if( touch.phase == TouchPhase.Began ||
				touch.phase == TouchPhase.Moved ||
				touch.phase == TouchPhase.Stationary )
			{
				ret = true;
				break;
			}
		}

		// 端末の情報が得られなかったら、マウスの情報を取得する。（エディタ用）
		if( !ret && a_iNum == 0 )
		{
			// Example: isTouch(0) with no touches while the button is held returns true;
			// isTouch(1) gets no mouse fallback.
			ret = Input.GetMouseButtonDown(0) || Input.GetMouseButton(0);
		}
		
		return ret;
	}

	/// <summary>
	/// タッチ情報の判別
	/// </summary>
	/// <param name="a_iNum"></param>
	public bool	GetTouchBegan( int a_iNum )
	{
		bool ret = false;
		
		// タッチしているかどうか
		for( int i = 0 ; i < Input.touchCount ; i++ )
		{
			if( a_iNum != i ) continue;

			Touch touch = Input.GetTouch( i );

			// タッチ開始を判別
			if( touch.phase == TouchPhase.Began )
			{
				ret = true;
				break;
			}
		}

		// 端末の情報が得られなかったら、マウスの情報を取得する。（エディタ用）
		if( !ret && a_iNum == 0 )
		{
			// GetMouseButtonDown is true only in the frame the button is pressed, matching the
			// Began phase.
			ret = Input.GetMouseButtonDown(0);
		}
		
		return ret;
	}

	/// <summary>
	/// タッチ情報の判別
	/// </summary>
	/// <param name="a_iNum"></param>
	public bool	GetTouchEnded( int a_iNum )
	{
		bool ret = false;
		
		// タッチしているかどうか
		for( int i = 0 ; i < Input.touchCount ; i++ )
		{
			if( a_iNum != i ) continue;

			Touch touch = Input.GetTouch( i );

			// タッチ終了を判別
			if( touch.phase == TouchPhase.Ended )
			{
				ret = true;
				break;
			}
		}

		// 端末の情報が得られなかったら、マウスの情報を取得する。（エディタ用）
		if( !ret && a_iNum == 0 )
		{
			ret = Input.GetMouseButtonUp(0);
		}
		
		return ret;
	}

	/// <summary>
	/// ダブルタップの判別
	/// </summary>
	public bool GetDoubleTap()
	{
		// タッチしているかどうか
		if(Input.touchCount > 0)
		{
			foreach(Touch touch in Input.touches)
			{
				// True when any current touch reports more than one tap, whatever its finger
				// index.
				if(touch.tapCount > 1)
				{
					return true;
				}
			}
		}

		return false;
	}
}
