/*
 * Draws the stamina panel every frame from the counters held by CGenkiCount: current and maximum
 * stamina as three-digit numbers, a fill gauge, and a countdown to the next recovery with its own
 * gauge. Whether the panel is shown is kept in CParamManager's local GenkiIn flag. Start restores
 * the matching wait state from it, and PlayAnimation plays a transition only when the flag
 * actually changes.
 */
using UnityEngine;

/// <summary>
/// 元気ゲージ表示クラス
/// </summary>
public class CGenki : CMonoSingleton<CGenki>
{
    public UIProgressBar m_Gage;            // 元気ゲージ
    public UIProgressBar m_TimeGage;        // 時間ゲージ

    public UILabel m_MaxNum;                // 現在最大数
    public UILabel m_NowNum;                // 現在数
    public UILabel m_Time;                  // 残り時間

    private Animator m_Anim;                    // アニメーター

    /// <summary>
    /// 開始処理
    /// </summary>
    void Start () {

        m_Anim = this.GetComponent<Animator>();

        if (CParamManager.Instance.m_LocalParam.GenkiIn == true) {
            m_Anim.Play("GenkiInWait");
        }
        else {
            m_Anim.Play("GenkiOutWait");
        }
    }

    /// <summary>
    /// 表示更新
    /// </summary>
	private void DispUpdate(){

		CAsGetNowPlayerStatusAll param = CParamManager.Instance.m_PlayerParam.GetPlayerParam();
        // The player data serves only as a readiness check; the values shown come from
        // CGenkiCount.
        if( param == null){
            return;
        }
        int maxStamina = CGenkiCount.Instance.GetMaxStamina();
		int nowStamina = CGenkiCount.Instance.GetNowStamina();
		int nextSecond = CGenkiCount.Instance.GetNextHealSecond();
		int healSecond = CGenkiCount.Instance.GetHealSecond();


		float div;
		float num;
		m_MaxNum.text = string.Format("{0:D3}", maxStamina);
		m_NowNum.text = string.Format("{0:D3}", nowStamina);

		int second = nextSecond;
		string min = string.Format("{0:D2}", second/60);
		string sec = string.Format("{0:D2}", second%60);

		// Stamina above the maximum is drawn in the (1, 0.392, 0) tint; anything else is drawn in
		// pure red.
		if (nowStamina > maxStamina){
			m_NowNum.color = new Color(1.0f, 0.39215686f, 0.0f, 1.0f);
		} else { 
			m_NowNum.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
		}

		// At or above the maximum no recovery is pending, so both gauges are full. Otherwise, for
		// example 20 of 50 with 120 of 300 seconds left, the label reads "02:00", the stamina
		// gauge 0.4 and the time gauge (300 - 120) / 300 = 0.6.
		if (nowStamina >= maxStamina){
			m_Time.text = "--:--";
			m_Gage.value = 1.0f;
			m_TimeGage.value = 1.0f;

		} else {
			m_Time.text = min + ":" + sec;
			div = 1.0f / maxStamina;
			num = div * nowStamina;
			m_Gage.value = num;
			div = 1.0f / healSecond;
			num = div * (healSecond - nextSecond);
			m_TimeGage.value = num;
		}
	}

    /// <summary>
    /// 更新処理
    /// </summary>
    // Update is called once per frame
    void Update()
    {
        DispUpdate();
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    /// <param name="a_bIn">TRUEならIN、FALSEならOUT</param>
    public void PlayAnimation( bool a_bIn )
    {
        if (m_Anim == null) {
            return;
        }
        if (a_bIn == true)
        {
            if (CParamManager.Instance.m_LocalParam.GenkiIn == false)
            {
                m_Anim.Play("GenkiIn");
                CParamManager.Instance.m_LocalParam.GenkiIn = true;
            }
        }
        else {
            if (CParamManager.Instance.m_LocalParam.GenkiIn == true) {
                m_Anim.Play("GenkiOut");
                CParamManager.Instance.m_LocalParam.GenkiIn = false;
            }
        }
    }

    /// <summary>
    /// アニメーション中かどうか
    /// </summary>
    /// <returns>TRUEならアニメーション中、FALSEならアニメーション終了</returns>
    public bool IsPlayingAnimation()
    {
        bool bRet = false;
        // Checks layer 0 only; returns true once the current state's normalized time reaches 1.0.
        if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            bRet = true;
        }
        return bRet;
    }
}
