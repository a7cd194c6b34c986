/// <summary>
/// 試聴用ボイスリスト (setting_voice_sample): per idol, the voice pack and the cue played per class.
/// The field names match the JSON keys.
/// </summary>
public class CSettingVoiceSample
{
	public CSettingVoiceSampleData[] setting_voice_sample;

	/// <summary>
	/// Row of the idol, or null when the idol has none.
	/// </summary>
	public CSettingVoiceSampleData GetSettingVoiceSample( int a_mst_character_id )
	{
		if( setting_voice_sample == null ){ return null; }
		for( int i = 0; i < setting_voice_sample.Length; i++ )
		{
			if( setting_voice_sample[i].IdolID == a_mst_character_id )
			{
				return setting_voice_sample[i];
			}
		}
		return null;
	}

	public class CSettingVoiceSampleData
	{
		public int		IdolID;		//mst_character_id
		public int		Pack;		//ボイスパックID
		public int		ClassS;		//クラス1のキューID
		public int		ClassC;		//クラス2のキューID
		public int		ClassK;		//クラス3のキューID
	}
}
