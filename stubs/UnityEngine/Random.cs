// Stand-in for the Unity engine's Random: numbers from System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		/** A float from min to max, both included. */
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

		/** An int from min (included) to max (excluded); min when they are equal. */
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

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
	}
}
