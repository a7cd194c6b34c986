/*
 * Plays the gauge-up and plus-score animations on layers 2 and 3 of one Animator and places their
 * two display objects side by side. Before playing one, each method checks whether the other layer
 * has left its Wait state; if so the other takes the first x slot and the new one the second,
 * otherwise the new one takes the first slot. Setup must run before any call, and a user effect
 * setting of kOFF turns both play methods into no-ops.
 */
using UnityEngine;

public class CSkillEffectGaugeUp
{
	private bool m_bIsUse;                                                                      //判定
	private Animator m_Animator;
    private GameObject m_Gaugeup_program;                                                       //GaugeUpのゲームオブジェクト
    private GameObject m_Plusscore_program;                                                     //PlusScoreのゲームオブジェクト
    
    /// <summary>
    /// Local x positions of the two slots, 0 and 240; only x is changed, so y and z keep their
    /// values.
    /// </summary>
    private int[]            m_TransformX = new int[2] { 0, 240 };

	public void Setup(GameObject a_RootObj)
	{
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		m_bIsUse = true;
		if( user.effectType == CUserParameter.eEFFECT.kOFF )
		{
			m_bIsUse = false;
		}

		//ゲームオブジェクト登録
		m_Animator = a_RootObj.GetComponent<Animator>();
        m_Gaugeup_program = a_RootObj.FindDeep("gauge_up_program", true);
        m_Plusscore_program = a_RootObj.FindDeep("plus_score_program", true);
    }

    // [GaugeUp]再生処理
    public void PlayGaugeUp()
    {
        if (!m_bIsUse)
        {
            return;
        }
        AnimatorStateInfo GaugeUpInfo = m_Animator.GetCurrentAnimatorStateInfo(2);
        AnimatorStateInfo PlusScoreInfo = m_Animator.GetCurrentAnimatorStateInfo(3);

        Vector3 GaugeUpTransform = m_Gaugeup_program.gameObject.transform.localPosition;
        Vector3 PlusScoreTransform = m_Plusscore_program.gameObject.transform.localPosition;

        // Example: PlusScore still playing, so it moves to x 0 and GaugeUp goes to x 240.
        if (!PlusScoreInfo.IsName("Wait"))
        {
            GaugeUpTransform.x = m_TransformX[1];
            PlusScoreTransform.x = m_TransformX[0];
        }
        else
        {
            GaugeUpTransform.x = m_TransformX[0];
            PlusScoreTransform.x = m_TransformX[1];
        }

        m_Gaugeup_program.gameObject.transform.localPosition = GaugeUpTransform;
        m_Plusscore_program.gameObject.transform.localPosition = PlusScoreTransform;

        // GaugeUpの再生
        m_Animator.Play("GaugeUp", 2, 0f);
    }

    // [GaugeMaxScoreUp]再生処理
    public void PlayGaugeMaxScoreUp()
    {
        if (!m_bIsUse)
        {
            return;
        }

        AnimatorStateInfo GaugeUpInfo = m_Animator.GetCurrentAnimatorStateInfo(2);
        AnimatorStateInfo PlusScoreInfo = m_Animator.GetCurrentAnimatorStateInfo(3);

        Vector3 GaugeUpTransform = m_Gaugeup_program.gameObject.transform.localPosition;
        Vector3 PlusScoreTransform = m_Plusscore_program.gameObject.transform.localPosition;

        if (!GaugeUpInfo.IsName("Wait"))
        {
            PlusScoreTransform.x = m_TransformX[1];
            GaugeUpTransform.x = m_TransformX[0];
        }
        else
        {
            PlusScoreTransform.x = m_TransformX[0];
            GaugeUpTransform.x = m_TransformX[1];
        }

        m_Gaugeup_program.gameObject.transform.localPosition = GaugeUpTransform;
        m_Plusscore_program.gameObject.transform.localPosition = PlusScoreTransform;

        // PlusScoreの再生
        m_Animator.Play("PlusScore", 3, 0f);
    }

	/// <summary>
	/// Freezes or resumes the whole Animator, both layers, only when its object is active; the
	/// effect setting is not checked.
	/// </summary>
	public void Pause(bool a_bPause)
	{
		if (m_Animator.gameObject.activeSelf)
		{
			if (a_bPause)
			{
				m_Animator.speed = 0;
			}
			else
			{
				m_Animator.speed = 1;
			}
		}
	}
}
