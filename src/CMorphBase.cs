/*
 * Holds the shared blend-shape morph logic for a set of named child meshes, treating all their
 * blend shapes as one flat index range in m_skinNode order. A subclass's Setup fills m_skinNode,
 * LoadMorph finds the renderers and starts a resource load, and Update moves state 1 to 2 when the
 * data arrives, then calls CalcMorph every frame. Set, Reset and subclasses queue a target weight
 * array through SetTransitionInfo, and CalcMorph blends toward it from the weights captured at
 * that moment. Weights are 0–1 here and are scaled to the renderer's 0–100 range.
 */
using System.Collections.Generic;
using UnityEngine;

public class CMorphBase
{
	/// <summary>
	/// One pending blend, from m_startWeight to m_endWeight over m_totalTime. A negative end weight
	/// leaves that shape untouched, and m_bForced keeps the end weights reapplied after the blend
	/// finishes.
	/// </summary>
	protected struct stTransitionInfo
	{
		public bool m_bForced;

		public bool m_isTrans;

		public float m_time;

		public float m_totalTime;

		public float[] m_startWeight;

		public float[] m_endWeight;
	}

	protected TextAsset m_Data;

	protected float[] m_Default;

	protected GameObject m_TargetObj;

	/// <summary>
	/// 0 = idle, 1 = waiting for the resource load, 2 = loaded and morphing.
	/// </summary>
	protected int m_State;

	protected int m_MorphID;

	protected int[] m_PackID;

	protected string[] m_skinNode;

	protected List<SkinnedMeshRenderer> m_skinnedList = new List<SkinnedMeshRenderer>();

	protected int m_MorphLoadIndex = -1;

	protected stTransitionInfo m_transitionInfo = default(stTransitionInfo);

	public virtual void Setup()
	{
	}

	public virtual bool Release()
	{
		Reset();
		if (m_MorphLoadIndex != -1)
		{
			CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
			instance.Unload(m_MorphLoadIndex);
			m_MorphLoadIndex = -1;
		}
		m_skinnedList.Clear();
		m_PackID = null;
		return true;
	}

	public virtual void LoadMorph(GameObject a_Obj, int a_ID)
	{
		m_State = 1;
		m_TargetObj = a_Obj;
		m_MorphID = a_ID;
		SetupSkinnedMeshRenderer();
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		m_MorphLoadIndex = instance.Load(8, m_MorphID);
		SaveDefault();
	}

	public void Update()
	{
		CResourceManager instance = CMonoSingleton<CResourceManager>.Instance;
		switch (m_State)
		{
		case 1:
			if (instance.IsLoadEnd(m_MorphLoadIndex))
			{
				m_Data = instance.GetData(m_MorphLoadIndex) as TextAsset;
				m_State++;
			}
			break;
		case 2:
			CalcMorph(Time.deltaTime);
			break;
		}
	}

	public bool IsLoadEnd()
	{
		if (m_State == 0 || m_State >= 2)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Progress is read before the clock advances, so the first call applies the start weights.
	/// With a total of 0.1 s and 0.05 s frames, the calls give 0, then 0.5, then 1, which ends the
	/// blend. Returns true when any weight was written.
	/// </summary>
	protected virtual bool CalcMorph(float a_fDeltaTime)
	{
		bool result = false;
		if (m_transitionInfo.m_isTrans || m_transitionInfo.m_bForced)
		{
			float num = 0f;
			if (m_transitionInfo.m_totalTime == 0f || m_transitionInfo.m_time >= m_transitionInfo.m_totalTime)
			{
				num = 1f;
				m_transitionInfo.m_isTrans = false;
			}
			else
			{
				num = m_transitionInfo.m_time / m_transitionInfo.m_totalTime;
				m_transitionInfo.m_time += a_fDeltaTime;
			}
			for (int i = 0; i < m_transitionInfo.m_endWeight.Length; i++)
			{
				if (!(m_transitionInfo.m_endWeight[i] < 0f))
				{
					float a_weight = (1f - num) * m_transitionInfo.m_startWeight[i] + m_transitionInfo.m_endWeight[i] * num;
					SetWeight(i, a_weight);
					result = true;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Setup must have filled m_skinNode first. Nodes not found under the target are left out of
	/// the list.
	/// </summary>
	protected void SetupSkinnedMeshRenderer()
	{
		m_skinnedList.Clear();
		string[] skinNode = m_skinNode;
		foreach (string name in skinNode)
		{
			GameObject gameObject = GameObjectExtensions.FindDeep(m_TargetObj, name, true);
			if (!(gameObject == null))
			{
				SkinnedMeshRenderer component = gameObject.GetComponent<SkinnedMeshRenderer>();
				m_skinnedList.Add(component);
			}
		}
	}

	protected SkinnedMeshRenderer GetSkinnedMeshRenderer(int a_nodeIndex)
	{
		SkinnedMeshRenderer result = null;
		if (m_TargetObj != null && m_skinnedList != null && a_nodeIndex < m_skinnedList.Count)
		{
			result = m_skinnedList[a_nodeIndex];
		}
		return result;
	}

	protected int GetBlendShapeCnt(int a_nodeIndex)
	{
		int result = 0;
		SkinnedMeshRenderer skinnedMeshRenderer = GetSkinnedMeshRenderer(a_nodeIndex);
		if (skinnedMeshRenderer != null && skinnedMeshRenderer.sharedMesh != null)
		{
			result = skinnedMeshRenderer.sharedMesh.blendShapeCount;
		}
		return result;
	}

	/// <summary>
	/// Turns a flat index into a renderer-local one by subtracting each node's shape count in turn:
	/// with 40 FACE shapes and 10 MAYU shapes, index 45 is MAYU shape 5. An index past all nodes
	/// gives 0.
	/// </summary>
	protected float GetWeight(int a_index)
	{
		float result = 0f;
		SkinnedMeshRenderer skinnedMeshRenderer = null;
		int num = 0;
		if (m_skinNode != null)
		{
			for (int i = 0; i < m_skinNode.Length; i++)
			{
				int blendShapeCnt = GetBlendShapeCnt(i);
				if (a_index < num + blendShapeCnt)
				{
					skinnedMeshRenderer = GetSkinnedMeshRenderer(i);
					a_index -= num;
					break;
				}
				num += blendShapeCnt;
			}
		}
		if (skinnedMeshRenderer != null)
		{
			result = skinnedMeshRenderer.GetBlendShapeWeight(a_index);
		}
		return result / 100f;
	}

	/// <summary>
	/// Uses the same flat-to-local mapping as GetWeight; an index past the last node is ignored.
	/// </summary>
	protected void SetWeight(int a_index, float a_weight)
	{
		SkinnedMeshRenderer skinnedMeshRenderer = null;
		int num = 0;
		if (m_skinNode != null)
		{
			for (int i = 0; i < m_skinNode.Length; i++)
			{
				int blendShapeCnt = GetBlendShapeCnt(i);
				if (a_index < num + blendShapeCnt)
				{
					skinnedMeshRenderer = GetSkinnedMeshRenderer(i);
					a_index -= num;
					break;
				}
				num += blendShapeCnt;
			}
		}
		if (skinnedMeshRenderer != null)
		{
			skinnedMeshRenderer.SetBlendShapeWeight(a_index, a_weight * 100f);
		}
	}

	protected void SaveDefault()
	{
		int blendShapeSum = GetBlendShapeSum();
		m_Default = new float[blendShapeSum];
		for (int i = 0; i < blendShapeSum; i++)
		{
			m_Default[i] = GetWeight(i);
		}
	}

	public bool Reset(float a_fTime = 0f)
	{
		if (m_Default == null)
		{
			return false;
		}
		SetTransitionInfo(m_Default, a_fTime, false);
		return true;
	}

	/// <summary>
	/// Needs m_Data, so it returns false until the load finishes. Each entry of a_ID belongs to the
	/// node at the same position. An ID of 0 or less marks that node's shapes -1 so they keep their
	/// weights, and a positive ID reads data entry ID-1 for every shape of that node.
	/// </summary>
	public bool Set(int[] a_ID, float a_fTime = 0f)
	{
		if (m_Data == null || a_ID == null || a_ID.Length <= 0)
		{
			return false;
		}
		m_PackID = a_ID;
		int blendShapeSum = GetBlendShapeSum();
		float[] array = new float[blendShapeSum];
		int num = 0;
		for (int i = 0; i < m_PackID.Length; i++)
		{
			if (m_PackID[i] > CMorphData.GetDataNum(m_Data.bytes))
			{
				continue;
			}
			int blendShapeCnt = GetBlendShapeCnt(i);
			if (m_PackID[i] <= 0)
			{
				for (int j = num; j < num + blendShapeCnt; j++)
				{
					array[j] = -1f;
				}
			}
			else
			{
				int a_dataIndex = m_PackID[i] - 1;
				for (int k = num; k < num + blendShapeCnt; k++)
				{
					array[k] = CMorphData.GetData(m_Data.bytes, a_dataIndex, k);
				}
			}
			num += blendShapeCnt;
		}
		SetTransitionInfo(array, a_fTime, true);
		return true;
	}

	public bool IsEnd()
	{
		return !m_transitionInfo.m_isTrans;
	}

	public int[] GetPackID()
	{
		return m_PackID;
	}

	public void SetTargetObj(GameObject a_Target)
	{
		m_TargetObj = a_Target;
		SetupSkinnedMeshRenderer();
	}

	protected void InitTransitionInfo()
	{
		m_transitionInfo.m_isTrans = false;
		m_transitionInfo.m_bForced = false;
		m_transitionInfo.m_time = 0f;
		m_transitionInfo.m_totalTime = 0f;
		m_transitionInfo.m_startWeight = null;
		m_transitionInfo.m_endWeight = null;
	}

	/// <summary>
	/// Start weights are read from the renderers now, so a new call restarts from the current pose.
	/// A time of 0 applies the target at once through the virtual CalcMorph.
	/// </summary>
	protected void SetTransitionInfo(float[] a_weightArray, float a_fTime, bool a_bForce)
	{
		m_transitionInfo.m_isTrans = true;
		m_transitionInfo.m_bForced = a_bForce;
		m_transitionInfo.m_time = 0f;
		m_transitionInfo.m_totalTime = a_fTime;
		m_transitionInfo.m_startWeight = new float[a_weightArray.Length];
		m_transitionInfo.m_endWeight = new float[a_weightArray.Length];
		for (int i = 0; i < a_weightArray.Length; i++)
		{
			m_transitionInfo.m_startWeight[i] = GetWeight(i);
			m_transitionInfo.m_endWeight[i] = a_weightArray[i];
		}
		if (a_fTime == 0f)
		{
			CalcMorph(0f);
		}
	}

	/// <summary>
	/// Moves the clock to the end, so this CalcMorph call writes the final weights and ends the
	/// blend.
	/// </summary>
	public void SkipTransition()
	{
		if (m_transitionInfo.m_isTrans)
		{
			m_transitionInfo.m_time = m_transitionInfo.m_totalTime;
			CalcMorph(Time.deltaTime);
		}
	}

	protected int GetBlendShapeSum()
	{
		int num = 0;
		if (m_skinNode != null)
		{
			for (int i = 0; i < m_skinNode.Length; i++)
			{
				num += GetBlendShapeCnt(i);
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the flat index: the counts of earlier nodes plus the local index of the exact name
	/// match. Gives -1 when the node or the name is missing.
	/// </summary>
	public int GetBlendShapeIndexFromName(int a_nodeIndex, string a_name)
	{
		int result = -1;
		SkinnedMeshRenderer skinnedMeshRenderer = null;
		if (m_skinNode != null)
		{
			int num = 0;
			for (int i = 0; i < a_nodeIndex; i++)
			{
				num += GetBlendShapeCnt(i);
			}
			skinnedMeshRenderer = GetSkinnedMeshRenderer(a_nodeIndex);
			if (skinnedMeshRenderer != null)
			{
				Mesh sharedMesh = skinnedMeshRenderer.sharedMesh;
				for (int j = 0; j < GetBlendShapeCnt(a_nodeIndex); j++)
				{
					if (sharedMesh.GetBlendShapeName(j).Equals(a_name))
					{
						result = num + j;
						break;
					}
				}
			}
		}
		return result;
	}
}
