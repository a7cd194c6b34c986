/*
 * Hold note. Wiring and data binding match the flick note. A press judged 0 misses at once;
 * otherwise it sets the animator's Press flag, ends the circle animation and starts a looping
 * sound. Release keeps the press judgment only if the release judgment is nonzero. Releasing at or
 * after the end just frame always counts, and OnUpdate releases automatically once that frame is
 * passed. The held animation is stretched to end on time, and pausing freezes both it and the loop
 * sound.
 */
using UnityEngine;


public class CNoteHold : CNoteButtonBase
{
    /// <summary>
    /// True until the held animation's speed has been computed once.
    /// </summary>
    private bool m_bSpeedSet = true;
    /// <summary>
    /// -1 means no looping sound is playing.
    /// </summary>
    private int m_SeHandle = -1;
    /// <summary>
    /// Stretched animation speed that OnPause restores after the base class resets it to 1.
    /// </summary>
    private float m_PreAnimSpeed = 1.0f;

    public void SetupHoldNote(int a_texIndex, CMusicNoteData a_data, MonoBehaviour a_MonoObj)
    {
        CNoteButtonBase l_Base = this;
        UIEventTrigger l_Tri = m_RootObj.GetComponentInChildren<UIEventTrigger>();

        EventDelegate l_PressEvent = new EventDelegate();
        l_PressEvent.target = a_MonoObj;
        l_PressEvent.methodName = "OnPress";
        l_Tri.onPress.Add(l_PressEvent);
        EventDelegate.Parameter l_PressParam = l_PressEvent.parameters[0];
        l_PressParam.obj = l_Base.m_RootObj;

        EventDelegate l_ReleaseEvent = new EventDelegate();
        l_ReleaseEvent.target = a_MonoObj;
        l_ReleaseEvent.methodName = "OnRelease";
        l_Tri.onRelease.Add(l_ReleaseEvent);

        EventDelegate.Parameter l_ReleaseParam = l_ReleaseEvent.parameters[0];
        l_ReleaseParam.obj = l_Base.m_RootObj;

        a_data.m_JudgeSprite = m_RootObj.FindDeep("Judge", true).GetComponent<UISprite>();
        a_data.m_Animator = m_Anim;
        a_data.m_CirCleAnimator = m_CirCleAnim;
        a_data.m_PressData.m_PressIndex = -1;

        l_Base.m_NoteData = a_data;

        m_MarkerIndex = a_texIndex;
        m_NoteTypeIndex = CMonoSingleton<CTableManager>.Instance.m_MstInputKind.GetKindData("ホールド").id;
    }

    public void OnHoldPress( CNoteButtonBase a_Object)
    {
		// Miss・もしくは押していた場合はタップを受け付けない
		if ( m_bCalcEnd == true) {
			return;
		}

		if (m_Anim.GetBool("Press")
			|| m_Anim.GetBool("Judge")
			|| m_Anim.GetBool("Miss")
		) {
			return;
		}

		// HoldPressタイミング
		int l_NowFrame = (int)m_SoundManager.GetFrame();
		// Stored in the note data so the release can reuse it as the final result.
		m_NoteData.m_PressJudge = m_Judge.PressJudgeFrame(l_NowFrame, this );
		int l_PressJudge = m_NoteData.m_PressJudge;
		if( l_PressJudge == 0 ){
            OnMissJudge( this );
            m_Collider.enabled = false;
            m_bCalcEnd = true;
			return;
		}

		m_Anim.SetBool("Press", true);
		m_CirCleAnim.Play("CircleEnd");

		// SSの移動部分を停止
		if( m_TwPos != null ){
			m_TwPos.m_isMove = false;
		}

		// Looping sound; the handle is kept so release, pause and miss can stop or pause it.
		m_SeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 38, true);
		m_Press = true;
		m_JudgeFrame = l_NowFrame;

		SetJudgeParameter(3);
    }

    public void OnHoldRelease( CNoteButtonBase a_Object)
    {
		// Miss・もしくは押していた場合はタップを受け付けない
		if ( m_bCalcEnd == true) {
			return;
		}

		if (m_Anim.GetBool("Miss") || m_Anim.GetBool("Judge")) {
			return;
		}
		
		m_Anim.speed = 1;
		
		// ReleaseJudge
		int l_NowFrame = (int)m_SoundManager.GetFrame();

		// If Press was never set, no judge entry is queued, but the note still closes below.
		if (m_Anim.GetBool("Press")) {
			int l_ReleaseJudge = 0;

			// Releasing on or after the end just frame counts as a good release regardless of the
			// judge windows.
			if (l_NowFrame >= m_NoteData.m_EndJustFrame) {
				l_ReleaseJudge = 3;
			} else {
				l_ReleaseJudge = m_Judge.ReleaseJudgeFrame (l_NowFrame,  this);
			}

			int l_PressJudge = a_Object.m_NoteData.m_PressJudge;
			int l_JudgeResult = 0;
			if (l_ReleaseJudge != 0) {
				l_JudgeResult = l_PressJudge;
			}

			if( m_SeHandle != -1 ){
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_SeHandle);
				m_SeHandle = -1;
			}

			a_Object.m_JudgeResult = l_JudgeResult;
			a_Object.m_JudgeFrame = l_NowFrame;
			a_Object.m_bSe = true;
			a_Object.m_Press = false;

			m_CalcMgr.AddJudgeList (a_Object);
		}
		m_Anim.speed = 1;
		m_PreAnimSpeed = 1.0f;
		m_Collider.enabled = false;
		m_bCalcEnd = true;
    }

    protected override void OnPause()
    {
        base.OnPause();
        if (!m_bPause)
        {
            m_Anim.speed = m_PreAnimSpeed;
        }
        if( m_SeHandle != -1 ){
            CMonoSingleton<CSoundManager>.Instance.Pause(CSoundManager.eSoundType.eST_SE, m_SeHandle, m_bPause);
		}
    }

    protected override void OnUpdate()
    {
		if( m_bCalcEnd == true )
		{
			return;
		}
		
        int l_NowFrame = (int)m_SoundManager.GetFrame();
        // 離し判定
        if (m_Anim.GetBool("Press")
            && !m_Anim.GetBool("Judge")
            && m_NoteData.m_EndJustFrame < l_NowFrame)
        {
            OnHoldRelease( this );
            m_Collider.enabled = false;
            m_bCalcEnd = true;
        }

        if (m_bSpeedSet)
        {
            if (!m_Anim.GetBool("Judge"))
            {
                AnimatorStateInfo animationState = m_Anim.GetCurrentAnimatorStateInfo(0);
                if( animationState.IsName( "HoldPress" ) )
                {
                    // e.g. 60 fps with 120 frames left gives speed 0.5, so a one-second clip ends
                    // at the release frame; the speed is set only once, on the first update in
                    // "HoldPress".
                    int l_EndJustFrame = m_NoteData.m_ReleaseFrameList[0, 0];
                    int l_SpeedFrame = l_EndJustFrame - l_NowFrame;
                    float l_Speed = (1.0f / (l_SpeedFrame / (float)Application.targetFrameRate));
                    Debug.Log("Hold Speed:" + l_Speed + " endJust:" + l_EndJustFrame + " SpeedFrame:" + l_SpeedFrame + " NowFrame:" + l_NowFrame);
                    m_Anim.speed = l_Speed;
                    m_PreAnimSpeed = l_Speed;
                    m_bSpeedSet = false;
                }
            }
        }
    }

    protected override void PrevGoodOver()
    {
		if( m_bCalcEnd == true )
			return;
		
        // Misses only if the note was never pressed; a held note is left to the release logic.
        if (!m_Anim.GetBool("Press")
            && !m_Anim.GetBool("Judge")
            && !m_Anim.GetBool("Miss"))
        {
			OnMissJudge( this );
			m_Anim.speed = 1;
			m_PreAnimSpeed = 1.0f;
			m_Collider.enabled = false;
			m_bCalcEnd = true;
        }
    }

    /// <summary>
    /// Stops the looping sound before any miss is recorded so it does not keep playing.
    /// </summary>
    protected override void PreMissJudge()
    {
        if( m_SeHandle != -1 ){
            CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_SeHandle);
			m_SeHandle = -1;
		}
    }
}
