/*
 * Holds note-chart rows keyed by song, style and rhythm difficulty, and defines the marker values
 * that notes use.
 */
using UnityEngine;

public class CMstMusicNote
{
	/// <summary>
	/// ノーツのマーカーの種類(ノーツの marker の値)
	/// </summary>
	public static class eMarkerType
	{
		public const int eNORMAL = 1;		// 通常
		public const int eSKILL = 2;		// スキル発動
	}

	/// <summary>
	/// Must be assigned before GetNoteData, which reads its Length with no null check.
	/// </summary>
	public CMstMusicNoteData[] mst_music_notes;
	public CMstMusicNoteData GetNoteData( int a_mst_music_id, int a_mst_style_id, int a_mst_rhythm_difficulty_id )
	{
		for( int i=0; i<this.mst_music_notes.Length; ++i )
		{
			// The first row matching all three ids is returned with its total_notes count; no
			// match returns null.
			if( this.mst_music_notes[i].mst_music_id == a_mst_music_id &&
				this.mst_music_notes[i].mst_style_id == a_mst_style_id &&
				this.mst_music_notes[i].mst_rhythm_difficulty_id == a_mst_rhythm_difficulty_id )
			{
				return this.mst_music_notes[i];
			}
		}
		return null;
	}

	public class CMstMusicNoteData
	{
		public int		id;
		public int		mst_music_id;
		public int		mst_style_id;
		public int		mst_rhythm_difficulty_id;
		public int		param;
		public int		anime;
		public int		total_notes;
	}
}
