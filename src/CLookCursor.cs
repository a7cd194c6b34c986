/*
 * Animates a three-position class cursor. m_Class holds 0 to 2 and picks the S, C or K variant of
 * each state played by the Window child's Animator, while the root Animator plays the in and out
 * of the whole cursor. Start seeds m_Class from the selected idol's class id.
 */
using UnityEngine;

public class CLookCursor : MonoBehaviour
{
	[SerializeField]UISprite m_MarkLeft;
	[SerializeField]UISprite m_MarkCenter;
	[SerializeField]UISprite m_MarkRight;
	
	Animator m_AnimAll;
	Animator m_Anim;

	public int m_Class = 0;//Sは0 Cは1 Kは2

	// Use this for initialization
	void Awake () 
	{
		m_AnimAll = GetComponent<Animator>();

		//Windowのアニメーションを引数にもっている
		m_Anim = GameObjectExtensions.FindDeep( gameObject, "Window", true ).GetComponent<Animator>();
	}
	
	void Start()
	{
		if ( CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam() != null )
		{
			//現在のクラスを受け取る処理
			int Class = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;
			// Class ids start at 1, so id 3 becomes index 2; a value outside 0 to 2 makes the Play
			// methods do nothing.
			m_Class = Class - 1;
		}
	}
	
	public void SetNow () 
	{
		PlayWaitAnim();
	}

	private void PlayWaitAnim()
	{
		if ( m_Class == 0 )
		{
			m_Anim.Play("WaitCenterS");
		}
		else if ( m_Class == 1 )
		{
			m_Anim.Play("WaitCenterC");
		}
		else if ( m_Class == 2 )
		{
			m_Anim.Play("WaitCenterK");
		}
	}

	private void PlayLeftClickAnim()
	{
		if ( m_Class == 0 )
		{
			m_Anim.Play("LeftInCenterS");
		}
		else if ( m_Class == 1 )
		{
			m_Anim.Play("LeftInCenterC");
		}
		else if ( m_Class == 2 )
		{
			m_Anim.Play("LeftInCenterK");
		}
	}

	private void PlayRightClickAnim()
	{
		if ( m_Class == 0 )
		{
			m_Anim.Play("RightInCenterS");
		}
		else if ( m_Class == 1 )
		{
			m_Anim.Play("RightInCenterC");
		}
		else if ( m_Class == 2 )
		{
			m_Anim.Play("RightInCenterK");
		}
	}


	public void PlayAllAnim( bool a_bIn )
	{
		if ( a_bIn )
		{
			m_AnimAll.Play("InAll");
		}
		else
		{
			m_AnimAll.Play("OutAll");
		}
	}

	public void OnLeftClick()
	{
		//Playは自分でクラスチェンジ起こすわけじゃないので無し
		m_Class++;
		
		if( m_Class > 2 )
		{
			m_Class = 0;
		}
		
		// A left click steps forward with wrap-around (2 becomes 0) and plays the right-in
		// animation; OnRightClick does the mirror of this.
		PlayRightClickAnim();
	}

	public void OnRightClick()
	{
		//Playは自分でクラスチェンジ起こすわけじゃないので無し
		m_Class--;
		
		if( m_Class < 0 )
		{
			m_Class = 2;
		}
		
		PlayLeftClickAnim();
	}
}
