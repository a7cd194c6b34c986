// リズムゲーム難易度マスター
public class CMstRhythmDifficulty
{
	// リズムゲーム難易度アイコン情報
	public CMstRhythmDifficultyData[] mst_rhythm_difficulty;

	public class CMstRhythmDifficultyData
	{
		public int	id;
		public string	name;

	}

	/// <summary>
	/// Returns the first row whose id matches, as the array's own element, or null when the id is
	/// absent, so callers must check before reading name.
	/// </summary>
	public CMstRhythmDifficultyData GetRhythmDifficultyData( int a_id )
	{
		for(int i=0; i<mst_rhythm_difficulty.Length; i++)
		{
			if( mst_rhythm_difficulty[i].id == a_id )
			{
				return mst_rhythm_difficulty[i];
			}
		}

		return null;
	}
}
