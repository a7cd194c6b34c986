/*
 * Creates and drives one checkpoint marker on the track. Setup copies the parameters and
 * instantiates the checkpoint prefab under the given root. It then finds the Animator and the
 * Star, NonActive and Box sprites, shows the inactive state, and names the sprites from the star
 * and treasure IDs. After that, SetState plays the animation for the next or treasure state, Pause
 * freezes the Animator, and SetScore records a score that RecordScore returns. The created object
 * is assigned to ng, and Pos returns its local position. The recovery hooks and Release do nothing
 * here.
 */
using UnityEngine;
using System;

//==============================================================================
//	クラス定義
//==============================================================================
public class CMusicCheckPoint : CMusicPartsBase {
	//=========================================================================
	//	定義
	//=========================================================================
	public enum eSTATE
	{
		eINIT,
		eNONACTIVE,
		eNEXT,
		eTRESURE,
	}

	public struct stSetupParams
	{
		public int m_Index;
		public int m_CheckPpoinID;
		public int m_TresureID;
		public int m_Time;
		public Vector3 m_Pos;
		public CCheerSkill m_skill;
	}

	//=========================================================================
	//	メンバ変数
	//=========================================================================
	private eSTATE	m_State;

	private int m_Index;
	private int m_StarID;
	private int m_TresureID;
	private int m_Time;	//発動時間

	private int m_RecordScore = 0;

	private Vector3 m_Pos;

	private Animator m_Anim;
	
	private UISprite m_Star;
	private UISprite m_NonActiveStar;
	private UISprite m_Box;

	private string STAR_SPRITENAME = "checkpoint_";
	private string BOX_SPRITENAME = "resultbox_";

	private CCheerSkill m_CheerSkill = null;

	//=========================================================================
	//	プロパティ
	//=========================================================================
    public int Time
    {
        get
        {
            return m_Time;
        }
    }

    public int Index
    {
        get
        {
            return m_Index;
        }
    }

	public CCheerSkill CheerSkill
	{
		get
		{
			return m_CheerSkill;
		}
	}

	public Vector3 Pos
	{
		get
		{
			// Reads the live position of the instantiated object rather than m_Pos, so it works
			// only after Setup has assigned ng.
			return ng.transform.localPosition;
		}
	}

	public int RecordScore
	{
		get
		{
			return m_RecordScore;
		}
	}

	public eSTATE State
	{
		get
		{
			return m_State;
		}
	}

	//=========================================================================
	//	メンバ関数
	//=========================================================================
	public void Setup(GameObject a_RootObj, stSetupParams a_param)
	{
		// A failure anywhere here, such as a missing child object, is logged and leaves the
		// checkpoint partly set up. SetState, Pause and the sprite setters return early when their
		// Animator or sprite is still null.
		try{
			m_Index = a_param.m_Index;
			m_StarID = a_param.m_CheckPpoinID;
			m_TresureID = a_param.m_TresureID;
			m_Pos = a_param.m_Pos;

			m_Time = a_param.m_Time;

			m_CheerSkill = a_param.m_skill;

			UnityEngine.Object l_Object = Resources.Load( "Fixed/Prefab/Cheer/CheckPoint" );
			GameObject l_NewObj = UnityEngine.Object.Instantiate( l_Object ) as GameObject;
			l_NewObj.transform.parent = a_RootObj.transform;
			l_NewObj.transform.localPosition = a_param.m_Pos;
			l_NewObj.transform.localScale = Vector3.one;

			ng = l_NewObj;

			m_Anim = l_NewObj.GetComponent<Animator>();

			m_Star = l_NewObj.transform.FindChild("Star").GetComponent<UISprite>();
			m_NonActiveStar = l_NewObj.transform.FindChild("NonActive").GetComponent<UISprite>();
			m_Box = l_NewObj.transform.FindChild("Box").GetComponent<UISprite>();

			// This must come after the Animator lookup, because SetState returns without recording
			// the state when m_Anim is null.
			SetState(eSTATE.eNONACTIVE);

			SetSpriteStar();
			SetSpriteBox();

			CMusicAnimationEvent animEvent = l_NewObj.GetComponent<CMusicAnimationEvent>();
            // The animation event component plays its drop sound from this value, so treasure IDs
            // double as its rarity codes.
            animEvent.DropRarelity = a_param.m_TresureID;
		}catch(Exception ex)
		{
			Debug.LogError("Not Hit CheckPoint UI!" + ex);
		}
	}

	public override void Release() {

	}

	public override void RecoverySave() {
		
	}

	public override void RecoveryLoad() {
		
	}

	/// <summary>
	/// CheckpointUIの画像変更				
	/// </summary>
	public void SetSpriteStar()
	{
		if (m_Star == null) {
			return;
		}

		// The ID is padded to two digits, so a star ID of 3 gives the sprite name checkpoint_03.
		m_Star.spriteName = STAR_SPRITENAME + string.Format("{0:D2}", m_StarID);
	}

	/// <summary>
	/// 宝箱UIの画像変更
	/// </summary>
	public void SetSpriteBox()
	{
		if (m_Box == null) {
			return;
		}

		// With treasure ID 0 the box is hidden through alpha and keeps its prefab sprite;
		// otherwise an ID of 5 gives resultbox_05.
		if(m_TresureID == 0)
		{
			m_Box.alpha = 0.0f;
		}
		else
		{
			m_Box.spriteName = BOX_SPRITENAME + string.Format("{0:D2}", m_TresureID);
		}
	}

	/// <summary>
	/// ステートの変更
	/// </summary>
	/// <param name="a_state">A_state.</param>
	public void SetState(eSTATE a_state)
	{
		if (m_Anim == null) {
			return;
		}

		m_State = a_state;

		// eINIT has no case here, so passing it only records the state.
		switch (a_state) {
		case eSTATE.eNONACTIVE:
			m_Anim.Play ("NoActive");
			break;
		case eSTATE.eNEXT:
			m_Anim.Play ("ChangeNext");
			break;
		case eSTATE.eTRESURE:
			// Treasure ID 99 selects the DropRare clip; every other ID, including 0, plays Drop.
			if(m_TresureID != 99)
				m_Anim.Play ("Drop");
			else
				m_Anim.Play ("DropRare");
			break;
		}

		return;
	}

	public override void Pause(bool a_bPause)
	{
		if( m_Anim == null )
		{
			return;
		}

		if( a_bPause )
		{
			m_Anim.speed = 0.0f;
		}
		else
		{
			m_Anim.speed = 1.0f;
		}
	}

	public void SetScore(int a_score)
	{
		m_RecordScore = a_score;
	}
}
