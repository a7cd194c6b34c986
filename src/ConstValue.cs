/// <summary>
/// 共通定数
/// The gacha shot types: the gacha wait hands the chosen one on as
/// CGachaProduction.eGACHA_SHOT_TYPE, so the values follow that enum.
/// </summary>
public static class ConstValue
{
	public const int GACHA_SHOT_TYPE1	= (int)CGachaProduction.eGACHA_SHOT_TYPE.eGST_ONE;		// 1回
	public const int GACHA_SHOT_TYPE10	= (int)CGachaProduction.eGACHA_SHOT_TYPE.eGST_ELEVEN;	// 10連
}
