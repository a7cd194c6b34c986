/*
 * Adds a shown or hidden flag to the base window, so a repeated in or out call is ignored. It
 * reports the animation as finished until the first real play.
 */
using UnityEngine;

public class CWindowBaseExtension : CWindowBase
{
    private bool m_bInit = false;
    private bool m_bDisp = false;

    public override void PlayAnimation(bool a_bIn)
    {
        //表示情報が同じなら実行しない
        if (m_bDisp == a_bIn)
        {
            return;
        }

        base.PlayAnimation(a_bIn);
        m_bDisp = a_bIn;
        m_bInit = true;
    }

    public override bool IsPlayingAnimation()
    {
        if (!m_bInit)
        {
            return true;
        }

        return base.IsPlayingAnimation();
    }

    public bool IsDisp()
    {
        return m_bDisp;
    }
}
