using System;

/// <summary>
/// Player data for cheer mode. name starts null.
/// </summary>
[Serializable]
public class CAsStartCheerPlayerData
{
	public string name;			// 名前
	public int energy;			// ｽﾀﾐﾅ
	public int passion;			// 情熱
	public int charisma;		// ｶﾘｽﾏ値
}
