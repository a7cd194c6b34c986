// Stand-in for the Adjust SDK's Adjust component: keeps its environment and the events tracked;
// sends nothing.
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
	public class Adjust : MonoBehaviour
	{
		public AdjustEnvironment environment = AdjustEnvironment.Sandbox;

		static readonly List<AdjustEvent> s_TrackedEvents = new List<AdjustEvent>();

		/// <summary>Every event tracked so far, oldest first.</summary>
		public static List<AdjustEvent> trackedEvents { get { return s_TrackedEvents; } }

		public static void trackEvent( AdjustEvent a_event )
		{
			if( a_event == null ) return;
			lock( s_TrackedEvents ) s_TrackedEvents.Add( a_event );
		}
	}
}
