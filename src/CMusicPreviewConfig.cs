/// <summary>
/// 楽曲選択時の音楽プレビュー再生設定を行う。
/// </summary>
public class CMusicPreviewConfig
{
	/// <summary>音楽プレビュー再生パラメータ。</summary>
	public class CPreviewConfigData
	{
		public int MusicID;		//!< 楽曲ID
		/// <summary>
		/// Times are in milliseconds: StartTime 15000 with EndTime 45000 marks a 30-second span.
		/// </summary>
		public int StartTime;	//!< 開始時間（ms)
		public int EndTime;		//!< 終了時間（ms)
	}
	public CPreviewConfigData[] music_preview_config_data;

	/// <summary>再生パラメータ取得</summary>
	/// <param name="a_MusicID">再生する楽曲のMusicID</param>
	/// <returns>合致する再生パラメータ</returns>
	/// <remarks>再生パラメータが見つからない時はNull</remarks>
	public CPreviewConfigData GetPreviewConfigData( int a_MusicID )
	{
		CPreviewConfigData ReturnValue = null;

		// Stops at the first entry with the requested MusicID; an unlisted id leaves ReturnValue
		// null, so callers must check before reading the times.
		for( int i=0; i<music_preview_config_data.Length; i++ )
		{
			if( music_preview_config_data[i].MusicID == a_MusicID )
			{
				ReturnValue = music_preview_config_data[i];
				break;
			}
		}

		return ReturnValue;
	}
}
