// Stand-in for the phone's notification service (local notifications and the remote-push
// registration): keeps what was scheduled and whether the app is registered; shows nothing.
using System;
using System.Collections.Generic;

public static class LocalNotification
{
	public class Entry
	{
		public string Title;
		public string Message;
		public long DelaySeconds;
		public int Badge;
		public DateTime FireTime;
	}

	public static List<Entry> Scheduled = new List<Entry>();
	public static bool IsOpen;
	public static bool IsRemoteRegistered;

	public static void Open()
	{
		IsOpen = true;
	}

	public static void Close()
	{
		IsOpen = false;
	}

	public static void Schedule( string a_Title, string a_Message, long a_DelaySeconds, int a_Badge )
	{
		Entry entry = new Entry();
		entry.Title = a_Title;
		entry.Message = a_Message;
		entry.DelaySeconds = a_DelaySeconds;
		entry.Badge = a_Badge;
		entry.FireTime = DateTime.Now.AddSeconds( a_DelaySeconds );
		Scheduled.Add( entry );
	}

	public static void CancelAll()
	{
		Scheduled.Clear();
	}

	/// <summary>Registers for remote notifications; true once the device has answered.</summary>
	public static bool RegisterRemote()
	{
		IsRemoteRegistered = true;
		return true;
	}

	/// <summary>Unregisters from remote notifications; true once the device has answered.</summary>
	public static bool UnregisterRemote()
	{
		IsRemoteRegistered = false;
		return true;
	}
}
