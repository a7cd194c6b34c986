/*
 * Holds constellation rows, each an id and a name, with no lookup methods.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CMstConstellation
{
	public CMstConstellationData[]		mst_constellation;

	public class CMstConstellationData
	{
		public int		id;				// サーバ上のデータのID
		public string	name;			// 星座名
	}
}
