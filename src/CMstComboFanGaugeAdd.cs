/*
 * Returns the fan gauge add value for a combo count within one music, style and difficulty,
 * caching the rows of the last requested triple. The first call, and any call with a different
 * triple, rebuilds the cache by filtering the full table. Later calls with the same triple only
 * scan the cached rows for the inclusive start_combo to end_combo range holding the count. If no
 * range holds it, the method returns 0.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CMstComboFanGaugeAdd
{
	public CMstComboFanGaugeAddData[]		mst_combo_fan_gauge_add;

	/// <summary>
	/// The starting values of -1 and null force the first call to build the cache.
	/// </summary>
	protected int											specific_mst_music_id = -1;
	protected int											specific_mst_style_id = -1;
	protected int											specific_mst_diff_id = -1;
	protected CMstComboFanGaugeAddData[]	specific_mst_combo_fan_gauge_add = null;

	public int GetCommboAdd( int a_mst_music_id, int a_mst_style_id, int a_mst_diff_id, int a_ComboNum )
	{
		if( specific_mst_combo_fan_gauge_add == null ||
				specific_mst_music_id != a_mst_music_id ||
				specific_mst_style_id != a_mst_style_id ||
				specific_mst_diff_id != a_mst_diff_id )
		{
			BetterList<CMstComboFanGaugeAddData> combo_add = new BetterList<CMstComboFanGaugeAddData>();

			specific_mst_music_id = a_mst_music_id;
			specific_mst_style_id = a_mst_style_id;
			specific_mst_diff_id = a_mst_diff_id;

			for( int i = 0; i < mst_combo_fan_gauge_add.Length; i++ )
			{
				CMstComboFanGaugeAddData data = mst_combo_fan_gauge_add[i];
				if( data.mst_music_id == a_mst_music_id &&
						data.mst_style_id == a_mst_style_id &&
						data.mst_rhythm_difficulty_id == a_mst_diff_id )
				{
					combo_add.Add( data );
				}
			}

			specific_mst_combo_fan_gauge_add = combo_add.ToArray();

			combo_add = null;
		}

		// The first matching range wins, so overlapping ranges resolve to the earlier row in table
		// order.
		for( int i = 0; i < specific_mst_combo_fan_gauge_add.Length; i++ )
		{
			CMstComboFanGaugeAddData data = specific_mst_combo_fan_gauge_add[i];
			if( data.start_combo <= a_ComboNum && a_ComboNum <= data.end_combo ){
				return data.add_value;
			}
		}
		
		return 0;
	}

	//-----------------------------------------------------------------------
	public class CMstComboFanGaugeAddData
	{
		public int		id;							// サーバ上のデータのID
		public int		mst_music_id;				// 楽曲ID
		public int		mst_style_id;				// 演出ID
		public int		mst_rhythm_difficulty_id;	// 難易度
		public int		start_combo;				// コンボ開始
		public int		end_combo;					// コンボ終了
		public int		add_value;					// ファンゲージ増加値
	}
}
