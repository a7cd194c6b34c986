/*
 * Serializable stage values for a cheer: a voltage value and a play time.
 */
using System;

[Serializable]
public class CAsStartCheerStageData
{
	public int stage_voltage;	// ｽﾃｰｼﾞボルテージ値
	public int play_msec;		// ﾌﾟﾚｲ時間
}
