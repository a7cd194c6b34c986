/*
 * Drives one supporter's widget on the live screen. Setup takes the Animator on the root and looks
 * up optional child labels and an icon; the manager then pushes term points, score pop-ups, pause
 * and skill icons into it. Every member checks for a missing Animator, label or icon and skips
 * that part, so a bare GameObject works as a root. The stored values (term point, added score,
 * last reason) stay readable even when nothing is shown.
 */
using UnityEngine;

/// <summary>
/// ライブ画面の応援ユーザー1人分の表示 (名前・ターム得点・スコア演出・スキルアイコン)
/// </summary>
public class CMusicUserCharacter
{
	/// <summary>
	/// アイテムが使えない理由
	/// </summary>
	public enum eUSER_CANTUSE_REASON
	{
		NO_ITEM,		// アイテムがない
		OTHER,			// 使用不可
		STAGE_LIMIT,	// ステージの使用回数上限
		TERM_LIMIT,		// タームの使用回数上限
		NO_STAMINA,		// スタミナ不足
		STAMINA_MAX,	// スタミナが満タン
	}

	/// <summary>
	/// 使えない理由ごとのアニメーション名
	/// </summary>
	private string[] m_CantUseAnimList = { "NoItem", "CantUse", "StageLimit", "TermLimit", "NoStamina", "StaminaMax", };

	private GameObject m_RootObj;
	private Animator m_Anim;
	private UILabel m_NameLabel;
	private UILabel m_PointLabel;
	private UILabel m_AddScoreLabel;
	private UISprite m_SkillIcon;

	private int m_TermPoint = 0;
	private int m_AddScore = 0;
	private bool m_bActiveScore = true;
	private bool m_bPause = false;
	private CMusicUserCharacterManager.eUSER_PATTERN m_Pattern;
	private eUSER_CANTUSE_REASON m_LastCantUseReason;

	public GameObject RootObj { get { return m_RootObj; } }
	public int TermPoint { get { return m_TermPoint; } }
	public int AddScore { get { return m_AddScore; } }
	public bool IsActiveScore { get { return m_bActiveScore; } }
	public eUSER_CANTUSE_REASON LastCantUseReason { get { return m_LastCantUseReason; } }

	/// <summary>
	/// セットアップ。子の "Name" "Point" "AddScore" "SkillIcon" があれば使う
	/// </summary>
	public void Setup( GameObject a_RootObj, string a_Name, CMusicUserCharacterManager.eUSER_PATTERN a_Pattern )
	{
		m_RootObj = a_RootObj;
		m_Pattern = a_Pattern;
		m_Anim = m_RootObj.GetComponent<Animator>();
		m_NameLabel = FindComponent<UILabel>( "Name" );
		m_PointLabel = FindComponent<UILabel>( "Point" );
		m_AddScoreLabel = FindComponent<UILabel>( "AddScore" );
		m_SkillIcon = FindComponent<UISprite>( "SkillIcon" );
		if( m_NameLabel != null )
		{
			m_NameLabel.text = a_Name;
		}
		// Records the pattern and starts the point label at "0".
		SetTermPoint( a_Pattern, 0 );
	}

	private T FindComponent<T>( string a_Name ) where T : Component
	{
		// Transform.Find with a plain name only matches direct children, so a deeper child is not
		// found and its field stays null.
		Transform child = m_RootObj.transform.Find( a_Name );
		if( child == null )
		{
			return null;
		}
		return child.GetComponent<T>();
	}

	/// <summary>
	/// このタームの得点表示
	/// </summary>
	public void SetTermPoint( CMusicUserCharacterManager.eUSER_PATTERN a_Pattern, int a_Point )
	{
		m_Pattern = a_Pattern;
		m_TermPoint = a_Point;
		if( m_PointLabel != null )
		{
			m_PointLabel.text = a_Point.ToString();
		}
	}

	/// <summary>
	/// 加算スコアの演出
	/// </summary>
	public void CreateAddScore( int a_Score )
	{
		m_AddScore = a_Score;
		if( m_AddScoreLabel != null )
		{
			m_AddScoreLabel.text = "+" + a_Score.ToString();
			// While scoring is inactive, the label text is still set, but the label is hidden and
			// the AddScore trigger is not fired.
			m_AddScoreLabel.gameObject.SetActive( m_bActiveScore );
		}
		if( m_Anim != null && m_bActiveScore )
		{
			m_Anim.SetTrigger( "AddScore" );
		}
	}

	/// <summary>
	/// 加算スコア演出を消す
	/// </summary>
	public void DestroyScoreEffect()
	{
		m_AddScore = 0;
		if( m_AddScoreLabel != null )
		{
			m_AddScoreLabel.text = string.Empty;
			m_AddScoreLabel.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// スコア演出の有効・無効 (無効の間は直立)
	/// </summary>
	public void SetActiveScore( bool a_bActive )
	{
		m_bActiveScore = a_bActive;
		if( m_Anim != null )
		{
			// The Score bool on the Animator carries this state to the animation.
			m_Anim.SetBool( "Score", a_bActive );
		}
	}

	/// <summary>
	/// アイテムが使えないときのアニメーション
	/// </summary>
	public void CantUseItemAnimation( eUSER_CANTUSE_REASON a_Reason )
	{
		m_LastCantUseReason = a_Reason;
		if( m_Anim != null )
		{
			// The clip plays on layer 0 from normalized time 0, so a repeated reason restarts it.
			m_Anim.Play( m_CantUseAnimList[(int)a_Reason], 0, 0.0f );
		}
	}

	/// <summary>
	/// スキルアイコン (発動したスキルのビット)
	/// </summary>
	public void SetSkillIcon( int a_SkillType )
	{
		if( m_SkillIcon == null )
		{
			return;
		}
		// A value of 0 hides the icon; any other value picks the sprite by number, so 4 gives
		// "skillicon_4".
		m_SkillIcon.gameObject.SetActive( a_SkillType != 0 );
		m_SkillIcon.spriteName = "skillicon_" + a_SkillType.ToString();
	}

	public Vector3 GetPosition()
	{
		return m_RootObj.transform.localPosition;
	}

	public void Pause( bool a_bPause )
	{
		m_bPause = a_bPause;
		if( m_Anim != null )
		{
			// A speed of 0 freezes every Animator clip in place, and 1 resumes them.
			m_Anim.speed = m_bPause ? 0.0f : 1.0f;
		}
	}

	public void Release()
	{
		// GetPosition reads m_RootObj, so it must not be called after Release.
		m_RootObj = null;
	}
}
