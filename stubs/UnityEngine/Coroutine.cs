// Stand-in for the Unity engine's Coroutine: a running IEnumerator of a MonoBehaviour with its stack of
// nested IEnumerators and what its last yield waits for; StandInHost's frame loop moves it on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal enum eWait { Frame, Seconds, EndOfFrame, Coroutine, Async }

		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal eWait m_Wait;
		internal int m_YieldFrame;
		internal float m_Until;
		internal Coroutine m_Other;
		internal AsyncOperation m_Async;

		internal Coroutine() { }

		internal bool Ready()
		{
			switch (m_Wait)
			{
				case eWait.EndOfFrame: return true;
				case eWait.Coroutine: return m_Other.m_Done;
				case eWait.Async: return m_Async.isDone;
			}
			if (Time.frameCount <= m_YieldFrame) return false;
			if (m_Wait == eWait.Seconds) return Time.time >= m_Until;
			return true;
		}
	}
}
