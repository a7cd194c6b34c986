/*
 * Holds the animator and label sprite of one UI root and plays its "Show" state on request; Show
 * ignores its number argument.
 */
using UnityEngine;

public class CMusicIdolSkill : CMusicPartsBase
{
	private Animator	m_Anim;
	private UISprite	m_Label;


	public CMusicIdolSkill()
	{
	}


	public void Show( int a_num )
	{
		m_Anim.Play( "Show" );
	}

	public void Setup( GameObject a_RootObj )
	{
		try
		{
			ng			= a_RootObj;
			m_Anim		= a_RootObj.GetComponent<Animator>();
			// FindChild returns null when there is no "Label" child, which makes GetComponent
			// throw; the catch logs the error and leaves m_Label unset.
			m_Label		= a_RootObj.transform.FindChild( "Label" ).GetComponent<UISprite>();
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Not Hit IdolSkill UI!" + e );
		}

	}


	public override void Release()
	{
	}


	/// <summary>
	/// 復帰時のセーブ
	/// </summary>
	public override void RecoverySave()
	{
	}


	/// <summary>
	/// 復帰時のロード
	/// </summary>
	public override void RecoveryLoad()
	{
	}


	/// <summary>
	/// ポーズ
	/// </summary>
	/// <param name="a_bPause">ポーズ情報</param>
	public override void Pause( bool a_bPause )
	{
		// Guards against a Setup that failed before the animator was found.
		if( m_Anim == null )
		{
			return;
		}

		if( a_bPause )
		{
			m_Anim.speed = 0;
		}
		else
		{
			m_Anim.speed = 1;
		}
	}
}
