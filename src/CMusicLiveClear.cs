/*
 * Plays the live-clear presentation as a small state machine. PlayClear picks the MVP or normal
 * entry state, and the owner calls ClearUpdate once per frame. The entry state shows the root and
 * sets the matching animator flag, then waits until the current layer-0 state passes its end.
 * After that the root is hidden, and ClearUpdate returns true on every further call.
 */
using UnityEngine;

public class CMusicLiveClear : CMusicPartsBase
{
	// ----------------------------------------------
	// ローカル変数

	enum eSTATE
	{
		eWAIT,				// 待ち
		eANIM_IN_MVP,		// アニメIN
		eANIM_IN_CLEAR,		// アニメIN
		eANIM_IN_WAIT,		// アニメ待ち
		eEND,
	};


	/// <summary>
	/// ライブクリア処理のステート
	/// </summary>
	private int m_State;


	/// <summary>
	/// アニメーション
	/// </summary>
	private Animator m_Animator;




	public CMusicLiveClear()
	{
		
	}


	public void Setup( GameObject a_RootObj )
	{
		ng					= a_RootObj;
		m_Animator			= ng.GetComponent<Animator>();
	}


	public bool ClearUpdate()
	{
		bool result = false;

		// m_State starts at 0, which is eWAIT, so ClearUpdate does nothing until PlayClear is
		// called.
		switch( m_State )
		{

		case (int)eSTATE.eWAIT:
		break;

		// -------------------------------------
		// MVP時の演出
		case (int)eSTATE.eANIM_IN_MVP:
			SetActive( true );
			m_Animator.SetBool( "MVP" , true );
			m_State = (int)eSTATE.eANIM_IN_WAIT;
		break;
		// 通常演出
		case (int)eSTATE.eANIM_IN_CLEAR:
			SetActive( true );
			m_Animator.SetBool( "Clear" , true );
			m_State = (int)eSTATE.eANIM_IN_WAIT;
			break;


		// -------------------------------------
		// アニメーション待ち
		case (int)eSTATE.eANIM_IN_WAIT:

			if( IsAnimEnd() )
			{
				m_State = (int)eSTATE.eEND;
			}

		break;


		case (int)eSTATE.eEND:
			SetActive( false );
			result = true;
		break;
		}


		return result;
	}



	/// <summary>
	/// クリア演出のセット
	/// </summary>
	/// <param name="a_MVP">MVPの演出なのかクリアの演出なのか</param>
	public void PlayClear( bool a_MVP )
	{
		if( a_MVP == false )
		{
			m_State = (int)eSTATE.eANIM_IN_CLEAR;
		}
		else
		{
			m_State = (int)eSTATE.eANIM_IN_MVP;
		}
	}



	bool IsAnimEnd()
	{
		// A normalizedTime above 1 means the current state has played through once.
		if( m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f )
		{
			return true;
		}
		return false;
	}

}
