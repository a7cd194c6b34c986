// Stand-in for the Unity engine's MonoBehaviour: the game's scripts. The frame loop of StandInHost calls
// their messages by name; their coroutines run on its clock.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return StandInWorld.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = StandInWorld.Call(this, methodName, value);
			IEnumerator routine = result as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StandInWorld.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { StandInWorld.StopCoroutines(this, c => c.m_Root == routine); }
		public void StopCoroutine(Coroutine routine) { StandInWorld.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(string methodName) { StandInWorld.StopCoroutines(this, c => c.m_MethodName == methodName); }
		public void StopAllCoroutines() { StandInWorld.StopCoroutines(this, c => true); }
	}
}
