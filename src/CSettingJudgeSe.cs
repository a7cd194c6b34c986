/// <summary>
/// 判定SE設定テーブル (setting_judge_se): one row per judge sound type, chosen in the live settings.
/// The field names match the JSON keys.
/// </summary>
public class CSettingJudgeSe
{
	public CSettingJudgeSeData[] setting_judge_se;

	/// <summary>
	/// Row at the type's index (the type is the index into setting_judge_se).
	/// </summary>
	public CSettingJudgeSeData GetSettingJudgeSe( int a_iType )
	{
		return setting_judge_se[a_iType];
	}

	/// <summary>
	/// 判定SEの種類数
	/// </summary>
	public int GetSettingJudgeSeMax()
	{
		if( setting_judge_se == null ){ return 0; }
		return setting_judge_se.Length;
	}

	public class CSettingJudgeSeData
	{
		public int		id;
		public string	Name;	//表示名
		public int		Pack;	//キューシートID
		public int[]	Se;		//判定ごとのキューID
	}
}
