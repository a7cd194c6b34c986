/*
 * Serializable before-and-after snapshot of a coin box collection. Each side holds a coin count
 * and a last-collection time, given both as a string and as an int Unix time. The coin box details
 * come with them.
 */
using System;

[Serializable]
public class CAsObtainCoinBoxAmount
{
	public int before_coin_num;						// 取得前ｺｲﾝ数
	public string before_last_coinbox_time;			// 取得前取得ﾀｲﾑｽﾀﾝﾌﾟ
	public int before_last_coinbox_unixtime;		// 取得前取得ﾀｲﾑｽﾀﾝﾌﾟUnixTime
	public int after_coin_num;						// 取得後ｺｲﾝ数
	public string after_last_coinbox_time;			// 取得後取得ﾀｲﾑｽﾀﾝﾌﾟ
	public int after_last_coinbox_unixtime;			// 取得後取得ﾀｲﾑｽﾀﾝﾌﾟUnixTime
	public CAsCoinbox coinbox;						// ｺｲﾝ箱情報

	public CAsObtainCoinBoxAmount()
	{
		before_coin_num = 0;
		before_last_coinbox_time = string.Empty;
		before_last_coinbox_unixtime = 0;
		after_coin_num = 0;
		after_last_coinbox_time = string.Empty;
		after_last_coinbox_unixtime = 0;
		coinbox = null;
	}
}
