// Stand-in for the Unity engine's AsyncOperation: work that finishes later; a coroutine that yields it
// goes on once isDone.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal Func<bool> m_IsDone;
		internal bool m_Done;

		public bool isDone { get { if (!m_Done && m_IsDone != null && m_IsDone()) m_Done = true; return m_Done; } }
	}
}
