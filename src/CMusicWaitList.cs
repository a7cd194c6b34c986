/// <summary>待ち時間リスト情報</summary>
public class CMusicWaitList
{
	/// <summary>待ち時間リストデータ </summary>
	public class CMusicWaitData
	{
		public string Hard;		//難易度名
		public int WaitTime;	//待ち時間(ms)
	}
	public CMusicWaitData[] music_wait_data;

	/// <summary>引数に渡された文字列と一致する内容があるか検索する。</summary>
	/// <param name="a_HardName">難易度名</param>
	public int GetWaitTime( string a_HardName )
	{
		int ReturnValue = 0;		//正しく取得できない場合は0

		if( music_wait_data != null )
		{
			for( int i=0; i<music_wait_data.Length; i++ )
			{
				// An entry matches when its Hard text appears anywhere inside a_HardName, so array
				// order decides overlaps: with entries "HARD" then "EXTRA", the name "EXTRA HARD"
				// gets the HARD wait time. Entries whose Hard is null are skipped.
				if( music_wait_data[i].Hard != null &&
				    a_HardName.IndexOf( music_wait_data[i].Hard ) >= 0 )
				{
					ReturnValue = music_wait_data[i].WaitTime;
					break;
				}
			}
		}

		return ReturnValue;
	}
}
