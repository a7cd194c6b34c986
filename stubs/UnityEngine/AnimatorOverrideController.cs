// Stand-in for the Unity engine's AnimatorOverrideController: a controller whose clips are swapped by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public AnimationClip this[string name]
		{
			get { AnimationClip c; return m_Overrides.TryGetValue(name, out c) ? c : null; }
			set { m_Overrides[name] = value; }
		}

		public AnimationClip this[AnimationClip clip]
		{
			get { return this[clip.name]; }
			set { this[clip.name] = value; }
		}
	}
}
