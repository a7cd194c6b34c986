/*
 * Coordinates the shared status header. It switches between a combined all-status view and
 * separate player, idol and stamina panels, and sends in/out animations to whichever set is
 * active, while PlayAnimationAll drives this object's own animator. A mode change only sets flags,
 * and the matching wait state is played on the next Update; OnEnable returns to separate-panel
 * mode each time the object is enabled. Scene requests store the target in m_SceneID and then fire
 * m_Event with this component as the first parameter, so listeners read the target from it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 全ステータス表示クラス
/// </summary>
public class CCommonStatus : CMonoSingleton<CCommonStatus>
{
    [HideInInspector]
    public int m_SceneID = (int)SCENE_NAME.MAX;

    [SerializeField]
    private CAllStatusView m_AllStatus;         // 全ステータス表示(パラメータ部分とプロデューサーレベル表示)
    [SerializeField]
    private CPlayerStatus m_PlayerStatus;       // プロデューサーレベル表示
    [SerializeField]
    private CIdolStatus m_IdolStatus;           // 選択中アイドル表示
    [SerializeField]
    private CGenki m_GenkiPanel;			    // スタミナ表示

    private Animator m_Anim;                    // アニメーター
    private bool m_bUseAllStatus = false;       // 全ステータス表示を使用しているかどうか
    /// <summary>
    /// Set by SetUseAllStatusView and cleared once by Update, so the animator state follows the
    /// last mode chosen before that frame.
    /// </summary>
    private bool m_bChangeMode = false;         // ステータスモードが変わったかどうか

    [SerializeField]
    private List<EventDelegate> m_Event = new List<EventDelegate>();

    private void OnEnable()
    {
        m_Anim = this.GetComponent<Animator>();
        SetUseAllStatusView(false);
    }

    private void Update()
    {
        if (m_bChangeMode) {
            m_bChangeMode = false;
            if (m_bUseAllStatus) {
                m_Anim.Play("CommonStatusOffWait");
            }
            else {
                m_Anim.Play("CommonStatusOnWait");
            }
        }
    }

    /// <summary>
    /// 全ステータス表示使用設定
    /// </summary>
    public void SetUseAllStatusView(bool a_bFlag)
    {
        m_bChangeMode = true;
        m_bUseAllStatus = a_bFlag;
        // The all-status object is activated or hidden at once; only the animator change waits for
        // Update.
        m_AllStatus.gameObject.SetActive(a_bFlag);
    }

    /// <summary>
    /// 全ステータス表示使用状態取得
    /// </summary>
    public bool GetUseAllStatusView(){
		return m_bUseAllStatus;
	}

	public void SetNow(){
		CPlayerStatus.Instance.SetNow();
		CIdolStatus.Instance.SetNow();
    }

    /// <summary>
    /// タップ動作有効値設定
    /// </summary>
    /// <param name="a_bActive">有効ならtrue、無効ならfalse</param>
    public void SetClickActive(bool a_bActive)
    {
        CPlayerStatus.Instance.PlayWaitAnim();
        CIdolStatus.Instance.PlayWaitAnim();
        CPlayerStatus.Instance.SetClickActive(a_bActive);
        CIdolStatus.Instance.SetClickActive(a_bActive);
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    /// <param name="a_bIn">TRUEならIN、FALSEならOUT</param>
    public void PlayAnimation(bool a_bIn)
    {
        // Only the active set is animated; the separate panels are left alone while the all-status
        // view is in use.
        if (m_bUseAllStatus) {
            m_AllStatus.PlayAnimation(a_bIn);
        } else {
            m_PlayerStatus.PlayAnimation(a_bIn);
            m_IdolStatus.PlayAnimation(a_bIn);
            m_GenkiPanel.PlayAnimation(a_bIn);
        }
    }

    /// <summary>
    /// アニメーション再生ここから
    /// </summary>
    /// <param name="a_bIn">TRUEならIN、FALSEならOUT</param>
    public void PlayAnimationAll(bool a_bIn)
    {
        if (a_bIn == true) {
            m_Anim.Play("CommonStatusOffIn");
        } else {
            m_Anim.Play("CommonStatusOffOut");
        }
    }

    /// <summary>
    /// アニメーション中かどうか
    /// </summary>
    /// <returns>TRUEならアニメーション中、FALSEならアニメーション終了</returns>
    public bool IsPlayingAnimation()
    {
        // Returns true only when the stamina, idol and player panels all report true; the first
        // false ends the check at once.
        if (CGenki.Instance.IsPlayingAnimation() == false) {
            return false;
        }
        if (CIdolStatus.Instance.IsPlayingAnimation() == false) {
            return false;
        }
        if (CPlayerStatus.Instance.IsPlayingAnimation() == false) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// プロフィール画面に移行
    /// </summary>
    /// <param name="a_status">アイドルステータス</param>
    public void ChangeProfileScene(CPlayerStatus a_status)
    {
        m_SceneID = (int)SCENE_NAME.MYPROFILE;
        ChangeSceneEvent();
    }

    /// <summary>
    /// アイドル選択画面に移行
    /// </summary>
    /// <param name="a_status">アイドルステータス</param>
    public void ChangeIdolSelectScene( CIdolStatus a_status )
    {
        m_SceneID = (int)SCENE_NAME.SELECT_IDOL;
        ChangeSceneEvent();
    }

    /// <summary>
    /// 遷移開始イベント
    /// </summary>
    private void ChangeSceneEvent()
    {
        // The visible view is closed before the event fires: the all-status view plays its end
        // animation, otherwise the panel that matches m_SceneID collapses its expanded view.
        if (m_bUseAllStatus) {
            m_Anim.Play("CommonStatusOffOut");
            m_AllStatus.PlayEndAnimation();
        }
        else if (m_SceneID == (int)SCENE_NAME.MYPROFILE) {
            m_PlayerStatus.PlayViewAnimation(false);
        } else{
            m_IdolStatus.PlayViewAnimation(false);
        }

        // Expects at least one delegate whose first parameter receives this component; listeners
        // read m_SceneID from it.
        EventDelegate.Parameter param = m_Event[0].parameters[0];
        param.obj = this;
        EventDelegate.Execute(m_Event);
    }

}
