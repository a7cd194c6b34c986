/*
 * Drives the result-score screen of a music stage. Setup looks up labels, six dress-skill slots
 * and the idol cut-in texture under a fixed child layout, and picks a voice list for the selected
 * idol. PlayAnim writes one score record into those widgets through SetData and fires the
 * animator's "Ready" trigger. Each Update then polls animator layer 0: a voice plays once when
 * "DressSkill" is reached with two or more active skills, the voltage gauge and user sprite are
 * raised once past the middle of "TotalScore", and AnimEnd turns true near its end.
 */
using UnityEngine;

public class CMusicScoreCalc : CMusicPartsBase
{
    /// <summary>
    /// Set true by Update once "TotalScore" passes 0.9 normalized time and reset by PlayAnim, so
    /// callers can poll it to learn the score animation has finished.
    /// </summary>
    public bool AnimEnd
    {
        get
        {
            return m_bAnimEnd;
        }
        set
        {
            m_bAnimEnd = value;
        }
    }

    private Animator m_Anim;

    private bool m_bAnimation = false;
    private bool m_bAnimEnd = false;
    /// <summary>
    /// Latches the single voltage-gauge call for one playback; PlayAnim clears it.
    /// </summary>
    private bool m_voltageFlg = false;
    /// <summary>
    /// Copied from ActiveScoreNum in SetData; Update zeroes it after the voice check so the voice
    /// fires at most once per playback.
    /// </summary>
    private int  m_ActiveSkillNum = 0;
    private CMusicMainReboot m_MusicMain;

    private UILabel termPoint1_0;
    private UILabel termPoint1_1;
    private UILabel termPoint1_2;
    private UILabel termPoint2_0;
    private UILabel termPoint2_1;
    private UILabel termPoint2_2;
    private UILabel termPoint3_0;
    private UILabel termPoint3_1;
    private UILabel termPoint3_2;
    private UILabel addPlayerScore;
    private UILabel totalPoint;
    private UILabel charismaScore1;
    private UILabel charismaScore2;
    private UILabel charismaScore3;
    private Transform[] dressSkill;
    private UITexture idolTexture;
    private CVoiceResource.CDataList m_VoiceData;

    /// <summary>
    /// One playback's figures; each int is shown through ToString on its matching label, and
    /// ActiveScoreNum sets how many of the six dress-skill slots are lit and whether the idol
    /// cut-in shows.
    /// </summary>
    public struct stDataParam
    {
        public int termpoint1_0;
        public int termpoint1_1;
        public int termpoint1_2;
        public int termpoint2_0;
        public int termpoint2_1;
        public int termpoint2_2;
        public int termpoint3_0;
        public int termpoint3_1;
        public int termpoint3_2;
        public int addPlayerScore;
        public int totalPoint;
        public int charismaScore1;
        public int charismaScore2;
        public int charismaScore3;
        public int ActiveScoreNum;
    }

    /// <summary>
    /// Any missing child or component throws inside the try block and is only logged, so fields
    /// assigned before the failure keep their values and the rest stay null.
    /// </summary>
    public void Setup( GameObject a_RootObj ,CMusicMainReboot a_MusicMain)
    {
        try
        {
            CAsGetMyCharacter idolData = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
            ng = a_RootObj;
            m_Anim = a_RootObj.GetComponent<Animator>();
            m_MusicMain = a_MusicMain;

            Transform trScoreRoot = a_RootObj.transform.FindChild("ScoreRoot");
            termPoint1_0 = trScoreRoot.FindChild("TermPoint_1 (0)").GetComponent<UILabel>();
            termPoint1_1 = trScoreRoot.FindChild("TermPoint_1 (1)").GetComponent<UILabel>();
            termPoint1_2 = trScoreRoot.FindChild("TermPoint_1 (2)").GetComponent<UILabel>();
            termPoint2_0 = trScoreRoot.FindChild("TermPoint_2 (0)").GetComponent<UILabel>();
            termPoint2_1 = trScoreRoot.FindChild("TermPoint_2 (1)").GetComponent<UILabel>();
            termPoint2_2 = trScoreRoot.FindChild("TermPoint_2 (2)").GetComponent<UILabel>();
            termPoint3_0 = trScoreRoot.FindChild("TermPoint_3 (0)").GetComponent<UILabel>();
            termPoint3_1 = trScoreRoot.FindChild("TermPoint_3 (1)").GetComponent<UILabel>();
            termPoint3_2 = trScoreRoot.FindChild("TermPoint_3 (2)").GetComponent<UILabel>();

            Transform trDressRoot = a_RootObj.transform.FindChild("DressSkillRoot");
            dressSkill = new Transform[6];
            for (int i = 0; i < dressSkill.Length; i++)
            {
                dressSkill[i] = trDressRoot.FindChild("DressSkill ("+ i + ")");
            }

            addPlayerScore = a_RootObj.transform.FindChild("AddPlayerScore").GetComponent<UILabel>();
            totalPoint = a_RootObj.transform.FindChild("TotalPoint").GetComponent<UILabel>();

            Transform trCharismaScore = a_RootObj.transform.FindChild("CharismaScoreRoot");
            charismaScore1 = trCharismaScore.FindChild("EffectScore (0)").GetComponent<UILabel>();
            charismaScore2 = trCharismaScore.FindChild("EffectScore (1)").GetComponent<UILabel>();
            charismaScore3 = trCharismaScore.FindChild("EffectScore (2)").GetComponent<UILabel>();

            Transform trIdolPanel = a_RootObj.transform.FindChild("IdolPanel");
            idolTexture = trIdolPanel.FindChild("IdolSprite").GetComponent<UITexture>();

            // Both ids are zero-padded to two digits, so character 5 with class 3 loads
            // "cutin_05_03" from that folder.
            idolTexture.mainTexture = Resources.Load<Texture2D>("Fixed/3D/CheerTexture/cutin_"+string.Format("{0:D2}",idolData.mst_character_id)+"_"+string.Format("{0:D2}", idolData.mst_class_id)); 

            // Voice resources are searched in array order and the first non-null list for this
            // character and class wins; if none match, m_VoiceData stays null and Update plays no
            // voice.
            if (idolData.mst_character_id != -1)
            {
                CVoiceResource[] vrArray = CMonoSingleton<CTableManager>.Instance.m_GoVoiceResource;
                for (int i = 0; i < vrArray.Length; i++)
                {
                    m_VoiceData = vrArray[i].GetDataList(idolData.mst_character_id, idolData.mst_class_id);
                    if (m_VoiceData != null)
                    {
                        break;
                    }
                }
            }
            CMusicAnimationEvent ae = a_RootObj.GetComponent<CMusicAnimationEvent>();
            // Passes the skill count held at this moment, which is 0 unless SetData has already
            // run.
            ae.DropRarelity = m_ActiveSkillNum;
        }
        catch( System.Exception e )
        {
            Debug.LogError( "Not Hit ScoreCalc UI!" + e );
        }
    }

    public override void Update()
    {
        if ( m_bAnimation == true )
        {
            AnimatorStateInfo state = m_Anim.GetCurrentAnimatorStateInfo(0);

            if ( m_ActiveSkillNum >= 2 && state.IsName("DressSkill"))
            {
                if (m_VoiceData != null)
                {
                    // One pack and cue pair is picked at random, and VoicePackID and VoiceCueID
                    // are read with the same index, so the two arrays must be the same length.
                    int rnd = Random.Range(0, m_VoiceData.VoicePackID.Length);
                    CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, m_VoiceData.VoicePackID[rnd], m_VoiceData.VoiceCueID[rnd], false);
                }

                m_ActiveSkillNum = 0;
            }


            if (m_voltageFlg == false && state.IsName("TotalScore") && state.normalizedTime > 0.5f )
            {
                m_voltageFlg = true;
                m_MusicMain.UpVoltageGauge();
                m_MusicMain.UpdateUserSpriteData();
            }

            // Both checks run in the same frame, so a frame that jumps past 0.9 still runs the
            // voltage step above before polling stops.
            if (state.IsName("TotalScore") && state.normalizedTime > 0.9f){
                m_bAnimEnd = true;
                m_bAnimation = false;
            }
        }
    }

    public override void Release()
    {
    }

    public override void RecoverySave()
    {
    }

    public override void RecoveryLoad()
    {
    }

    public override void Pause( bool a_bPause )
    {
        // m_Anim stays null until Setup assigns it, so pausing before then does nothing.
        if ( m_Anim == null ){
            return;
        }

        if ( a_bPause == true ){
            m_Anim.speed = 0.0f;
        }else{
            m_Anim.speed = 1.0f;
        }
    }

    /// <summary>
    /// The flags are reset here, so a replay starts with AnimEnd false and the voltage latch open.
    /// </summary>
    public void PlayAnim(stDataParam a_data)
    {
        SetData( a_data );
        m_Anim.SetTrigger("Ready");
        m_bAnimEnd = false;
        m_bAnimation = true;
        m_voltageFlg = false;
    }

    void SetData( stDataParam a_data )
    {
        termPoint1_0.text = a_data.termpoint1_0.ToString();
        termPoint1_1.text = a_data.termpoint1_1.ToString();
        termPoint1_2.text = a_data.termpoint1_2.ToString();
        termPoint2_0.text = a_data.termpoint2_0.ToString();
        termPoint2_1.text = a_data.termpoint2_1.ToString();
        termPoint2_2.text = a_data.termpoint2_2.ToString();
        termPoint3_0.text = a_data.termpoint3_0.ToString();
        termPoint3_1.text = a_data.termpoint3_1.ToString();
        termPoint3_2.text = a_data.termpoint3_2.ToString();

        addPlayerScore.text = a_data.addPlayerScore.ToString();
        totalPoint.text = a_data.totalPoint.ToString();

        charismaScore1.text = a_data.charismaScore1.ToString();
        charismaScore2.text = a_data.charismaScore2.ToString();
        charismaScore3.text = a_data.charismaScore3.ToString();

        // With ActiveScoreNum 3, slots 0 to 2 get "cha_dressskillx" and "cha_num1" to "cha_num3",
        // while slots 3 to 5 get the "cha_g_" variants numbered 4 to 6; any value above 6 lights
        // all six.
        for ( int i = 0; i < dressSkill.Length; i++ )
        {
            if ( i < a_data.ActiveScoreNum )
            {
                // Each slot must have children named "String" and "Num" carrying UISprite
                // components; they are looked up again on every call rather than cached.
                UISprite sprString = dressSkill[i].FindChild("String").GetComponent<UISprite>();
                sprString.spriteName = "cha_dressskillx";

                UISprite sprNum = dressSkill[i].FindChild("Num").GetComponent<UISprite>();
                sprNum.spriteName = "cha_num"+(i+1).ToString();

            }
            else
            {
                UISprite sprString = dressSkill[i].FindChild("String").GetComponent<UISprite>();
                sprString.spriteName = "cha_g_dressskillx";

                UISprite sprNum = dressSkill[i].FindChild("Num").GetComponent<UISprite>();
                sprNum.spriteName = "cha_g_num"+(i+1).ToString();
            }
        }


        // A zero or negative count hides the idol cut-in.
        if (a_data.ActiveScoreNum  <= 0)
        {
            idolTexture.gameObject.SetActive(false);
        }else{
            idolTexture.gameObject.SetActive(true);
        }

        m_ActiveSkillNum = a_data.ActiveScoreNum;
    }
}
