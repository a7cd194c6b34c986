/*
 * Singleton view that slides a combined status panel in and out, and plays the matching animations
 * of CPlayerStatus, CIdolStatus, CGenki and CCommonStatus along with it. Every entry point first
 * calls IsPlayCheck. That check passes once this Animator and the three status singletons it polls
 * all report their current animation as done, so taps made during a transition are dropped.
 * Showing the full view sets the shared BackButtonStop flag, which CBackButtonView reads to ignore
 * back presses, and any out animation clears it again.
 */
using UnityEngine;


public class CAllStatusView : CMonoSingleton<CAllStatusView>
{
    private Animator m_Anim;

    private bool m_bAnimInit = false;

    void Start()
    {
        // The Animator is fetched in Start, so before then IsPlayCheck returns false and every
        // call on this view does nothing.
        m_Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// ボタン押したよ
    /// </summary>
    public void OnInClick()
    {
        if( !IsPlayCheck() ){
            return;
        }

        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 12);

        PlayAnimation(true, true);
    }


    /// <summary>
    /// アウト
    /// </summary>
    public void OnOutClick()
    {
        if( !IsPlayCheck() ){
            return;
        }

        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 13);

        PlayAnimation(false, true);
    }

    /// <summary>
    /// When a_bView is true, this panel and the status singletons play their "AllStatusView"
    /// states; when it is false, only this Animator plays its "AllStatus" state.
    /// </summary>
    public void PlayAnimation( bool a_bIn, bool a_bView = false )
    {
        if ( !IsPlayCheck() ){
            return;
        }

        if (a_bIn){
            if ( a_bView ){
                m_Anim.Play("AllStatusViewIn");
                CMonoSingleton<CPlayerStatus>.Instance.PlayAnimation(true, true);
                CMonoSingleton<CIdolStatus>.Instance.PlayAnimation(true, true);
                CMonoSingleton<CGenki>.Instance.PlayAnimation(true);
                CMonoSingleton<CCommonStatus>.Instance.PlayAnimationAll(true);
                CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = true;
            } else {
                m_Anim.Play("AllStatusIn");
            }

        } else {
            if ( a_bView ){
                m_Anim.Play("AllStatusViewOut");
                CMonoSingleton<CPlayerStatus>.Instance.PlayAnimation(false, true);
                CMonoSingleton<CIdolStatus>.Instance.PlayAnimation(false, true);
                CMonoSingleton<CGenki>.Instance.PlayAnimation(false);
                CMonoSingleton<CCommonStatus>.Instance.PlayAnimationAll(false);
            } else {
                m_Anim.Play("AllStatusOut");
            }
            // Both out variants clear this flag, but only the view-in variant sets it, so a plain
            // in leaves the flag as it was.
            CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop = false;
        }
        // From here on, IsPlayingAnimation stops reporting the panel as idle by default and reads
        // the Animator's progress instead.
        m_bAnimInit = true;
    }

    public void PlayEndAnimation()
    {
        if ( !IsPlayCheck() ){
            return;
        }

        // Unlike PlayAnimation, this touches neither BackButtonStop nor CCommonStatus and does not
        // set m_bAnimInit.
        m_Anim.Play("AllStatusOutAll");
        CMonoSingleton<CPlayerStatus>.Instance.PlayAnimation(false, true);
        CMonoSingleton<CIdolStatus>.Instance.PlayAnimation(false, true);
        CMonoSingleton<CGenki>.Instance.PlayAnimation(false);
    }


    public bool IsPlayCheck()
    {
        if ( m_Anim == null ) {
            return false;
        }

        if (!IsPlayingAnimation()) {
            return false;
        }

        // CCommonStatus is animated with the others but is never polled here.
        if (!CMonoSingleton<CPlayerStatus>.Instance.IsPlayingAnimation()) {
            return false;
        }

        if (!CMonoSingleton<CIdolStatus>.Instance.IsPlayingAnimation()) {
            return false;
        }

        if( !CMonoSingleton<CGenki>.Instance.IsPlayingAnimation() ){
            return false;
        }
        return true;
    }

    /// <summary>
    /// アニメーションしてるか調べる
    /// </summary>
    /// <returns></returns>
    public bool IsPlayingAnimation()
    {
        if ( !m_bAnimInit ) {
            //アニメーション初期化してない時は再生中とする
            return true;
        }

        bool result = false;
        // normalizedTime counts passes through the layer-0 state. A 0.5 s clip reads 0.5 after
        // 0.25 s and 1.0 at its end, so true means the last started state has finished.
        if ( m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
            result = true;
        }
        return result;
    }
}
