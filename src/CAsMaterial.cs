/*
 * Serializable record of an owned wear material: a wear ID, a count and user wear IDs.
 */
using System;

[Serializable]
public class CAsMaterial
{
	public int mst_wear_id;			// 服ID
	public int num;					// 所持数
	public string[] usr_wear_id;	// ﾕｰｻﾞ服ID一覧

	public CAsMaterial()
	{
		mst_wear_id = 0;
		num = 0;
		usr_wear_id = null;
	}
}
