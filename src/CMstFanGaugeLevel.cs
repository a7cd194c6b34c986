/*
 * Collects every fan gauge level row of one music, difficulty and style into a new list in table
 * order. When no row matches, the list is empty, not null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

public class CMstFanGaugeLevel
{
	public CMstFanGaugeLevelData[]		mst_fan_gauge_level;

	/// <summary>
	/// Parameters come in the order music, difficulty, style, unlike
	/// CMstComboFanGaugeAdd.GetCommboAdd, which takes music, style, difficulty.
	/// </summary>
	public List<CMstFanGaugeLevelData> GetGaugeData( int a_mst_music_id, int a_mst_diff_id, int a_mst_style_id )
	{
	    List<CMstFanGaugeLevelData> mst_level = new List<CMstFanGaugeLevelData>();

		for( int i = 0; i < mst_fan_gauge_level.Length; i++ )
		{
			CMstFanGaugeLevelData data = mst_fan_gauge_level[i];
			if( data.mst_music_id == a_mst_music_id && data.mst_rhythm_difficulty_id == a_mst_diff_id && data.mst_style_id == a_mst_style_id )
			{
				mst_level.Add( data );
			}
		}

		return mst_level;
	}
	//-----------------------------------------------------------------------
	public class CMstFanGaugeLevelData
	{
		public int		id;							// サーバ上のデータのID
		public int		mst_music_id;				// 楽曲ID
		public int		mst_style_id;				// 演出ID
		public int		mst_rhythm_difficulty_id;	// 難易度
		public int		level;						// レベル
		public int		low_fan_gauge_num;			// ファンゲージ下限値
		public int		up_fan_gauge_num;			// ファンゲージ上限値
	}
}
