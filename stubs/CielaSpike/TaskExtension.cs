// Stand-in for Thread Ninja's MonoBehaviour extensions: StartCoroutineAsync starts a Task that
// begins on a background thread.
using System.Collections;
using UnityEngine;

namespace CielaSpike
{
	public static class TaskExtension
	{
		public static Coroutine StartCoroutineAsync( this MonoBehaviour a_behaviour, IEnumerator a_routine )
		{
			return a_behaviour.StartCoroutine( new Task( a_routine ) );
		}
	}
}
