using System;

/// <summary>
/// Goods item for cheer mode. The meaning of a field depends on its flags.
/// </summary>
[Serializable]
public class CAsStartCheerGoodsData
{
	public string mst_item_id;	// マスタアイテムID
	public int num;				// 残り数
	public int term_limit;		// ターン制限
	public int stage_limit;		// ステージ回数制限
	public int mul_cheerscore;	// 応援ｽｺｱ乗算値
	public int add_cheerscore;	// 応援ｽｺｱｱｯﾌﾟ値
	/// <summary>
	/// 0 means the item is used up; 1 means it is not.
	/// </summary>
	public int no_consume_flg;	// 消費フラグ	0：消費あり 1:消費なし
	public int cost;			// ｽﾀﾐﾅ消費値
	/// <summary>
	/// 1 means cost is a fixed amount; 2 means cost is a percentage.
	/// </summary>
	public int cost_type;		// ｺｽﾄﾀｲﾌﾟ  1:定数 2:％
}
