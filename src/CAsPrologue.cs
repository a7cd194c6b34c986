/*
 * Serializable prologue story entry: story and category IDs, a title, a string sub number, a
 * subtitle, a total character count, and resource IDs for its script and its script words.
 */
using System;

[Serializable]
public class CAsPrologue
{
	public int mst_story_id;			// ｽﾄｰﾘｰID
	public int mst_story_category_id;	// ｽﾄｰﾘｰｶﾃｺﾞﾘｰID
	public string title;				// ﾀｲﾄﾙ
	public string sub_no;				// サブ番号
	public string subtitle;				// サブタイトル
	public int total_word_num;			// 総文字数
	public int script_resource_id;		// 台本ﾘｿｰｽID
	public int script_word_resource_id;	// 台本ﾜｰﾄﾞﾘｿｰｽID

	public CAsPrologue()
	{
		mst_story_id = 0;
		mst_story_category_id = 0;
		title = string.Empty;
		sub_no = string.Empty;
		subtitle = string.Empty;
		total_word_num = 0;
		script_resource_id = 0;
		script_word_resource_id = 0;
	}
}
