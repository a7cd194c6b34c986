/*
 * Loads an animator controller resource for a target object and switches its states by setting one
 * bool parameter at a time. Update moves from loading to Setup, which assigns the controller with
 * speed 0, then runs UpdateMotion every frame. During a change, UpdateMotion sets Animator.speed
 * each frame so the transition's normalized time follows an ease-in-out curve over the requested
 * blend time. Speed goes back to 1 once the transition ends.
 */
using UnityEngine;

public class CMotion
{
	private enum eUPDATE_STATE
	{
		eSTATE_NONE,
		eSTATE_LOAD_START,
		eSTATE_UPDATE
	}

	public const float kDEFAULT_TOTALTIME = 0.5f;

	public const float kDEFAULT_HALFTIME = 0.5f;

	public const float kDEFAULT_CENTERPOSITION = 0.5f;

	protected RuntimeAnimatorController m_ctr;

	protected Animator m_anim;

	protected GameObject m_TargetObj;

	protected int m_CtrID;

	protected int m_State;

	protected bool m_isBlending;

	protected bool m_isCalcBlend;

	protected float m_fBlendTime;

	protected int m_MotLoadIndex = -1;

	protected float m_fBlendTotalTime = 0.5f;

	protected float m_fBlendHalfTime = 0.5f;

	protected float m_fBlendCenterPosition = 0.5f;

	public virtual bool Release()
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		if (m_MotLoadIndex != -1)
		{
			instance.Unload(m_MotLoadIndex);
			m_MotLoadIndex = -1;
		}
		return true;
	}

	/// <summary>
	/// An ID of 0 is rejected with a log and leaves the state unchanged, so Update does nothing.
	/// </summary>
	public virtual void LoadMotion(GameObject a_Obj, int a_ID)
	{
		if (a_ID == 0)
		{
			Debug.LogError("Error Set MotionID!! Obj:" + a_Obj.name + " MotionID:" + a_ID);
			return;
		}
		m_State = 1;
		m_TargetObj = a_Obj;
		m_CtrID = a_ID;
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		m_MotLoadIndex = instance.Load(6, m_CtrID);
	}

	public void Update()
	{
		switch (m_State)
		{
		case 1:
			if (IsMotionResourceLoadEnd())
			{
				Setup();
				m_State++;
			}
			break;
		case 2:
			UpdateMotion();
			break;
		}
	}

	protected virtual void UpdateMotion()
	{
		if (m_anim == null)
		{
			return;
		}
		if (m_isBlending)
		{
			// m_isCalcBlend records that a transition was actually seen. The transition need not
			// have begun on the frames right after SetBool, and without this flag blending would
			// end before it started.
			if (m_anim.IsInTransition(0))
			{
				m_isCalcBlend = true;
				m_fBlendTime += Time.deltaTime;
				AnimatorTransitionInfo animatorTransitionInfo = m_anim.GetAnimatorTransitionInfo(0);
				float num = ((!(m_fBlendTotalTime == 0f)) ? (m_fBlendTime / m_fBlendTotalTime) : 1f);
				float num2 = 0f;
				float num3 = 0f;
				// The first part maps progress to an angle from -π/2 to 0 and the second from 0 to
				// π/2, giving a sine rise through m_fBlendCenterPosition at progress
				// m_fBlendHalfTime. With both at 0.5 and progress 0.25, the angle is -π/4 and the
				// target is sin(-π/4)*0.5+0.5 ≈ 0.15.
				if (num <= m_fBlendHalfTime)
				{
					num2 = -(float)System.Math.PI / 2f - -(float)System.Math.PI / 2f * (num * (1f / m_fBlendHalfTime));
					num3 = m_fBlendCenterPosition;
				}
				else
				{
					num2 = (float)System.Math.PI / 2f * ((num - m_fBlendHalfTime) * (1f / (1f - m_fBlendHalfTime)));
					num3 = 1f - m_fBlendCenterPosition;
				}
				float num4;
				if (num >= 1f)
				{
					num4 = 1f;
				}
				else
				{
					num4 = Mathf.Sin(num2) * num3 + m_fBlendCenterPosition;
				}
				// Speed is the gap to the target divided by the frame time and is never negative,
				// so a transition ahead of the curve holds still.
				float num5 = (num4 - animatorTransitionInfo.normalizedTime) / Time.deltaTime;
				if (num5 <= 0f)
				{
					num5 = 0f;
				}
				m_anim.speed = num5;
			}
			else if (m_isCalcBlend)
			{
				m_anim.speed = 1f;
				m_isBlending = false;
			}
		}
	}

	protected virtual bool IsMotionResourceLoadEnd()
	{
		return CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_MotLoadIndex);
	}

	public bool IsLoadEnd()
	{
		if (m_State == 0 || m_State >= 2)
		{
			return true;
		}
		return false;
	}

	protected virtual void Setup()
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		m_ctr = instance.GetData(m_MotLoadIndex) as RuntimeAnimatorController;
		if (m_ctr == null)
		{
			Debug.Log("Not Animation Clip.");
		}
		MotionControllerSetup();
		if (m_anim != null)
		{
			// Starts paused; PlayMotion sets speed 1.
			m_anim.speed = 0f;
		}
	}

	public void SetTargetObj(GameObject a_Target)
	{
		m_TargetObj = a_Target;
	}

	public virtual void MotionControllerSetup()
	{
		if (m_TargetObj == null)
		{
			Debug.LogError("[MotionControllerSetup] m_TargetObj null Error");
		}
		else
		{
			m_anim = m_TargetObj.GetComponent<Animator>();
			m_anim.runtimeAnimatorController = m_ctr;
		}
	}

	public virtual void ChangeMotion(string a_Name, float a_fTime = -1f)
	{
		// Ignored while a transition runs or when a_Name is already the current state. Otherwise
		// every bool is cleared and only a_Name is set; a negative time means 0.5 s.
		if (!(m_anim == null) && !m_anim.IsInTransition(0) && !m_anim.GetCurrentAnimatorStateInfo(0).IsName(a_Name))
		{
			AllSetBoolParameter(m_anim, false);
			m_fBlendTotalTime = ((!(a_fTime < 0f)) ? a_fTime : 0.5f);
			m_fBlendTime = 0f;
			m_isBlending = true;
			m_isCalcBlend = false;
			m_anim.SetBool(a_Name, true);
		}
	}

	public virtual void ChangeMotion(int a_ParamIndex, float a_fTime = -1f)
	{
		if (!(m_anim == null) && m_anim.parameters != null && a_ParamIndex >= 0 && a_ParamIndex < m_anim.parameters.Length)
		{
			ChangeMotion(m_anim.parameters[a_ParamIndex].name, a_fTime);
		}
	}

	public virtual void StopMotion()
	{
		if (!(m_anim == null))
		{
			m_anim.speed = 0f;
		}
	}

	public virtual void PlayMotion()
	{
		if (!(m_anim == null))
		{
			m_anim.speed = 1f;
		}
	}

	/// <summary>
	/// Jumps to the state the current transition leads to, at the given normalized time.
	/// </summary>
	public virtual void SkipMotion(float a_fSkipNormalizedTime)
	{
		if (!(m_anim == null))
		{
			AnimatorStateInfo nextAnimatorStateInfo = m_anim.GetNextAnimatorStateInfo(0);
			m_anim.Play(nextAnimatorStateInfo.shortNameHash, 0, a_fSkipNormalizedTime);
		}
	}

	public virtual void SkipMotionTime(float a_SkipTime)
	{
		float a_fSkipNormalizedTime = 0f;
		AnimatorStateInfo currentAnimatorStateInfo = m_anim.GetCurrentAnimatorStateInfo(0);
		// Seconds become normalized time when divided by the current state's length: 1 s into a 4
		// s clip gives 0.25.
		a_fSkipNormalizedTime = a_SkipTime / currentAnimatorStateInfo.length;
		SkipMotion(a_fSkipNormalizedTime);
	}

	public virtual bool isMotionEnd(int a_iLoopNum = 1)
	{
		if (m_anim == null)
		{
			return true;
		}
		// Normalized time counts completed loops, so with a_iLoopNum 2 this waits for 2.0.
		if (m_anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f * (float)a_iLoopNum)
		{
			return true;
		}
		return false;
	}

	protected void AllSetBoolParameter(Animator a_anim, bool a_bFlag)
	{
		if (!(a_anim == null) && a_anim.parameters != null)
		{
			for (int i = 0; i < a_anim.parameters.Length; i++)
			{
				a_anim.SetBool(a_anim.parameters[i].name, a_bFlag);
			}
		}
	}

	public string GetParamName(int a_iNum)
	{
		// An index at or past the parameter count logs an error and yields an empty string.
		if (m_anim.parameters.Length <= a_iNum)
		{
			Debug.LogError("[GetParamName] Num Error:" + a_iNum);
			return string.Empty;
		}
		return m_anim.parameters[a_iNum].name;
	}

	public Animator GetAnimator()
	{
		return m_anim;
	}
}
