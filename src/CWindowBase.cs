using UnityEngine;

/// <summary>
/// Base class for windows animated by an Animator whose layer 0 holds "In" and "Out" states.
/// </summary>
public class CWindowBase : MonoBehaviour
{
    public delegate void PlayEndFunc();

    [SerializeField]
    protected Animator m_Animator;
    /// <summary>
    /// Callback for the end of the animation. It runs at most once and is then cleared.
    /// </summary>
    private PlayEndFunc m_func;
    /// <summary>
    /// Cleared when an animation starts and set at the end of every Update. The callback check
    /// therefore skips the first frame after Play, when the Animator state may not have switched
    /// yet.
    /// </summary>
    protected bool m_bUpdateTrigger;

    /// <summary>
    /// ダイアログの出現
    /// </summary>
    /// <param name="a_bIn"></param>
    public virtual void PlayAnimation(bool a_bIn)
    {
        // Windows with no Animator skip the animation. IsPlayingAnimation then reports it
        // finished, so a callback set afterwards runs on the next Update.
        if (m_Animator == null)
        {
            return;
        }

        // ダイアログを表示
        if (a_bIn)
        {
            // Starts from normalized time 0 on layer 0, so replaying the same state restarts it
            // from the beginning.
            m_Animator.Play("In", 0, 0f);
        }
        else
        {
            m_Animator.Play("Out", 0, 0f);
        }

        m_bUpdateTrigger = false;
    }

    /// <summary>
    /// コールバック付きアニメーション再生
    /// </summary>
    /// <param name="a_bIn"></param>
    /// <param name="a_func"></param>
    public void PlayAnimation(bool a_bIn, PlayEndFunc a_func)
    {
        // The callback is stored after the animation starts. The base call resets the trigger
        // first, so the callback cannot fire during the frame in which it was set.
        PlayAnimation(a_bIn);
        m_func = a_func;
    }

    /// <summary>
    /// Updateのためのフレーム
    /// </summary>
    void Update()
    {
        //アウトアニメーションが終了した
        if (m_func != null && m_bUpdateTrigger && IsPlayingAnimation())
        {
            // The field is cleared after the call. If m_func() sets a new callback through
            // PlayAnimation, that new one is discarded as well.
            m_func();
            m_func = null;
        }

        m_bUpdateTrigger = true;
    }

    /// <summary>
    /// アニメーション再生中か
    /// </summary>
    /// <returns>再生中ならtrue</returns>
    public virtual bool IsPlayingAnimation()
    {
        bool bEnd = false;

        // A non-looping state reaches normalizedTime 1.0 when it has played once through. This
        // returns true from that point on, and at once for a window with no Animator.
        if (m_Animator == null || m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
        {
            bEnd = true;
        }

        return bEnd;
    }

}
