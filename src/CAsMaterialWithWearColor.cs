/*
 * A material record plus a colour pattern ID, which defaults to 1 rather than 0.
 */
using System;

[Serializable]
public class CAsMaterialWithWearColor : CAsMaterial
{
	public int mst_wear_color_id;	// 服ｶﾗｰﾊﾟﾀｰﾝ

	public CAsMaterialWithWearColor()
	{
		mst_wear_color_id = 1;
		mst_wear_id = 0;
		num = 0;
		usr_wear_id = null;
	}
}
