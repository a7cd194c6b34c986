using UnityEngine;

/// <summary>
/// Character status window; show and hide animations can also drive the shared status display and
/// the look cursor.
/// </summary>
public class CCostumeIdolStatus : CWindowBase
{
	private enum ePARAM_STATUS
	{
		eDANCE,
		eSONG,
		eRHYTHM,
		eINFLUENCE,
		eMAX,
	}

	[SerializeField] private CCostumeIdolStatusMain m_CosIdolStatusMain;

	[SerializeField] private UISprite m_CharaName;				//!< アイドル名.

	[SerializeField] private UILabel m_LvLabel;					//!< Lv数表示.
	[SerializeField] private UILabel m_NextExpLabel;				//!< 次のLvまでの数表示.
	[SerializeField] private UIProgressBar m_ExpProgress;			//!< EXP進行度.
	private float m_OneMaxTime;									//!< 体力最大時間.
	private float m_OneNowTime;									//!< 体力現在経過時間.

	[SerializeField] private UILabel m_GenkiNowLabel;				//!< 体力.
	[SerializeField] private UILabel m_GenkiMaxLabel;				//!< 体力.
	[SerializeField] private UIProgressBar m_GenkiProgress;		//!< ゲージ.
	[SerializeField] private UILabel m_GenkiTimeLabel;			//!< インターバル.

	// キャラクタースプライトのパラメータ表示.
	public UILabel[] m_ParameterLabel;

	public UILabel m_SkillLabel;
	public UILabel m_SkillInfoLabel;
	public GameObject m_SkillButton;

	[SerializeField] private UILabel m_FanLabel;					//!< ファン数.

	private bool m_bUpdate;	//!< 更新のフラグ.

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// Time and stamina refresh only while m_bUpdate is set.
		if( !m_bUpdate )
		{
			return;
		}

		SetTime();
		SetStamina();
	}

	/// <summary>
	/// 現在の値のセットアップ.
	/// </summary>
	public void SetNow()
	{
	}

	/// <summary>
	/// 時間設定.
	/// </summary>
	private void SetTime()
	{
	}

	/// <summary>
	/// インジケータ設定.
	/// </summary>
	private void SetStamina()
	{
	}

	/// <summary>
	/// アニメーションを再生.
	/// </summary>
	/// <param name="a_bInAnim">If set to <c>true</c> 在室アニメーションを再生</param>
	/// <param name="a_bAthor">If set to <c>true</c> ウィンドウが持っている子のアニメーションを操作.</param>
	public void PlayAnimation( bool a_bInAnim, bool a_bAthor )
	{
		// The base window animation always plays; the flag a_bAthor only decides whether the
		// shared status and the look cursor follow in the same direction.
		PlayAnimation( a_bInAnim );

		if( a_bInAnim )
		{
			if( a_bAthor )
			{
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( true );
				m_CosIdolStatusMain.m_LookCursor.PlayAllAnim( true );
			}
		}
		else
		{
			if( a_bAthor )
			{
				CMonoSingleton<CCommonStatus>.Instance.PlayAnimation( false );
				m_CosIdolStatusMain.m_LookCursor.PlayAllAnim( false );
			}
		}
	}
}
