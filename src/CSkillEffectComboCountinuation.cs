/*
 * Drives a looping skill animation through the Animator's SkillEffect bool. Update raises the flag
 * on each call until the layer-2 Wait2 loop is the last that fits the remaining time, then lowers
 * it and latches m_bAnimator so it stays off until Reset. Setup must run first; a user effect
 * setting of kOFF disables Update only.
 */
using UnityEngine;

public class CSkillEffectComboCountinuation
{
	private bool m_bIsUse;
	/// <summary>
	/// Set once the loop has ended, so Update does not raise SkillEffect again before Reset.
	/// </summary>
	private bool m_bAnimator;
	private Animator m_Animator;

	public void Setup(GameObject a_RootObj)
	{
		CUserParameter user = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		m_bIsUse = true;
		if (user.effectType == CUserParameter.eEFFECT.kOFF)
		{
			m_bIsUse = false;
		}

		m_Animator = a_RootObj.GetComponent<Animator>();
	}

	//制限時間 a_limit=イベント抜けるまでの残り時間
	public void Update(float a_limit)
	{
		if (!m_bIsUse)
		{
			return;
		}


		if (m_Animator.GetBool("SkillEffect"))
		{
			if (m_Animator.GetCurrentAnimatorStateInfo(2).IsName("Wait2"))
			{
				AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo(2);
				// Ends the loop once the time left is no longer than one Wait2 loop, so the
				// exit clip fits before the event ends.
				if (a_limit <= info.length)
				{
					m_Animator.SetBool("SkillEffect", false);
					m_bAnimator = true;
				}
			}
		}
		else if (!m_bAnimator)
		{
			m_Animator.SetBool("SkillEffect", true);
		}
	}

	public void Reset()
	{
		if (m_Animator.gameObject.activeSelf)
		{
			if (m_Animator.GetBool("SkillEffect"))
			{
				m_Animator.SetBool("SkillEffect", false);
			}
			m_bAnimator = false;
		}
	}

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
