/*
 * Singleton back button: a tap or the Escape key runs the configured delegate list, but only after
 * PlayViewAnimation has shown the button and while the shared BackButtonStop flag is clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBackButtonView : CMonoSingleton<CBackButtonView>
{
    public List<EventDelegate> m_Event = new List<EventDelegate>();

    [HideInInspector]
    public bool m_bVisible { get; private set; }

    private Animator m_Anim;
    private bool m_bInit;

    void Start()
    {
        m_Anim = GetComponent<Animator>();
        m_bInit = false;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnClick();
        }
    }

    public void OnClick()
    {
        if ( !m_bVisible ) {
            return;
        }

        if ( CMonoSingleton<CParamManager>.Instance.m_LocalParam.BackButtonStop ){
            return;
        }

        if( m_Event.Count > 0 ){
            EventDelegate.Execute(m_Event);
        } else {
            Debug.LogError("Not Set BackButton EventDelegate!");
        }
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    public void PlayViewAnimation(bool a_bIn)
    {
        if ( m_Anim == null ) {
            return;
        }

        if (a_bIn) {
            m_Anim.Play("BackButtonIn");
            // Visibility changes as soon as the in or out state starts, not when it ends, so
            // Escape already works during the in animation.
            m_bVisible = true;
        }
        else {
            m_Anim.Play("BackButtonOut");
            m_bVisible = false;
        }

        m_bInit = true;
    }

    /// <summary>
    /// アニメーション中かどうか
    /// </summary>
    /// <returns></returns>
    public bool IsPlayingAnimation()
    {
        // Unlike CAllStatusView, a missing Animator reads as finished here, so a caller waiting on
        // this never blocks.
        if ( m_Anim == null ) {
            return true;
        }

        if (!m_bInit) {
            //アニメーション初期化してない時は再生中とする
            return true;
        }

        bool result = false;
        if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            result = true;
        }
        return result;
    }
}
