/*
 * Runs one skill button's countdown to activation. Setup finds the mark and two-digit count
 * sprites under the root, hooks the click to the caller's method and picks a voice list. SetCount
 * and SubCount write the new count into the "out" digits and start the "CountDown" animation, and
 * Update later copies it into the "in" digits once the animator sits in "Wait" or "InvWait". At a
 * count of zero, Update fires "Go" with a random voice once, or ends a counted invocation;
 * SkillExec switches the animator and the digit textures into invocation mode.
 */
using UnityEngine;

public class CMusicSkillButton : CMusicPartsBase
{
	// スキルボタンの設定用パラメータ
	public struct stSkillButtonSetupParameter
	{
		public GameObject m_RootObj;
		public MonoBehaviour m_MonoObj;
		public string m_MethodName;
		public int m_SkillType;
		public bool m_bPlayer;
        public int m_mst_character_id;
        public int m_mst_class_id;
	};

	public bool m_bPress;		// 押されたか

	private int m_Count;					// 発動までの秒数
	private Animator m_Anim;		// アニメーション
	private bool m_bCountDown;	// カウントダウン中か
	private bool m_bGo;					// Go状態になったか
	private bool m_bInvocation;	// スキル発動中か

	/// <summary>
	/// Index 0 holds the ones digit and index 1 the tens digit, following the order of the name
	/// lists below.
	/// </summary>
	private UISprite[] m_CountInUI;
	private UISprite[] m_CountOutUI;
	private UISprite m_MarkUI;

	private bool m_bPlayer;		// プレイヤー側かどうか
	private bool m_bPause;    // ポーズ中か

    private CVoiceResource.CDataList m_VoiceData;//ボイスデータ

	// カウントのUI用テクスチャのパラメータ
	// プレイヤー
	string[] m_CountPlayerTexList = {
		"tex_10gmain_skp_cnt_00", "tex_10gmain_skp_cnt_01", 
		"tex_10gmain_skp_cnt_02", "tex_10gmain_skp_cnt_03", 
		"tex_10gmain_skp_cnt_04", "tex_10gmain_skp_cnt_05", 
		"tex_10gmain_skp_cnt_06", "tex_10gmain_skp_cnt_07", 
		"tex_10gmain_skp_cnt_08", "tex_10gmain_skp_cnt_09"
	};
	// フレンド
	string[] m_CountFriendTexList = {
		"tex_10gmain_skf_cnt_00", "tex_10gmain_skf_cnt_01", 
		"tex_10gmain_skf_cnt_02", "tex_10gmain_skf_cnt_03", 
		"tex_10gmain_skf_cnt_04", "tex_10gmain_skf_cnt_05", 
		"tex_10gmain_skf_cnt_06", "tex_10gmain_skf_cnt_07", 
		"tex_10gmain_skf_cnt_08", "tex_10gmain_skf_cnt_09"
	};
	// スキル発動時
	string[] m_CountTexList = {
		"tex_10gmain_cmb_cnt_00", "tex_10gmain_cmb_cnt_01", 
		"tex_10gmain_cmb_cnt_02", "tex_10gmain_cmb_cnt_03", 
		"tex_10gmain_cmb_cnt_04", "tex_10gmain_cmb_cnt_05", 
		"tex_10gmain_cmb_cnt_06", "tex_10gmain_cmb_cnt_07", 
		"tex_10gmain_cmb_cnt_08", "tex_10gmain_cmb_cnt_09"
	};

	/// <summary>
	/// Sprite names searched for under the root; their order fixes which digit each sprite shows.
	/// </summary>
	string[] m_CountInUINameList = { "numIn_1", "numIn_2" };
	string[] m_CountOutUINameList = { "numOut_1", "numOut_2" };

	/// <summary>
	/// m_SkillType indexes this list directly, so it must lie between 0 and 13.
	/// </summary>
	string[] m_MarkTexList = {
		"",
		"tex_10gmain_skill_skill001_001", "tex_10gmain_skill_skill001_002",
		"tex_10gmain_skill_skill001_003", "tex_10gmain_skill_skill001_004",
		"tex_10gmain_skill_skill001_005", "tex_10gmain_skill_skill001_006",
		"tex_10gmain_skill_skill001_007", "tex_10gmain_skill_skill001_008",
		"tex_10gmain_skill_skill001_009", "tex_10gmain_skill_skill001_010",
		"tex_10gmain_skill_skill001_011", "tex_10gmain_skill_skill001_012",
		"tex_10gmain_skill_skill001_013",
	};

	// ボタン生成
	public void Setup( stSkillButtonSetupParameter a_param )
	{
		try
		{
			ng = a_param.m_RootObj;
			m_Anim = ng.GetComponent<Animator>();
			m_bPlayer = a_param.m_bPlayer;
	
			UISprite[] spr = null;
			// The root is switched on only for the search and switched back off, so its active
			// state is unchanged afterward.
			if ( ng.activeSelf == false )
			{
				ng.SetActive( true );
				spr = ng.GetComponentsInChildren<UISprite>( true );
				ng.SetActive( false );
			}
			else
			{
				spr = ng.GetComponentsInChildren<UISprite>( true );
			}
	
			// Only the first sprite named "Mark" is used; if none exists, the next line throws and
			// the error is logged.
			for ( int i = 0; i < spr.Length; i++ )
			{
				if ( spr[i].name == "Mark" )
				{
					m_MarkUI = spr[i];
					break;
				}
			}
			m_MarkUI.spriteName = m_MarkTexList[ a_param.m_SkillType ];
	
			m_CountInUI = new UISprite[ m_CountInUINameList.Length ];
			for ( int i = 0; i < spr.Length; i++ )
			{
				for ( int j = 0; j < m_CountInUINameList.Length; j++ )
				{
					if ( spr[i].name == m_CountInUINameList[ j ] )
					{
						// A later sprite with the same name overwrites an earlier match.
						m_CountInUI[ j ] = spr[i];
					}
				}
			}
	
			m_CountOutUI = new UISprite[ m_CountOutUINameList.Length ];
			for ( int i = 0; i < spr.Length; i++ )
			{
				for ( int j = 0; j < m_CountOutUINameList.Length; j++ )
				{
					if ( spr[i].name == m_CountOutUINameList[ j ] )
					{
						m_CountOutUI[ j ] = spr[i];
					}
				}
			}
	
			// Both digit sets are drawn with the current count before the flags below are reset,
			// so the countdown flag raised by CountOutUpdate is cleared and the first Update
			// copies nothing.
			CountInUpdate( m_Count );
			CountOutUpdate( m_Count );
	
			m_bCountDown = false;
			m_bGo = false;
			m_bInvocation = false;
	
			// ボタンイベント
			UIButton btn = ng.GetComponentInChildren<UIButton>();
			EventDelegate ed = new EventDelegate();
			ed.target = a_param.m_MonoObj;
			ed.methodName = a_param.m_MethodName;
			btn.onClick.Add( ed );

            if (a_param.m_mst_character_id != -1)
            {
                CVoiceResource[] vrArray = CMonoSingleton<CTableManager>.Instance.m_GoVoiceResource;

                for (int i = 0; i < vrArray.Length; i++)
                {
                    m_VoiceData = vrArray[i].GetDataList(a_param.m_mst_character_id, a_param.m_mst_class_id);

                    if (m_VoiceData != null)
                    {
                        break;
                    }
                }
            }
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Skill Button Setup Error!! " + e );
		}
	}


	// 更新
	int m_VoiceHandle = -1;//停止用
	public override void	Update()
	{
		if( m_bPause == true )
		{
			return;
		}

		bool bWait = false;
		bool bInvWait = false;
		AnimatorStateInfo state = m_Anim.GetCurrentAnimatorStateInfo( 0 );
        if (state.IsName("Wait"))
		{
			bWait = true;
		}
        if (state.IsName("InvWait"))
		{
			bInvWait = true;
		}

		// m_bCountDown is raised by CountOutUpdate and cleared by CountInUpdate, so the "in"
		// digits catch up once per change, after the animator is back in a waiting state.
		if ( m_bCountDown == true )
		{
			if ( bWait == true || bInvWait == true )
			{
				CountInUpdate( m_Count );
			}
		}

		if ( m_Count <= 0 )
		{
			if ( bInvWait == true )
			{
				InvocationEnd();
			}
			else if ( m_bInvocation == false && m_bGo == false )
			{
				// m_bGo limits this branch to one trigger and one voice each time the count
				// reaches zero; it reopens only after the count is positive again while in "Wait".
				m_Anim.SetTrigger("Go");

                if (m_VoiceData != null)
                {
                    int rnd = Random.Range(0, m_VoiceData.VoicePackID.Length);
                    m_VoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, m_VoiceData.VoicePackID[rnd], m_VoiceData.VoiceCueID[rnd], false);
                }


				m_bGo = true;
			}
		}
		else
		{
			// A positive count seen in "Wait" means a new countdown has begun, so the invocation
			// and Go flags are cleared.
			if ( bWait == true )
			{
				m_bInvocation = false;
				m_bGo = false;
				m_Anim.SetBool( "Invocation", false );
			}
		}
	}

	// スキル発動の終了
	public void InvocationEnd()
	{
		// Checking the bool first means repeated calls from Update while in "InvWait" change
		// nothing after the first.
		if ( m_Anim.GetBool("InvocationCountDown") )
		{
			m_Anim.SetBool( "InvocationCountDown", false );
			m_bInvocation = false;
		}
		
	}

	// ゴー状態か調べる
	public bool IsGoWait()
	{
		// True only when the count is exactly zero, the state is "GoWait", and that state's clip
		// lasts at least one second.
		bool bGoWait = true;

		if ( m_Count != 0 )
		{
			bGoWait = false;
		}

		AnimatorStateInfo state = m_Anim.GetCurrentAnimatorStateInfo( 0 );
		if ( state.IsName("GoWait") == false )
		{
			bGoWait = false;		
		}
		else if ( state.length < 1.0f )	// 登録されていない
		{
			bGoWait = false;
		}
	
		return bGoWait;
	}

	// 発動までのカウント減算
	public void SubCount( int a_count )
	{
		// Example: count 3 minus 5 clamps to 0, and the out digits and animation are still
		// refreshed.
		m_Count -= a_count;
		if ( m_Count < 0 )
		{
			m_Count = 0;
		}
		CountOutUpdate( m_Count );
	}

	// 発動までのカウント設定
	public void SetCount( int a_count )
	{
		// Passing the current value again does nothing, so repeated per-frame calls don't restart
		// the animation.
		if ( m_Count != a_count )
		{
			m_Count = a_count;
			if ( m_Count < 0 )
			{
				m_Count = 0;
			}
			CountOutUpdate( m_Count );
		}
	}

	// カウントUIの更新
	void CountInUpdate( float a_Count )
	{
		CountUpdate( m_CountInUI, a_Count );
		m_bCountDown = false;
	}

	// カウントUIの更新
	void CountOutUpdate( float a_Count )
	{
		CountUpdate( m_CountOutUI, a_Count );
		m_bCountDown = true;

		// 上の数字にアニメーションさせるとゆっくりになるけど、systemが時間で数えるのでその場合はもともとの数字をすぐに切り替える
		if ( m_Anim.GetCurrentAnimatorStateInfo(0).IsName( "CountDown" ) == true )
		{
			// Example: a change from 5 to 4 in mid-animation snaps the "in" digits to 5 and
			// replays the clip from its start.
			CountUpdate( m_CountInUI, a_Count + 1 );
			m_Anim.Play("CountDown", 0, 0f);
		}
		else
		{
			m_Anim.SetTrigger( "CountDown" );
		}
	}

	// カウントUIの更新
	void CountUpdate( UISprite[] a_SprList, float a_Count )
	{
		// For 37, the first pass shows 7 and leaves 3, the second shows 3; with two sprites, 123
		// would show 23.
		int num = (int)a_Count;
		for ( int i = 0; i < a_SprList.Length; i++ )
		{
			int val = num % 10;
			CountUIChange( a_SprList[ i ], val );
			num = num / 10;
		}
	}

	// カウントUIの画像変更
	void CountUIChange( UISprite a_Spr, int a_Value )
	{
		// Invocation mode overrides the player or friend choice; a_Value must be 0 to 9 to index
		// the ten textures.
		if ( m_bInvocation == true )
		{
			a_Spr.spriteName = m_CountTexList[ a_Value ];
		}
		else if ( m_bPlayer == true )
		{
			a_Spr.spriteName = m_CountPlayerTexList[ a_Value ];
		}
		else
		{
			a_Spr.spriteName = m_CountFriendTexList[ a_Value ];
		}
	}

	// スキル実行
	public void SkillExec( bool a_bInvocation )
	{
		// false sets "Invocation", which Update clears once "Wait" returns with a positive count;
		// true sets "InvocationCountDown", which InvocationEnd clears.
		if ( a_bInvocation == false )
		{
			m_Anim.SetBool( "Invocation", true );
		}
		else
		{
			m_Anim.SetBool( "InvocationCountDown", true );
		}
		m_bInvocation = true;
		m_bPress = false;
	}

    public override void Release()
    {
    }

  public override void Pause( bool a_bPause )
    {
        // The stored flag also makes Update return early, so no digit copy, Go trigger or voice
        // happens while paused.
        m_bPause = a_bPause;
        
        if ( m_bPause == true )
        {
            m_Anim.speed = 0.0f;
        }
        else
        {
            m_Anim.speed = 1.0f;
        }
    }

	// 押されたときのサウンド付き
	public void SetPress()
	{
		{
			CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 7, 48 );
		}
		// Stays true until SkillExec clears it.
		m_bPress = true;
	}
}
