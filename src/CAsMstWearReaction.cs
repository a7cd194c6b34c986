/*
 * Serializable reaction values for one character ID; the values start null.
 */
using System;

[Serializable]
public class CAsMstWearReaction
{
	public int mst_character_id;	// ｷｬﾗｸﾀID
	public int[] value;				// ﾘｱｸｼｮﾝ値

	public CAsMstWearReaction()
	{
		mst_character_id = 0;
		value = null;
	}
}
