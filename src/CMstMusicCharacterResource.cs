/*
 * Holds resource rows keyed by song, character and class ids, and returns the first row matching
 * all three, or null.
 */
using UnityEngine;

public class CMstMusicCharacterResource
{
	public CMstMusicCharacterData[] mst_music_character_resource;
	public CMstMusicCharacterData GetData( int a_MusicID, int a_ChrID, int a_ClassID )
	{
		CMstMusicCharacterData res = null;
		for( int i = 0; i < this.mst_music_character_resource.Length; ++i )
		{
			CMstMusicCharacterData data = this.mst_music_character_resource[i];
			// All three ids must match; a row for the same song and character but another class is
			// not used as a fallback.
			if( data.mst_music_id == a_MusicID &&
				data.mst_character_id == a_ChrID &&
				data.mst_class_id == a_ClassID )
			{
				res = data;
				break;
			}
		}

		return res;
	}

	public class CMstMusicCharacterData
	{
		public int id;
		public int mst_music_id;
		public int mst_character_id;
		public int mst_class_id;
		public int motion_resource_id;
		public int motion_camera_resource_id;
		public int sound_pack_resource_id;
		public int song_word_resource_id;
		public int lip_resource_id;
	}
}
