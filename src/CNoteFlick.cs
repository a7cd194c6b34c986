/*
 * Flick note. SetupFlickNote rotates the arrow effect, routes the root's press and release
 * triggers to a MonoBehaviour's OnPress and OnRelease with the root as the argument, and binds the
 * note data. A press stores the timing judgment and start position, and release then keeps that
 * judgment only if the finger moved in the required direction, recording 0 otherwise. Holding for
 * half a second without releasing, or letting the window pass, records a miss instead.
 */
using UnityEngine;


public class CNoteFlick : CNoteButtonBase
{
    private bool m_bOnPress = false;
    private float m_fPressTime = 0;

    private bool m_bDebug = false;

    public void SetDebug()
    {
        m_bDebug = true;
    }

    public void SetupFlickNote(int a_texIndex, CMusicNoteData a_data, MonoBehaviour a_MonoObj)
    {
        // 方向
        GameObject l_FlickObj = m_RootObj.FindDeep("FlickEffObj", true);
        // Each step of m_FlickVec rotates the effect another 90 degrees about the z axis.
        l_FlickObj.transform.localRotation = Quaternion.AngleAxis(90.0f * a_data.m_FlickVec, new Vector3(0, 0, 1));


        CNoteButtonBase l_Base = this;
        UIEventTrigger l_Tri = m_RootObj.GetComponentInChildren<UIEventTrigger>();

        EventDelegate l_PressEvent = new EventDelegate();
        l_PressEvent.target = a_MonoObj;
        l_PressEvent.methodName = "OnPress";
        l_Tri.onPress.Add(l_PressEvent);
        // The trigger's first delegate parameter is set to the root object, so the handler
        // receives which note was touched.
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
        // -1 marks that no finger has been captured yet.
        a_data.m_PressData.m_PressIndex = -1;

        l_Base.m_NoteData = a_data;

        m_MarkerIndex = a_texIndex;
        m_NoteTypeIndex = CMonoSingleton<CTableManager>.Instance.m_MstInputKind.GetKindData("フリック").id;
    }

    public void OnFlickPress(CNoteButtonBase a_Object)
    {
		// Miss・もしくは押していた場合はタップを受け付けない
		if( m_bCalcEnd == true )
		{
			return;
		}
		if (m_Anim.GetBool("Miss") || m_Anim.GetBool("Judge"))
		{
			return;
		}

		if (m_bOnPress)
		{
			return;
		}

        m_Anim.speed = 1;

        int l_PressFrame = (int)m_SoundManager.GetFrame();
        a_Object.m_NoteData.m_PressJudge = m_Judge.PressJudgeFrame(l_PressFrame, a_Object);
        // Called without a finger id, so it picks the first touch over the collider and stores
        // that finger for the release check.
        a_Object.m_NoteData.m_PressData = GetInputPosition();

        // SSの移動部分を停止
        if (m_TwPos != null)
        {
            m_TwPos.m_isMove = false;
        }

        m_bOnPress = true;
        m_fPressTime = 0;
        m_Press = true;
        m_JudgeFrame = l_PressFrame;

        // Sends the press entry as a non-miss; the final result is queued on release.
        SetJudgeParameter(3);
    }

    public void OnFlickRelease(CNoteButtonBase a_Object)
    {
		// Miss・もしくは押していた場合はタップを受け付けない
		if( m_bCalcEnd == true )
		{
			return;
		}
		
		if (m_Anim.GetBool("Miss") || m_Anim.GetBool("Judge"))
		{
			return;
		}

        m_Anim.speed = 1;

        int l_JudgeResult = 0;
        CMusicNoteData.stPressData l_ReleasePos = GetInputPosition(a_Object.m_NoteData.m_PressData.m_PressIndex);
        Vector2 l_ReleaseData;
        l_ReleaseData = new Vector2();
        l_ReleaseData.x = l_ReleasePos.m_PressVec.x;
        l_ReleaseData.y = l_ReleasePos.m_PressVec.y;

        // Mapped coordinates are flipped, so start minus release is positive in y when the finger
        // moved up the screen and positive in x when it moved right. Case 0 therefore needs
        // upward, 2 downward, 3 rightward and 1 leftward movement, each dominating the other axis,
        // with ties accepted. No movement at all fails every case and scores 0.
        float l_StaX = a_Object.m_NoteData.m_PressData.m_PressVec.x - l_ReleaseData.x;
        float l_StaY = a_Object.m_NoteData.m_PressData.m_PressVec.y - l_ReleaseData.y;

        int l_FlickType = a_Object.m_NoteData.m_FlickVec;
        switch (l_FlickType)
        {
            case 0:
                if (Mathf.Abs(l_StaX) <= Mathf.Abs(l_StaY) && l_StaY > 0)
                {
                    l_JudgeResult = a_Object.m_NoteData.m_PressJudge;
                }
                break;
            case 2:
                if (Mathf.Abs(l_StaX) <= Mathf.Abs(l_StaY) && l_StaY < 0)
                {
                    l_JudgeResult = a_Object.m_NoteData.m_PressJudge;
                }
                break;
            case 3:
                if (Mathf.Abs(l_StaY) <= Mathf.Abs(l_StaX) && l_StaX > 0)
                {
                    l_JudgeResult = a_Object.m_NoteData.m_PressJudge;
                }
                break;
            case 1:
                if (Mathf.Abs(l_StaY) <= Mathf.Abs(l_StaX) && l_StaX < 0)
                {
                    l_JudgeResult = a_Object.m_NoteData.m_PressJudge;
                }
                break;
        }

        if (l_JudgeResult != 0)
        {
            // The hit sound plays only when the direction matched.
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 65, false);
        }

        int l_JudgeFrame = (int)m_SoundManager.GetFrame();
        a_Object.m_JudgeResult = l_JudgeResult;
        a_Object.m_JudgeFrame = l_JudgeFrame;
        a_Object.m_bSe = true;
        a_Object.m_Press = false;

        m_CalcMgr.AddJudgeList(a_Object);

        SSMoveEnd();

        m_bOnPress = false;
        // Disabling the collider stops further trigger events for this note.
        m_Collider.enabled = false;
        m_bCalcEnd = true;
    }

    protected override void OnUpdate()
    {
		if( m_bCalcEnd == true ){
			return;
		}
        // フリック中にMissJudgeになってしまう対応
        if (m_bOnPress)
        {
            // Time is counted while held, and half a second without a release turns into a miss
            // unless an animation result is already set.
            m_fPressTime += Time.deltaTime;
            if (!m_Anim.GetBool("Miss") && !m_Anim.GetBool("Judge"))
            {
                // 離し判定時になっても離されていない
                if (m_fPressTime >= 0.5f)
                {
                    OnMissJudge( this );
                    m_Collider.enabled = false;
                    m_bCalcEnd = true;
                }
            }
        }
    }

    /// <summary>
    /// Misses whenever the window has passed and no Miss or Judge flag is set, whether or not the
    /// note is currently held.
    /// </summary>
    protected override void PrevGoodOver()
    {
		if( m_bCalcEnd == true )
			return;
		
        if (!m_Anim.GetBool("Miss")
            && !m_Anim.GetBool("Judge"))
        {
            OnMissJudge( this );
            m_Collider.enabled = false;

            m_bCalcEnd = true;
        }
    }
}
