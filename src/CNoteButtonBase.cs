/*
 * Drives one note on screen. Setup binds the root object's animators, collider and sprites, and a
 * subclass then assigns note data. After that, the caller's per-frame Update runs a one-time
 * marker roll, watches the judge animation and hands timing to the overridable hooks PrevGoodOver
 * and OnUpdate. Judgments are written into the note's own fields and passed to the calc manager's
 * judge list. FirstSetup and SetJudgeParameter also append entries to the shared music parameter's
 * send lists. Touch positions are mapped from screen pixels into a flipped 1136×640 landscape
 * space, and m_bCalcEnd is the shared flag that blocks any second judgment once a result is
 * recorded.
 */
using UnityEngine;


public class CNoteButtonBase
{
    /// <summary>
    /// Stays null until a subclass setup assigns it, and until then Update does nothing past the
    /// first-frame check.
    /// </summary>
    public CMusicNoteData m_NoteData = null;
    public Animator m_Anim = null;
    public Animator m_CirCleAnim;
    public GameObject m_RootObj = null;
	/// <summary>
	/// Set together with m_bCalcEnd once the judge animation has finished playing.
	/// </summary>
	public bool m_End = false;
    public CNoteTweenPosition m_TwPos;
    public UISprite[] m_HitUISpr;
    public int m_MarkerIndex;
    public int m_NoteTypeIndex;
    public Camera m_2DCamera = null;
    /// <summary>
    /// A value of 0 means miss: OnMissJudge writes 0, and SetJudgeParameter treats 0 as a miss.
    /// </summary>
    public int m_JudgeResult;
    /// <summary>
    /// Raw sound-manager frame of the judgment; UnoffsetFrame removes the judge's offset from it.
    /// </summary>
    public int m_JudgeFrame;
    public bool m_bSe = false;
    public bool m_Press = false;
    public int m_MarkerType;
    public int m_EndIndex;
    protected bool m_bPause = false;
    /// <summary>
    /// Set once a result has been handed to the calc manager, and every press, release and miss
    /// path returns early while it is true.
    /// </summary>
    protected bool m_bCalcEnd = false;
    protected BoxCollider2D m_Collider = null;
    protected CMusicJudge       m_Judge = null;
    protected CMusicSoundManager m_SoundManager = null;
	protected CMusicCalcManager m_CalcMgr = null;
    private bool m_bAutoPlay = false;
    private UISprite            m_BaseSpr;
    private bool m_bFirst = true;
    /// <summary>
    /// Holds the circle animator's speed during a pause, because FirstSetup gives it a computed
    /// speed rather than 1.
    /// </summary>
    private float m_CircleSpeed = 1.0f;

    public bool AutoPlay{
        get{ return m_bAutoPlay; }
        set{ m_bAutoPlay = value; }
    }

    public virtual void LateUpdate()
    {

    }

    virtual protected void PrevGoodOver()
    {

    }

    virtual protected void PreMissJudge()
    {

    }

    virtual protected void OnUpdate()
    {

    }

    /// <summary>
    /// Must run before Update, which reads m_RootObj without a null check; it looks up children
    /// named "HitObj", "CircleObj" and "BackIcon" under the root.
    /// </summary>
    public void Setup(GameObject a_RootObj, CMusicJudge a_Judge, CMusicSoundManager a_SoundMgr, CMusicCalcManager a_CalcMgr)
    {
        m_RootObj = a_RootObj;
        m_Judge = a_Judge;
        m_SoundManager = a_SoundMgr;
        m_CalcMgr = a_CalcMgr;

        m_Anim = m_RootObj.GetComponent<Animator>();
        m_Collider = m_RootObj.GetComponentInChildren<BoxCollider2D>();
        GameObject l_HitObj = m_RootObj.FindDeep("HitObj", true);
        m_HitUISpr = l_HitObj.GetComponentsInChildren<UISprite>(true);

        GameObject l_CircleObj = m_RootObj.FindDeep("CircleObj", true);
        m_CirCleAnim = l_CircleObj.GetComponent<Animator>();        

        GameObject l_BaseObj = m_RootObj.FindDeep("BackIcon", true);
        m_BaseSpr = l_BaseObj.GetComponent<UISprite>();
    }

    virtual public void LateSetup(){
        
    }

    /// <summary>
    /// Order matters here: the first-frame setup waits for note data but runs before the pause check, so the
    /// marker roll happens even while paused. Once the judge animation has finished, m_bCalcEnd and
    /// m_End stop every later update.
    /// </summary>
    public void Update(int a_NowFrame, ref int a_MarkerChangeNum)
    {
        if (!m_RootObj.activeSelf)
        {
            return;
        }

        // Runs on the first Update after note data is assigned while the root is active, and never
        // again.
        if (m_bFirst && m_NoteData != null)
        {
            FirstSetup(a_NowFrame, ref a_MarkerChangeNum);
            m_bFirst = false;
        }

        if (m_NoteData == null) { return; }
        if (m_bPause) { return; }

        // The circle animator is switched off and hidden once the judge motion completes,
        // regardless of style.
        if (IsJudgeMotionEnd())
        {
			CMusicListParam.CMusicData l_MusicSelectData = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
			m_CirCleAnim.enabled = false;
			m_CirCleAnim.gameObject.SetActive(false);

			// The whole note object is deactivated only when the selected music's style is 2;
			// otherwise it stays visible.
			if( l_MusicSelectData.m_Style == 2 )
			{
				m_RootObj.SetActive( false );
			}
			
            m_bCalcEnd = true;
            m_End = true;
        }
        if (m_bCalcEnd)
        {
            return;
        }

        if (m_End) { return; }

        CUserParameter l_UserParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
        // The user's tapTiming setting shifts the frame used for the window check, e.g. now 1000
        // with tapTiming 5 gives 995. When that value is past element [1,2] of the press frame
        // list, the subclass's PrevGoodOver decides whether to miss.
        int l_NowFrame = (a_NowFrame - l_UserParam.tapTiming);
        if( m_NoteData.m_PressFrameList[1,2] < l_NowFrame )
        {
            PrevGoodOver();
        }

        if (m_TwPos != null)
        {
            // The tween gets the unadjusted frame, not the tapTiming-shifted one.
            m_TwPos.Update(a_NowFrame);
        }

        OnUpdate();
    }

    protected virtual void OnPause()
    {
        // On resume the main animator goes back to speed 1; subclasses that stretch it, like the
        // hold note, restore their own value afterward.
        if (m_bPause)
        {
            m_Anim.speed = 0;
			m_CircleSpeed = m_CirCleAnim.speed;
			m_CirCleAnim.speed = 0;
        }
        else
        {
            m_Anim.speed = 1;
			m_CirCleAnim.speed = m_CircleSpeed;
        }
    }

    public void Pause(bool a_bPause)
    {
        m_bPause = a_bPause;
        OnPause();
    }

    /// <summary>
    /// Freezes the tween so the note stops moving once it has been judged.
    /// </summary>
    public void SSMoveEnd()
    {
        if (m_TwPos != null)
        {
            m_TwPos.m_isPause = true;
        }
    }

	/// <summary>
	/// The result fields are written to a_Object and queued to the calc manager, but the pause of
	/// the tween and m_bCalcEnd apply to this note. PreMissJudge runs first so subclasses can clean
	/// up, and the judge frame comes from the sound manager at the moment of the call.
	/// </summary>
	public void OnMissJudge( CNoteButtonBase a_Object, bool a_IsSe = true  )
	{
		if( m_bCalcEnd == true )
		{
			return;
		}
		
		PreMissJudge();
		
        int l_JudgeResult = 0;
		int l_JudgeFrame = m_SoundManager.GetFrame();
		a_Object.m_JudgeResult = l_JudgeResult;
		a_Object.m_JudgeFrame = l_JudgeFrame;
		a_Object.m_bSe = a_IsSe;
		a_Object.m_Press = false;
		
        m_CalcMgr.AddJudgeList( a_Object );
        SSMoveEnd();

		m_bCalcEnd = true;
	}
	
    /// <summary>
    /// Appends a note entry to the music parameter's input_data. Only 0 is treated as a miss; the
    /// subclasses call it with 3 on press.
    /// </summary>
    public void SetJudgeParameter(int a_Judge)
    {
        bool l_Miss = false;
        if (a_Judge == 0)
        {
            l_Miss = true;
        }

        CMusicParameter l_MusicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        CNoteParameter l_NoteData = MakeNoteData(m_JudgeFrame, m_Press, l_Miss);
        l_MusicParam.m_SendParameter.input_data.Add(l_NoteData);
    }
	
	public void SetMarkerChangeParameter()
	{
	}

    /// <summary>
    /// Position comes from the live touch whose finger id was stored at press, falling back to the
    /// mouse position when that finger is gone. The frame sent is the judge frame minus the judge
    /// offset, matching UnoffsetFrame.
    /// </summary>
    public CNoteParameter MakeNoteData(int a_frame, bool a_Press, bool a_Miss = false)
    {
        CNoteParameter l_NoteData = new CNoteParameter();

        float l_RatioX = 0;
        float l_RatioY = 0;
        int l_Width = 0;
        int l_Height = 0;
        GetAspect(ref l_Width, ref l_Height, ref l_RatioX, ref l_RatioY);

        CMusicNoteData.stPressData l_PressData = GetInputPosition(m_NoteData.m_PressData.m_PressIndex);
        Vector2 l_PressVec;
        l_PressVec = new Vector2();

        l_PressVec.x = (float)l_PressData.m_PressVec.x;
        l_PressVec.y = (float)l_PressData.m_PressVec.y;
        if (a_Miss)
        {
            // A miss replaces the position with the negated screen size, e.g. 1920×1080 gives
            // (-1920, -1080), which lies outside the mapped 0..1136 by 0..640 range.
            l_PressVec.x = -l_Width;
            l_PressVec.y = -l_Height;
        }

        l_NoteData.note_id = (ushort)m_NoteData.m_Id;
        l_NoteData.name = m_RootObj.name;
        l_NoteData.type = m_NoteTypeIndex;
        l_NoteData.marker = m_MarkerIndex;

        l_NoteData.judge = m_JudgeResult;
        l_NoteData.frame = (uint)(a_frame - m_Judge.m_OffsetFrame);
        l_NoteData.pos_x = l_PressVec.x;
        l_NoteData.pos_y = l_PressVec.y;
        l_NoteData.touch = a_Press;

        return l_NoteData;
    }

    /// <summary>
    /// Starts from the mouse position with index -1 as the fallback, then overrides both with the
    /// matched touch if CheckInputPosition finds one. Mapping example: width 1920 and x 480 gives
    /// (1920 - 480) × 1136/1920 = 852, so the screen's right edge maps to 0.
    /// </summary>
    protected CMusicNoteData.stPressData GetInputPosition(int a_fingerID = -1)
    {
        float l_RatioX = 0;
        float l_RatioY = 0;
        int l_Width = 0;
        int l_Height = 0;
        GetAspect(ref l_Width, ref l_Height, ref l_RatioX, ref l_RatioY);

        CMusicNoteData.stPressData l_Result;
        l_Result = new CMusicNoteData.stPressData();

        l_Result.m_PressVec.x = (l_Width - Input.mousePosition.x) * l_RatioX;
        l_Result.m_PressVec.y = (l_Height - Input.mousePosition.y) * l_RatioY;
        l_Result.m_PressIndex = -1;

        CInputData l_PressData = CheckInputPosition(a_fingerID);
        if (l_PressData != null)
        {
            Vector2 l_Pos = new Vector2((l_Width - l_PressData.position.x) * l_RatioX, (l_Height - l_PressData.position.y) * l_RatioY);
            l_Result.m_PressVec.x = l_Pos.x;
            l_Result.m_PressVec.y = l_Pos.y;
            l_Result.m_PressIndex = l_PressData.fingerId;
        }

        return l_Result;
    }

    /// <summary>
    /// With -1 it returns the first touch that falls inside the collider's box, using the collider
    /// size unscaled in the mapped space. With a finger id it returns that finger's touch wherever
    /// it is. It returns null when nothing matches.
    /// </summary>
    private CInputData CheckInputPosition(int a_fingerID = -1)
    {
        CInputData l_Result = null;

        float l_RatioX = 0;
        float l_RatioY = 0;
        int l_Width = 0;
        int l_Height = 0;
        GetAspect(ref l_Width, ref l_Height, ref l_RatioX, ref l_RatioY);


        if (a_fingerID == -1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 l_PressVec = new Vector2((l_Width - Input.touches[i].position.x) * l_RatioX, (l_Height - Input.touches[i].position.y) * l_RatioY);

                // The note centre in mapped space is half the mapped screen minus the root's local
                // position, e.g. x = 568 - localPosition.x.
                Vector3 l_Center = new Vector3((l_Width / 2.0f) * l_RatioX - m_RootObj.transform.localPosition.x, (l_Height / 2.0f) * l_RatioY - m_RootObj.transform.localPosition.y, 0);

                // 当たり判定
                Vector2 l_Col = m_Collider.size;
                l_Col.x /= 2;
                l_Col.y /= 2;
                if (l_PressVec.x >= l_Center.x - l_Col.x
                    && l_PressVec.y >= l_Center.y - l_Col.y
                    && l_PressVec.x <= l_Center.x + l_Col.x
                    && l_PressVec.y <= l_Center.y + l_Col.y)
                {
                    l_Result = new CInputData();
                    l_Result.position = Input.touches[i].position;
                    l_Result.fingerId = Input.touches[i].fingerId;
                    break;
                }
            }
        }
        else
        {
            // Touchの更新
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.touches[i].fingerId == a_fingerID)
                {
                    Vector2 l_PressVec = new Vector2((l_Width - Input.touches[i].position.x) * l_RatioX, (l_Height - Input.touches[i].position.y) * l_RatioY);
                    l_Result = new CInputData();
                    l_Result.position = Input.touches[i].position;
                    l_Result.fingerId = Input.touches[i].fingerId;
                    break;
                }
            }
        }

        return l_Result;
    }

    /// <summary>
    /// True only when the current state on "Judge Layer" is tagged "Judge" and has played through
    /// at least once (normalizedTime ≥ 1).
    /// </summary>
    public bool IsJudgeMotionEnd()
    {
        bool l_Result = false;
        int l_LayerIndex = m_Anim.GetLayerIndex("Judge Layer");
        AnimatorStateInfo animationState = m_Anim.GetCurrentAnimatorStateInfo(l_LayerIndex);
        if ( animationState.IsTag("Judge")
				&& animationState.normalizedTime >= 1.0f)
        {
            l_Result = true;
        }

        return l_Result;
    }

    /// <summary>
    /// Sets the circle animator's speed to targetFrameRate divided by the frames left until the
    /// just frame, e.g. 60 fps with 30 frames left gives 2. A one-second clip at speed 1 therefore
    /// ends on the just frame. It then rolls whether this note becomes a skill marker.
    /// </summary>
    private void FirstSetup(int a_NowFrame, ref int a_MarkerChangeNum)
    {
        float l_HitNoteSpeed = 0;

        float l_FrameTime = (int)(m_NoteData.m_StartJustFrame - a_NowFrame);
        l_HitNoteSpeed = (1.0f / (l_FrameTime / (float)Application.targetFrameRate));
        m_CirCleAnim.speed = l_HitNoteSpeed;

        // Counts notes since the last skill marker; it is incremented before the rate lookup and
        // reset to 0 when a marker appears.
        ++a_MarkerChangeNum;
        CMusicParameter l_MusicParam = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>(CSaveDataManager.eDATA_TYPE.eMUSIC_DATA);
        int l_GaugeLevel = m_CalcMgr.FanGaugeLevel;

        int l_ChancePer = 0;
        int l_ChanceValue = 0;
        if (m_CalcMgr.IsSkillMarkerIgnored == true)
        {
            l_ChancePer = 0;
            l_ChanceValue = 0;
        }
        else
        {
            l_ChancePer = CMonoSingleton<CTableManager>.Instance.m_MstSkillMarkerChangeRate.GetRateValue(l_MusicParam.mst_style_id, l_MusicParam.mst_rhythm_difficulty_id, l_GaugeLevel, a_MarkerChangeNum);
            // The multiplier is in thousandths and the additive bonus is scaled by 10, with
            // integer truncation, e.g. rate 100, mul 1500, add 2 gives 100 × 1500 / 1000 + 20 =
            // 170.
            l_ChancePer = l_ChancePer * m_CalcMgr.GetSkillMarkerUpMul() / 1000 + m_CalcMgr.GetSkillMarkerUpAdd() * 10;
            if (m_CalcMgr.IsLastSkillMarker())
            {
                l_ChancePer = l_ChancePer * m_CalcMgr.GetSkillFeverMul() / 1000;
            }

            // When skill markers are ignored, both values stay 0, so the strict comparison below
            // can never change the marker.
            l_ChanceValue = m_CalcMgr.GetRand.GetRandValue();
        }

        if (l_ChancePer > l_ChanceValue)
        {
            m_BaseSpr.spriteName = "tex_10gmain_00nml_noteS_01";
            a_MarkerChangeNum = 0;
            m_CalcMgr.SetLastSkillMarker(true);

            m_MarkerType = 1;
        }
        else
        {
            m_CalcMgr.SetLastSkillMarker(false);
        }

		// An entry is logged for every note whether or not it changed, carrying the random
		// generator's index after this note's draw.
		int l_SkillFrame = m_CalcMgr.SkillFrame;
		CMarkerChangeParameter l_Param = new CMarkerChangeParameter();
        l_Param.frame = (uint)l_SkillFrame;
        l_Param.note_id = (ushort)m_NoteData.m_Id;
        l_Param.rand_index = (uint)m_CalcMgr.GetRand.GetIndex();
        l_Param.notes_kind = (uint)m_MarkerType;
        l_MusicParam.m_SendParameter.marker_change_data.Add(l_Param);
    }

    /// <summary>
    /// Takes the longer screen side as the width, so portrait reports as landscape; the ratios map
    /// onto 1136×640, e.g. 1920×1080 gives about 0.592 and 0.593.
    /// </summary>
    private void GetAspect(ref int a_width, ref int a_height, ref float a_ratio_x, ref float a_ratio_y)
    {
        int l_Width = Screen.width;
        int l_Height = Screen.height;
        if (l_Width < l_Height)
        {
            l_Width = Screen.height;
            l_Height = Screen.width;
        }

        a_ratio_x = 1136.0f / l_Width;
        a_ratio_y = 640.0f / l_Height;
        a_width = l_Width;
        a_height = l_Height;
    }

    /// <summary>
    /// Under autoplay it returns the note's centre in mapped space instead of a real touch
    /// position.
    /// </summary>
    public Vector2 GetInputPositionReplay(int a_fingerID = -1)
    {
        Vector2 l_Result;
        l_Result = new Vector2();

        float l_RatioX = 0;
        float l_RatioY = 0;
        int l_Width = 0;
        int l_Height = 0;
        GetAspect(ref l_Width, ref l_Height, ref l_RatioX, ref l_RatioY);

        CMusicNoteData.stPressData l_PressData = GetInputPosition(m_NoteData.m_PressData.m_PressIndex);
        l_Result.x = l_PressData.m_PressVec.x;
        l_Result.y = l_PressData.m_PressVec.y;

        if (m_bAutoPlay)
        {
            l_Result.x = (l_Width / 2.0f) * l_RatioX - m_RootObj.transform.localPosition.x;
            l_Result.y = (l_Height / 2.0f) * l_RatioY - m_RootObj.transform.localPosition.y;
        }

        return l_Result;
    }

    /// <summary>
    /// Applies the same offset subtraction as the frame field in MakeNoteData.
    /// </summary>
    public int UnoffsetFrame{
        get{
            return m_JudgeFrame - m_Judge.m_OffsetFrame;
        }
    }

    protected class CInputData
    {
        public Vector2 position;
        public int fingerId;
    }
}
