/*
 * Adds eye blinking on top of the base morphing for the face, brow and two eye meshes. The blink
 * shape on FACE has its own transition: CloseEye drives it to 1 and holds it there, and OpenEye
 * returns it to the weight the expression last gave it. While any listed exception shape is above
 * 0, the blink shape is left alone. A deformed-eye flag, when on, forces its shape to 1 after each
 * morph step.
 */
using UnityEngine;

public class CMorphFace : CMorphBase
{
	public enum eSkinType
	{
		eST_FACE,
		eST_MAYU,
		eST_EYE_L,
		eST_EYE_R,
		eST_MAX
	}

	/// <summary>
	/// Blink weight the current expression wants, used as the target when opening.
	/// </summary>
	private float m_fNormalMorphWeight;

	private int m_iEyeSkinType;

	private stTransitionInfo m_BlinkTransInfo = default(stTransitionInfo);

	private bool m_bOpen = true;

	private bool m_IsDeformEye;

	private string m_sBlinkBlendShapeName = "blend_04_EYE.E_mepati";

	/// <summary>
	/// The deformed shape is also in this list, so turning it on suppresses blinking.
	/// </summary>
	private string[] m_sExceptionBlendShapeName = new string[8]
	{
		"blend_04_EYE.E_nikori", "blend_04_EYE.E_wink", "blend_04_EYE.E_jitome", "blend_04_EYE.E_hosomeru", "blend_04_EYE.E_smile", "blend_04_EYE.E_okori", "blend_04_EYE.E_odoroki", "blend_04_EYE.E_deformed"
	};

	private string m_sDeformEyeShapeName = "blend_04_EYE.E_deformed";

	public override void Setup()
	{
		m_skinNode = new string[4] { "FACE", "MAYU", "l_eye", "r_eye" };
	}

	public void OpenEye(float a_fTime)
	{
		SetBlinkTransitionInfo(true, a_fTime);
	}

	public void CloseEye(float a_fTime)
	{
		SetBlinkTransitionInfo(false, a_fTime);
	}

	protected override bool CalcMorph(float a_fDeltaTime)
	{
		bool flag = false;
		flag = base.CalcMorph(a_fDeltaTime);
		int blinkBlendShapeIndex = GetBlinkBlendShapeIndex();
		if (blinkBlendShapeIndex != -1 && !IsException())
		{
			// When the base step wrote weights, the blink shape now holds the expression's value.
			// It is recorded here before the blink overrides it.
			if (flag)
			{
				m_fNormalMorphWeight = GetWeight(blinkBlendShapeIndex);
			}
			if (m_BlinkTransInfo.m_isTrans || m_BlinkTransInfo.m_bForced)
			{
				float num = 0f;
				if (m_BlinkTransInfo.m_totalTime == 0f || m_BlinkTransInfo.m_time >= m_BlinkTransInfo.m_totalTime)
				{
					num = 1f;
					m_BlinkTransInfo.m_isTrans = false;
				}
				else
				{
					num = m_BlinkTransInfo.m_time / m_BlinkTransInfo.m_totalTime;
					m_BlinkTransInfo.m_time += a_fDeltaTime;
				}
				// Opening follows the recorded expression weight every frame, so a change of
				// expression during the blink still ends at the new value.
				if (m_bOpen)
				{
					m_BlinkTransInfo.m_endWeight[0] = m_fNormalMorphWeight;
				}
				float a_weight = (1f - num) * m_BlinkTransInfo.m_startWeight[0] + m_BlinkTransInfo.m_endWeight[0] * num;
				SetWeight(blinkBlendShapeIndex, a_weight);
				flag = true;
			}
		}
		if (m_IsDeformEye)
		{
			DeformEye(true);
		}
		return flag;
	}

	public bool IsEndBlink()
	{
		return !m_BlinkTransInfo.m_isTrans;
	}

	public bool IsOpenEye()
	{
		return m_bOpen;
	}

	private void SetBlinkTransitionInfo(bool a_bOpen, float a_fTime)
	{
		m_bOpen = a_bOpen;
		// Closing is forced, so the closed weight is rewritten after every base step. Opening is
		// not forced, so the blink stops overriding once it finishes.
		m_BlinkTransInfo.m_bForced = !a_bOpen;
		m_BlinkTransInfo.m_isTrans = true;
		m_BlinkTransInfo.m_time = 0f;
		m_BlinkTransInfo.m_totalTime = a_fTime;
		m_BlinkTransInfo.m_startWeight = new float[1];
		m_BlinkTransInfo.m_endWeight = new float[1];
		float a = 0f;
		float num = 0f;
		int blinkBlendShapeIndex = GetBlinkBlendShapeIndex();
		if (a_bOpen)
		{
			a = GetWeight(blinkBlendShapeIndex);
		}
		else
		{
			a = GetWeight(blinkBlendShapeIndex);
			num = 1f;
			m_fNormalMorphWeight = a;
		}
		m_BlinkTransInfo.m_startWeight[0] = a;
		m_BlinkTransInfo.m_endWeight[0] = num;
		if (a_fTime == 0f)
		{
			CalcMorph(0f);
		}
	}

	private int GetBlinkBlendShapeIndex()
	{
		return GetBlendShapeIndexFromName(0, m_sBlinkBlendShapeName);
	}

	/// <summary>
	/// Returns the renderer at node m_iEyeSkinType, or null when that node is out of range.
	/// </summary>
	public SkinnedMeshRenderer GetBlendShapeRenderer()
	{
		SkinnedMeshRenderer result = null;
		if (m_skinNode != null)
		{
			int num = 0;
			for (int i = 0; i < m_iEyeSkinType; i++)
			{
				num += GetBlendShapeCnt(i);
			}
			result = GetSkinnedMeshRenderer(m_iEyeSkinType);
		}
		return result;
	}

	private bool IsException()
	{
		bool result = false;
		string[] sExceptionBlendShapeName = m_sExceptionBlendShapeName;
		foreach (string name in sExceptionBlendShapeName)
		{
			int blendShapeIndexFromName = GetBlendShapeIndexFromName(0, name);
			if (blendShapeIndexFromName != -1)
			{
				float num = GetWeight(blendShapeIndexFromName);
				if (num > 0f)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Uses one pack ID for all four nodes.
	/// </summary>
	public bool Set(int a_ID, float a_fTime = 0f)
	{
		int[] a_ID2 = new int[4] { a_ID, a_ID, a_ID, a_ID };
		return Set(a_ID2, a_fTime);
	}

	/// <summary>
	/// Clears the shape at once; when enabled, the next CalcMorph sets it to 1.
	/// </summary>
	public void SetDeformEye(bool a_bFlag)
	{
		m_IsDeformEye = a_bFlag;
		DeformEye(false);
	}

	private int GetDeformEyeBlendShapeIndex()
	{
		return GetBlendShapeIndexFromName(0, m_sDeformEyeShapeName);
	}

	private void DeformEye(bool a_bFlag)
	{
		float a_weight = 0f;
		a_weight = ((!a_bFlag) ? 0f : 1f);
		int deformEyeBlendShapeIndex = GetDeformEyeBlendShapeIndex();
		if (deformEyeBlendShapeIndex != -1)
		{
			SetWeight(deformEyeBlendShapeIndex, a_weight);
		}
	}
}
