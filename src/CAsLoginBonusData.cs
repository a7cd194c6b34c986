/*
 * Serializable record of one login bonus: its type, special flag, display order, a background
 * colour split into red, green and blue ints, a sprite, a day count, per-day items and a
 * completion item, and its active period.
 */
using System;

[Serializable]
public class CAsLoginBonusData
{
	public int mst_login_bonus_id;			// ﾛｸﾞｲﾝﾎﾞｰﾅｽID

	public int login_bonus_type;			// ログインボーナスタイプ
	public int special_flag;				// 特別フラグ
	public string description;				// 説明テキスト
	public int sort_no;						// 表示順
	public int color_red;					// 背景色R
	public int color_green;					// 背景色G
	public int color_blue;					// 背景色B
	public int resource_id;					// リソースID
	public string sprite_name;				// スプライト名
	public int login_day;					// ログイン日数
	public CAsGetBonusItem[] login_bonus_item;	// ログインボーナス情報
	public CAsGetBonusItem complete_item;		// コンプボーナス情報
	public DateTime start_datetime;			// 開始日時
	public DateTime finish_datetime;			// 終了日時

	/// <summary>
	/// The two DateTime fields keep their default value, and both item fields start null.
	/// </summary>
	public CAsLoginBonusData()
	{
		mst_login_bonus_id = 0;
		login_bonus_type = 0;
		special_flag = 0;
		description = string.Empty;
		sort_no = 0;
		color_red = 0;
		color_green = 0;
		color_blue = 0;
		resource_id = 0;
		sprite_name = string.Empty;
		login_day = 0;
		login_bonus_item = null;
		complete_item = null;
	}
}
