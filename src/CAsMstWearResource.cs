/*
 * Serializable wear resources for one character ID, listed as colour resource entries.
 */
using System;

[Serializable]
public class CAsMstWearResource
{
	public int mst_character_id;			// ｷｬﾗｸﾀID
	public CAsMstWearColorResource[] wear_color_resource;	// 服ｶﾗｰﾘｿｰｽ

	public CAsMstWearResource()
	{
		mst_character_id = 0;
		wear_color_resource = null;
	}
}
