/*
 * Holds level rows keyed by song, style and rhythm difficulty, and returns the level for one
 * combination.
 */
using UnityEngine;

public class CMstMusicScoreLevel
{
	public CMstMusicScoreLevelData[] mst_music_score_level;
	public int GetLevel(int a_mst_music_id, int a_mst_style_id, int a_mst_rhythm_difficulty_id)
	{
		for (int i = 0; i < this.mst_music_score_level.Length; ++i )
		{
			if( this.mst_music_score_level[i].mst_music_id == a_mst_music_id &&
				this.mst_music_score_level[i].mst_style_id == a_mst_style_id &&
				this.mst_music_score_level[i].mst_rhythm_difficulty_id == a_mst_rhythm_difficulty_id )
			{
				// The first match returns; no match returns 0, which callers cannot tell apart
				// from a stored level of 0.
				return this.mst_music_score_level[i].level;
			}
		}
		return 0;
	}

	public class CMstMusicScoreLevelData
	{
		public int id;
		public int mst_music_id;
		public int mst_style_id;
		public int mst_rhythm_difficulty_id;
		public int level;
	}
}
