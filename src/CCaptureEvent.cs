/*
 * Plays a capture animation on the attached Animator and reports when that animation and a screen
 * fade have both finished. Play starts the Capture or Return clip and resets the progress. Fade
 * starts a fade and sets step 1. Update waits for the fade to end, then in step 2 turns an AnimEnd
 * call into the flag that isAnimEnd returns.
 */
using UnityEngine;

public class CCaptureEvent : MonoBehaviour
{
    public enum eANIM_TYPE
    {
        eIN = 0,
        eOUT,
    };

    /// <summary>
    /// Step 0 is idle, step 1 waits for the fade to finish, and step 2 waits for AnimEnd.
    /// </summary>
    private int m_iProgress;
    private bool m_bAnimEnd;
    private bool m_bPreAnimEnd;

    public UITexture m_UITex;
    private Animator m_Animator;

	private void Start ()
    {
        m_Animator = GetComponent<Animator>();
        m_iProgress = 0;
	}

    private void Update ()
    {
		switch(m_iProgress)
        {
            case 0:
            break;
            case 1:
                if(!CMonoSingleton<CFadeManager>.Instance.IsFade())
                {
                    // Once the fade is over, the fade colour goes back to black.
                    CMonoSingleton<CFadeManager>.Instance.SetColor(0, 0, 0);
                    m_iProgress++;
                }
            break;
            case 2:
                if(m_bPreAnimEnd)
                {
                    m_bAnimEnd = true;
                }
            break;
            default:
            break;
        }
	}

    /// <summary>
    /// テクスチャスロット切り替え
    /// </summary>
    /// <param name="a_Tex"></param>
    public void SetTexture(Texture a_Tex)
    {
        m_UITex.mainTexture = a_Tex;
    }

    /// <summary>
    /// 再帰演出開始
    /// </summary>
    public void Play(eANIM_TYPE a_Type)
    {
        // Calling Play after Fade puts the progress back to step 0, so isAnimEnd stays false until
        // Fade is called again.
        m_bAnimEnd = false;
        m_bPreAnimEnd = false;
        m_iProgress = 0;
        m_Animator.enabled = true;
        switch(a_Type)
        {
            case eANIM_TYPE.eIN:
            {
                m_Animator.Play("Capture");
            }
            break;

            case eANIM_TYPE.eOUT:
            {
                m_Animator.Play("Return");
            }
            break;
        }
    }

    /// <summary>
    /// アニメーション終了取得
    /// </summary>
    public bool isAnimEnd()
    {
        return m_bAnimEnd;
    }

    public void AnimEnd()
    {
        m_bPreAnimEnd = true;
    }

    public void Fade(float a_fTime)
    {
        CMonoSingleton<CFadeManager>.Instance.FadeOut(a_fTime, 0);
        CMonoSingleton<CFadeManager>.Instance.SetColor(255, 255, 255);
        m_iProgress = 1;
    }

}
