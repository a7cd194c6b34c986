/*
 * Serializable record of one wear's change through enhancement: user and master IDs, a name, and
 * status snapshots from before and after, both of which start null.
 */
using System;

[Serializable]
public class CAsSynthState
{
	public string usr_wear_id;									// ﾕｰｻﾞ服ID
	public int mst_wear_id;										// 服ID
	public string name;											// 服名称
	public CAsWearStatus before_wear_status;						// 強化前服ｽﾃｰﾀｽ
	public CAsWearStatus after_wear_status;						// 強化後服ｽﾃｰﾀｽ

	public CAsSynthState()
	{
		usr_wear_id = string.Empty;
		mst_wear_id = 0;
		name = string.Empty;
		before_wear_status = null;
		after_wear_status = null;
	}
}
