/*
 * Serializable checkpoint entry: a position, star and drop colour IDs, and a skill ID kept as a
 * string.
 */
using System;

[Serializable]
public class CAsStartCheerCheckpointData
{
	public int position;		// ﾁｪｯｸﾎﾟｲﾝﾄ位置
	public int star_color_id;	// ｽﾀｰｶﾗｰID
	public int drop_color_id;	// ﾄﾞﾛｯﾌﾟｶﾗｰID
	public string skill_id;		// 再生ｽｷﾙID
}
