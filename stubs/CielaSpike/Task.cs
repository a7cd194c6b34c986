// Stand-in for Thread Ninja's Task: runs a coroutine partly on a real background thread and partly
// in the frame loop. The engine runs the Task itself as a coroutine; while the routine is on a
// background thread each frame just waits for it, and on the main thread its yields (other than
// the two Ninja values) go to the engine as usual. On the background thread any other yield just
// sleeps a millisecond.
using System;
using System.Collections;
using System.Threading;
using UnityEngine;

namespace CielaSpike
{
	public class Task : IEnumerator
	{
		readonly IEnumerator mRoutine;
		readonly object mLock = new object();
		volatile TaskState mState = TaskState.Init;
		bool mBackgroundRunning;
		object mCurrent;

		public Task( IEnumerator a_routine )
		{
			mRoutine = a_routine;
		}

		public TaskState State { get { return mState; } }

		public object Current { get { return mCurrent; } }

		public void Reset() { throw new NotSupportedException(); }

		/// <summary>One frame of the task (called by the engine's coroutine runner).</summary>
		public bool MoveNext()
		{
			if( mState == TaskState.Init ) { mState = TaskState.Running; StartBackground(); }
			mCurrent = null;
			lock( mLock )
			{
				if( mBackgroundRunning ) return true;
			}
			if( mState != TaskState.Running ) return false;

			// On the main thread: run up to the next yield.
			bool more;
			try
			{
				more = mRoutine.MoveNext();
			}
			catch( Exception e )
			{
				Fail( e );
				return false;
			}
			if( !more ) { mState = TaskState.Done; return false; }
			object yielded = mRoutine.Current;
			if( yielded == Ninja.JumpBack ) StartBackground();
			else if( yielded != Ninja.JumpToUnity ) mCurrent = yielded;
			return true;
		}

		void StartBackground()
		{
			lock( mLock ) mBackgroundRunning = true;
			Thread thread = new Thread( RunBackground );
			thread.IsBackground = true;
			thread.Name = "Ninja task";
			thread.Start();
		}

		void RunBackground()
		{
			try
			{
				while( mState == TaskState.Running )
				{
					if( !mRoutine.MoveNext() ) { mState = TaskState.Done; break; }
					object yielded = mRoutine.Current;
					if( yielded == Ninja.JumpToUnity ) break;
					// Any other yield is a wait: a short sleep keeps polling loops from spinning hot.
					if( yielded != Ninja.JumpBack ) Thread.Sleep( 1 );
				}
			}
			catch( Exception e )
			{
				Fail( e );
			}
			lock( mLock ) mBackgroundRunning = false;
		}

		void Fail( Exception a_e )
		{
			mState = TaskState.Error;
			Debug.LogException( a_e );
		}
	}
}
