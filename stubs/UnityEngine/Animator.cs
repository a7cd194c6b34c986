// Stand-in for the Unity engine's Animator: keeps its parameters and the state each layer plays (by name
// hash); the state's time runs on the frame clock (a state lasts its clip's length, the default state its
// controller's first clip's, 1 second when no clip of that name is known), so waits on normalizedTime end. Moves no bones.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour, StandInWorld.ITick
	{
		class Layer { public int m_Hash; public int m_FullHash; public float m_Time; public float m_Length = 1f; }

		readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
		readonly List<Layer> m_Layers = new List<Layer>();
		readonly Dictionary<int, string> m_Names = new Dictionary<int, string>();
		readonly List<string> m_LayerNames = new List<string> { "Base Layer" };

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public AnimatorCullingMode cullingMode { get; set; }
		public int layerCount { get { return System.Math.Max(1, m_Layers.Count); } }

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name ?? "") h = (h ^ c) * 16777619;
				return h;
			}
		}

		Layer GetLayer(int index)
		{
			if (index < 0) index = 0;
			while (m_Layers.Count <= index) m_Layers.Add(new Layer());
			return m_Layers[index];
		}

		float ClipLength(string stateName)
		{
			if (runtimeAnimatorController != null && stateName != null)
				foreach (AnimationClip c in runtimeAnimatorController.animationClips)
					if (c != null && c.name == stateName && c.length > 0f) return c.length;
			// The state it starts in (entered by no name: the controller's default state) plays the controller's first clip.
			if (stateName == null && runtimeAnimatorController != null && runtimeAnimatorController.animationClips.Length > 0 && runtimeAnimatorController.animationClips[0].length > 0f)
				return runtimeAnimatorController.animationClips[0].length;
			return 1f;
		}

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			int hash = StringToHash(stateName);
			m_Names[hash] = stateName;
			Play(hash, layer, normalizedTime);
		}

		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			Layer l = GetLayer(layer);
			string name;
			m_Names.TryGetValue(stateNameHash, out name);
			l.m_Hash = stateNameHash;
			l.m_FullHash = StringToHash((layer <= 0 ? "Base Layer" : "Layer" + layer) + "." + name);
			l.m_Length = ClipLength(name);
			l.m_Time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * l.m_Length;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Layer l = GetLayer(layerIndex);
			if (l.m_Hash == 0) l.m_Length = ClipLength(null);
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_Hash = l.m_Hash;
			info.m_FullHash = l.m_FullHash;
			info.m_Length = l.m_Length;
			info.m_NormalizedTime = l.m_Length > 0f ? l.m_Time / l.m_Length : 1f;
			info.m_Speed = speed;
			return info;
		}

		/** The parameters of its controller, then those set on it that the controller does not declare. */
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
				HashSet<int> known = new HashSet<int>();
				if (runtimeAnimatorController != null)
					foreach (AnimatorControllerParameter p in runtimeAnimatorController.parameters) { list.Add(p); known.Add(p.nameHash); }
				foreach (KeyValuePair<int, object> kv in m_Params)
				{
					string name;
					if (known.Contains(kv.Key) || !m_Names.TryGetValue(kv.Key, out name)) continue;
					AnimatorControllerParameterType type = kv.Value is bool ? AnimatorControllerParameterType.Bool : kv.Value is int ? AnimatorControllerParameterType.Int : AnimatorControllerParameterType.Float;
					list.Add(new AnimatorControllerParameter { name = name, type = type });
				}
				return list.ToArray();
			}
		}

		/** The layer of that name: "Base Layer" is 0; another name gets the next layer on first ask, as its controller would hold it. */
		public int GetLayerIndex(string layerName)
		{
			int i = m_LayerNames.IndexOf(layerName);
			if (i < 0) { m_LayerNames.Add(layerName); i = m_LayerNames.Count - 1; }
			GetLayer(i);
			return i;
		}

		/** No transition is ever under way: the next state is none. */
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }

		public bool IsInTransition(int layerIndex) { return false; }

		int Id(string name)
		{
			int h = StringToHash(name);
			m_Names[h] = name;
			return h;
		}

		T Get<T>(int id) { object v; return m_Params.TryGetValue(id, out v) && v is T ? (T)v : default(T); }

		public void SetBool(string name, bool value) { m_Params[Id(name)] = value; }
		public void SetBool(int id, bool value) { m_Params[id] = value; }
		public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
		public bool GetBool(int id) { return Get<bool>(id); }
		public void SetFloat(string name, float value) { m_Params[Id(name)] = value; }
		public void SetFloat(int id, float value) { m_Params[id] = value; }
		public void SetTrigger(string name) { m_Params[Id(name)] = true; }
		public void SetTrigger(int id) { m_Params[id] = true; }
		public void ResetTrigger(string name) { m_Params.Remove(StringToHash(name)); }

		/** Moves the states on by deltaTime (times speed). */
		public void Update(float deltaTime)
		{
			GetLayer(0);	// the default state plays from the first frame, as the engine starts it
			foreach (Layer l in m_Layers) l.m_Time += deltaTime * speed;
		}

		public void Rebind()
		{
			m_Layers.Clear();
			m_Params.Clear();
		}

		void StandInWorld.ITick.Tick(float deltaTime) { Update(deltaTime); }
	}
}
