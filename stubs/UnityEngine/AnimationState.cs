// Stand-in for the Unity engine's AnimationState: one clip of an Animation with its time, speed and weight.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }

		public string name { get; set; }
		public AnimationClip clip { get; private set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}
}
