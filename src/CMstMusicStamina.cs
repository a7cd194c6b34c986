/*
 * Holds stamina cost rows keyed by song, style and rhythm difficulty, and looks up the cost for
 * one combination.
 */
using UnityEngine;

public class CMstMusicStamina
{
	public CMstMusicStaminaData[] mst_music_stamina;
	public int GetStamina(int a_mst_music_id, int a_mst_style_id, int a_mst_rhythm_difficulty_id)
	{
		for( int i = 0; i < this.mst_music_stamina.Length; ++i )
		{
			if( this.mst_music_stamina[i].mst_music_id == a_mst_music_id &&
				this.mst_music_stamina[i].mst_style_id == a_mst_style_id &&
				this.mst_music_stamina[i].mst_rhythm_difficulty_id == a_mst_rhythm_difficulty_id )
			{
				// Only the first matching row counts; with no match the cost is 0.
				return this.mst_music_stamina[i].stamina;
			}
		}
		return 0;
	}

	public class CMstMusicStaminaData
	{
		public int		id;
		public int		mst_music_id;
		public int		mst_style_id;
		public int		mst_rhythm_difficulty_id;
		public int		stamina;
	}
}
