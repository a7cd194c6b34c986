/*
 * Serializable story list entry: story, category, character and class IDs, a title, an episode
 * title, a sub number, a subtitle, a total character count and an unlock state. Compared with
 * CAsPrologue it has no script resource IDs.
 */
using System;

[Serializable]
public class CAsStory
{
	public int mst_story_id;				// ｽﾄｰﾘｰID
	public int mst_story_category_id;		// ｽﾄｰﾘｰｶﾃｺﾞﾘｰID
	public int mst_character_id;			// ｷｬﾗｸﾀID
	public int mst_class_id;				// ｱｲﾄﾞﾙｸﾗｽID
	public string title;					// ﾀｲﾄﾙ
	public string category_title;			// 話数ﾀｲﾄﾙ
	public string sub_no;					// サブ番号
	public string subtitle;					// サブタイトル
	public int total_word_num;				// 総文字数
	public int status;						// 開放状態

	public CAsStory()
	{
		mst_story_id = 0;
		mst_story_category_id = 0;
		mst_character_id = 0;
		mst_class_id = 0;
		title = string.Empty;
		category_title = string.Empty;
		sub_no = string.Empty;
		subtitle = string.Empty;
		total_word_num = 0;
		status = 0;
	}
}
