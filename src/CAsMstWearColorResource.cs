/*
 * Serializable pairing of one wear colour pattern ID with its resource ID list.
 */
using System;

[Serializable]
public class CAsMstWearColorResource
{
	public int mst_wear_color_id;	// 服ｶﾗｰﾊﾟﾀｰﾝ
	public int[] resource_id;		// 服ﾘｿｰｽID一覧

	public CAsMstWearColorResource()
	{
		mst_wear_color_id = 0;
		resource_id = null;
	}
}
