/*
 * Plays frame-based lip sync on the FACE mesh and blends the mouth shapes in through the base
 * class's transitions. For the current play time it reads a mouth type, and the frames until the
 * next change, from a CLipData entry. Lip tracks come from this object's own pack, parsed lazily
 * from a loaded text resource, or from another object's pack passed to CopyLip. Setup must run
 * before LoadMorph or CopyLip. Once the state reaches 2, the base Update calls CalcMorph every
 * frame.
 */
using UnityEngine;

public class CLip : CMorphBase
{
	public enum eSkinType
	{
		eST_FACE,
		eST_MAX
	}

	public enum eTYPE
	{
		eSLT,
		eA,
		eI,
		eU,
		eE,
		eO,
		eMAX
	}

	private class LipBlendData
	{
		public string m_sLipBlendShapeName;

		public float m_fBlendWeight;

		public LipBlendData(string a_blendName, float a_fWeight)
		{
			m_sLipBlendShapeName = a_blendName;
			m_fBlendWeight = a_fWeight;
		}
	}

	private int[] m_LipIndexList;

	private int[] m_MouthIndexList;

	private CLipPackData m_CopyPackData;

	private int m_iCopyLipID;

	private bool m_bUseCopyLipData;

	private float m_Time;

	private bool m_bPlay;

	private bool m_bPause;

	private int m_LipType;

	private float m_LipTime;

	private bool m_LipTimeSet;

	/// <summary>
	/// Indexed by mouth type in eTYPE order, with six entries to match eMAX. Each entry names the
	/// shape to raise and the weight to raise it to, so types 1 and 4 share one shape at weights 1
	/// and 0.5.
	/// </summary>
	private LipBlendData[] m_LipBlendData = new LipBlendData[6]
	{
		new LipBlendData(string.Empty, 1f),
		new LipBlendData("blend_03_FACE.F_a", 1f),
		new LipBlendData("blend_03_FACE.F_i", 1f),
		new LipBlendData("blend_03_FACE.F_o", 0.5f),
		new LipBlendData("blend_03_FACE.F_a", 0.5f),
		new LipBlendData("blend_03_FACE.F_o", 1f)
	};

	private CLipPackData m_PackData = new CLipPackData();

	private int m_LipID = 1;

	private float m_fLipTransitionPercentage = 0.3f;

	private float m_fLipTransitionTimeMin = 0.01f;

	private float m_fLipTransitionTimeMax = 0.08f;

	private string[] m_sMouthBlendShapeName = new string[11]
	{
		"blend_03_FACE.F_nikkori", "blend_03_FACE.F_henoji", "blend_03_FACE.F_nanii", "blend_03_FACE.F_kiss", "blend_03_FACE.F_wahaha", "blend_03_FACE.F_otyobo", "blend_03_FACE.F_01", "blend_03_FACE.F_02", "blend_03_FACE.F_03", "blend_03_FACE.F_04",
		"blend_03_FACE.F_05"
	};

	public override void Setup()
	{
		m_skinNode = new string[1] { "FACE" };
	}

	public override void LoadMorph(GameObject a_Obj, int a_ID)
	{
		m_State = 1;
		m_TargetObj = a_Obj;
		m_MorphID = a_ID;
		SetupSkinnedMeshRenderer();
		SetupIndex();
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		m_MorphLoadIndex = instance.Load(13, a_ID);
		SaveDefault();
	}

	/// <summary>
	/// Resolves both name tables to flat blend shape indices only once; later calls reuse the
	/// cached arrays. A name not found on node 0 stays -1, which never equals a real loop index.
	/// </summary>
	private void SetupIndex()
	{
		if (m_LipIndexList == null)
		{
			m_LipIndexList = new int[6];
			for (int i = 0; i < m_LipIndexList.Length; i++)
			{
				m_LipIndexList[i] = GetBlendShapeIndexFromName(0, m_LipBlendData[i].m_sLipBlendShapeName);
			}
		}
		if (m_MouthIndexList != null)
		{
			return;
		}
		m_MouthIndexList = new int[m_sMouthBlendShapeName.Length];
		for (int j = 0; j < m_MouthIndexList.Length; j++)
		{
			m_MouthIndexList[j] = GetBlendShapeIndexFromName(0, m_sMouthBlendShapeName[j]);
		}
	}

	public override bool Release()
	{
		base.Release();
		m_PackData.Release();
		ResetCopyLip();
		return true;
	}

	public void PlayLip(float a_fStartTime = 0f)
	{
		m_bUseCopyLipData = false;
		m_Time = a_fStartTime;
		m_bPlay = true;
		m_bPause = false;
	}

	public void PlayCopyLip(float a_fStartTime = 0f)
	{
		PlayLip(a_fStartTime);
		m_bUseCopyLipData = true;
	}

	public void StopLip()
	{
		m_bPlay = false;
		// SetLipParam with time 0 calls the virtual CalcMorph, which returns at once here because
		// m_bPlay is already false, so the base interpolation is run directly to apply the pose
		// now.
		SetLipParam(0, 0f);
		base.CalcMorph(0f);
	}

	public void PauseLip(bool a_bPause)
	{
		m_bPause = a_bPause;
	}

	public void ChangeLip(int a_id)
	{
		m_LipID = a_id;
	}

	protected override bool CalcMorph(float a_fDeltaTime)
	{
		if (!m_bPlay)
		{
			return false;
		}
		if (!m_bPause)
		{
			m_Time += a_fDeltaTime;
		}
		// A time from SetLipTime replaces the advanced clock for this one frame and is then
		// cleared.
		if (m_LipTimeSet)
		{
			m_Time = m_LipTime;
		}
		int frame = (int)(m_Time * 60f);
		m_LipTimeSet = false;
		int lipDelta = GetLipDelta(frame);
		int lipData = GetLipData(frame);
		if (lipData == -1)
		{
			StopLip();
			return false;
		}
		// Data is sampled at 60 frames per second. The transition lasts 30% of the gap to the next
		// change, clamped to 0.01–0.08 s: a 10 frame gap gives 10*0.3/60 = 0.05 s, while a 20
		// frame gap gives 0.1 s and is cut to 0.08 s.
		float a_fTime = (float)lipDelta * m_fLipTransitionPercentage / 60f;
		if (a_fTime > m_fLipTransitionTimeMax)
		{
			a_fTime = m_fLipTransitionTimeMax;
		}
		else if (a_fTime < m_fLipTransitionTimeMin)
		{
			a_fTime = m_fLipTransitionTimeMin;
		}
		// Changes between type 0 and type 2 or 4, in either direction, use the shortest time.
		if ((m_LipType == 2 && lipData == 0) || (m_LipType == 0 && lipData == 2))
		{
			a_fTime = m_fLipTransitionTimeMin;
		}
		else if ((m_LipType == 4 && lipData == 0) || (m_LipType == 0 && lipData == 4))
		{
			a_fTime = m_fLipTransitionTimeMin;
		}
		SetLipParam(lipData, a_fTime);
		int blendShapeSum = GetBlendShapeSum();
		for (int i = 0; i < blendShapeSum; i++)
		{
			for (int j = 0; j < m_MouthIndexList.Length; j++)
			{
				if (i == m_MouthIndexList[j])
				{
					SetWeight(i, 0f);
					break;
				}
			}
		}
		return base.CalcMorph(a_fDeltaTime);
	}

	/// <summary>
	/// Does nothing unless the type changes, so a call every frame with the same type keeps the
	/// running transition. The target is the chosen type's weight on its shape, 0 on the other lip
	/// shapes, and -1 (left alone) on everything else.
	/// </summary>
	private void SetLipParam(int a_lipType, float a_fTime)
	{
		if (m_LipIndexList != null && m_LipType != a_lipType)
		{
			m_LipType = a_lipType;
			int blendShapeSum = GetBlendShapeSum();
			float[] array = new float[blendShapeSum];
			for (int i = 0; i < blendShapeSum; i++)
			{
				bool flag = false;
				array[i] = -1f;
				for (int j = 0; j < m_LipIndexList.Length; j++)
				{
					if (i == m_LipIndexList[j])
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					continue;
				}
				if (i == m_LipIndexList[m_LipType])
				{
					array[i] = m_LipBlendData[m_LipType].m_fBlendWeight;
				}
				else
				{
					array[i] = 0f;
				}
			}
			SetTransitionInfo(array, a_fTime, true);
		}
	}

	private int GetLipData(int a_frame)
	{
		int result = -1;
		if ((IsLoadEnd() && m_MorphLoadIndex != -1) || m_bUseCopyLipData)
		{
			CLipData lipData = GetLipData();
			if (lipData != null)
			{
				result = lipData.GetData(a_frame);
			}
		}
		return result;
	}

	private int GetLipDelta(int a_frame)
	{
		int result = -1;
		if ((IsLoadEnd() && m_MorphLoadIndex != -1) || m_bUseCopyLipData)
		{
			CLipData lipData = GetLipData();
			if (lipData != null)
			{
				result = lipData.GetDeltaFrameNextLip(a_frame);
			}
		}
		return result;
	}

	/// <summary>
	/// Lip IDs are 1-based, so ID 1 reads entry 0. In copy mode with no copied pack, null comes
	/// back and CalcMorph stops playback.
	/// </summary>
	private CLipData GetLipData()
	{
		CLipData result = null;
		int num = 0;
		if (m_bUseCopyLipData)
		{
			if (m_CopyPackData != null)
			{
				num = m_iCopyLipID - 1;
				result = m_CopyPackData.GetData(num);
			}
		}
		else
		{
			num = m_LipID - 1;
			SetupPackData();
			result = m_PackData.GetData(num);
		}
		return result;
	}

	/// <summary>
	/// Fills the pack from the loaded bytes only the first time data is asked for after loading
	/// ends.
	/// </summary>
	private void SetupPackData()
	{
		if (IsLoadEnd() && m_MorphLoadIndex != -1 && !m_PackData.IsData())
		{
			TextAsset textAsset = CMonoSingleton<CResourceManager>.Instance.GetData(m_MorphLoadIndex) as TextAsset;
			if (textAsset != null)
			{
				m_PackData.Set(textAsset.bytes);
			}
		}
	}

	public CLipPackData GetData()
	{
		SetupPackData();
		return m_PackData;
	}

	public int GetLipID()
	{
		return m_LipID;
	}

	/// <summary>
	/// Sets state 2 directly, so the base Update skips loading and starts calling CalcMorph. No
	/// resource is loaded; PlayCopyLip reads lip data from a_target.
	/// </summary>
	public void CopyLip(GameObject a_Obj, CLipPackData a_target, int a_lipid)
	{
		m_State = 2;
		m_TargetObj = a_Obj;
		SetupIndex();
		m_CopyPackData = a_target;
		m_iCopyLipID = a_lipid;
		SaveDefault();
	}

	public void ResetCopyLip()
	{
		m_bUseCopyLipData = false;
		m_CopyPackData = null;
		m_iCopyLipID = 0;
	}

	public void SetLipTime(float a_time)
	{
		m_LipTimeSet = true;
		m_LipTime = a_time;
	}
}
