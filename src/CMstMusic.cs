/*
 * Holds song master rows, each linking a genre, tempo, length and resource ids, and finds a song
 * by its id.
 */
using UnityEngine;

// 楽曲マスターデータ
public class CMstMusic
{
	public CMstMusicData[] mst_music;
	public CMstMusicData GetMusicData(int a_id)
	{
		for (int i = 0; i < this.mst_music.Length; i++)
		{
			CMstMusicData ret = this.mst_music[i];
			// The first row with the id is returned; with none the result is null, so callers must
			// check before reading fields.
			if (ret.id == a_id) return ret;
		}
		return null;
	}

	public class CMstMusicData
	{
		public int id;
		public string name;
		public int mst_genre_id;
		public int bpm;
		public int play_seconds;
		public int open_flag;
		public int resource_id;
		public string sprite_name;
		public int bg_resource_id;
		public int bg_motion_resource_id;
		public int sound_pack_resource_id;
		public int bgm_resource_id;
		public int effect_resource_id;
	}
}
