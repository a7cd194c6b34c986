/*
 * Returns the free bytes on the drive whose root holds Application.persistentDataPath, after
 * resolving that path to a full path.
 */
using UnityEngine;

/// <summary>
/// 端末ストレージの情報
/// </summary>
public class CStorage
{
	/// <summary>
	/// 保存先(Application.persistentDataPath)のドライブの空き容量(バイト)
	/// </summary>
	public long GetAvailableSize()
	{
		string path = System.IO.Path.GetFullPath( Application.persistentDataPath );
		return new System.IO.DriveInfo( System.IO.Path.GetPathRoot( path ) ).AvailableFreeSpace;
	}
}
