/// <summary>
/// エフェクト設置量設定テーブル (setting_effect_amount): one row per effect amount, chosen in the live settings.
/// The field names match the JSON keys.
/// </summary>
public class CSettingEffectAmount
{
	public CSettingEffectAmountData[] setting_effect_amount;

	/// <summary>
	/// Row at the type's index (the type is the index into setting_effect_amount).
	/// </summary>
	public CSettingEffectAmountData GetSettingEffectAmount( int a_iType )
	{
		return setting_effect_amount[a_iType];
	}

	/// <summary>
	/// エフェクト設置量の種類数
	/// </summary>
	public int GetSettingEffectAmountMax()
	{
		if( setting_effect_amount == null ){ return 0; }
		return setting_effect_amount.Length;
	}

	public class CSettingEffectAmountData
	{
		public int		id;
		public string	Name;	//表示名
	}
}
