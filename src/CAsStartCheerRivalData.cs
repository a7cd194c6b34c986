using System;

/// <summary>
/// Rival data for cheer mode. position holds the rank.
/// </summary>
[Serializable]
public class CAsStartCheerRivalData
{
	public int position;		// 順位
	public string name;			// 名前
	public int charisma;		// ｶﾘｽﾏ値
	public int score;			// ｽｺｱ
	public int passion;			// 情熱
}
