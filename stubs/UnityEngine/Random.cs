// Stand-in for the Unity engine's Random: numbers from System.Random, seeded by InitState or seed.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();
		static int s_Seed;

		public static int seed { get { return s_Seed; } set { InitState(value); } }

		public static void InitState(int seed)
		{
			s_Seed = seed;
			s_Random = new System.Random(seed);
		}

		/** A float from min to max, both included. */
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

		/** An int from min (included) to max (excluded); min when they are equal. */
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

		public static float value { get { return (float)s_Random.NextDouble(); } }

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector3 onUnitSphere { get { Vector3 v = insideUnitSphere; return v.sqrMagnitude > 0f ? v.normalized : Vector3.up; } }
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
