/*
 * Runs the in-scene menu for an adventure sequence: ClickMenuButton opens it, ClickItemIcon acts
 * on the chosen icon, and OnClick closes it. Two flags hold the shared state: m_bVisible marks the
 * menu as open, and m_bHideRequest marks a close that has started but not finished. Opening and
 * icon clicks are ignored while a close is pending. LateUpdate ends the close by clearing both
 * flags, so m_bVisible stays true until then. Opening and icon clicks play sound effects through
 * the sound manager singleton, while OnClick closes silently.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAdvMenuWindow : CWindowBase
{
    public CAdventure m_Adventure = null;
    public CBackLog m_BackLog = null;

    private bool m_bVisible = false;

    static Dictionary<string, int> m_SetSoundName = new Dictionary<string, int>()
    {
        {"SkipIcon",1 },
        {"OnOffIcon",2 },
        {"LogIcon",6 },
        {"AutoIcon",10 },
    };

    void Start()
    {
    }

    /// <summary>
    /// Set when the close animation starts; it blocks all input until LateUpdate finishes the
    /// close.
    /// </summary>
    private bool m_bHideRequest = false;

    /// <summary>
    /// Completes a pending close on the first late update where IsPlayingAnimation() returns true,
    /// clearing both flags so ClickMenuButton can open the menu again.
    /// </summary>
    void LateUpdate()
    {
        if (m_bHideRequest)
        {
            if (IsPlayingAnimation())
            {
                m_bHideRequest = false;
                m_bVisible = false;
            }
        }
    }

    /// <summary>
    /// Handles a click on one of the menu icons, switching on the clicked object's name; a name not
    /// listed still closes the menu. Input is dropped while closing, while hidden, or while the
    /// adventure is running a skip.
    /// </summary>
    public void ClickItemIcon(GameObject a_Obj)
    {
        if (m_bHideRequest || !m_bVisible || m_Adventure.isRunSkip())
        {
            return;
        }

        bool isSkip = false;
        switch (a_Obj.name)
        {
            // Skip leaves the menu open: isSkip bypasses the close animation below and plays cue 6
            // instead of cue 1.
            case "SkipIcon":
                m_Adventure.RunSkip();
                isSkip = true;
                break;
            case "OnOffIcon":
                {
                    // The new state is the opposite of the text window's current one, e.g. a
                    // visible text window makes setVisible false and the windows fade out.
                    var setVisible = !m_Adventure.GetTextWindow().IsVisible();
                    // The select window is only changed while it is shown, so a hidden selection
                    // is not brought back by this toggle.
                    if (m_Adventure.GetSelectWindow().GetVisible())
                    {
                        m_Adventure.GetSelectWindow().SetVisible(setVisible, true);
                    }
                    m_Adventure.GetTextWindow().Fade(setVisible, true);
                }
                break;
            case "LogIcon":
                // Idols are paused before the back log is shown.
                m_Adventure.AllIdolPause(true);
                m_BackLog.Visible = true;
                break;
            case "AutoIcon":
                m_Adventure.SetAutoFlag(!m_Adventure.GetAutoFlag());
                break;
        }
        if (isSkip)
        {
            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 6, false);
        }
        else
        {
            // Every non-skip icon closes the menu; m_bVisible stays true until LateUpdate clears
            // it.
            PlayAnimation(false);
            m_bHideRequest = true;

            CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1, false);
        }
    }

    public bool GetVisible()
    {
        return m_bVisible;
    }

    /// <summary>
    /// Opens the menu only from the fully closed state, starting the open animation and marking it
    /// visible at once.
    /// </summary>
    public void ClickMenuButton()
    {
        if (m_bHideRequest || m_bVisible)
        {
            return;
        }

        PlayAnimation(true);
        m_bVisible = true;

        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 12, false);
    }

    /// <summary>
    /// Closes an open menu without a sound, taking the same pending-close path as ClickItemIcon.
    /// </summary>
    void OnClick()
    {
        if (m_bHideRequest || !m_bVisible)
        {
            return;
        }

        PlayAnimation(false);
        m_bHideRequest = true;
    }

}
