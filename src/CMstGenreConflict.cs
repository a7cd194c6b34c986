/*
 * Holds rows that pair two genre ids with a rate, and returns that rate as a float for one ordered
 * pair of ids.
 */
using UnityEngine;

public class CMstGenreConflict
{
	public CMstGenreConflictData[] mst_genre_conflict;


	//指定したジャンル同士の相性を返す
	public float GetGenreConflictConf( int a_genreID1, int a_genreID2 )
	{
		float	conf = 0f;

		// The scan continues after a match, so a later duplicate row overrides an earlier one; a
		// pair with no row gives 0.
		for(int i = 0; i < mst_genre_conflict.Length; i++)
		{
			if( mst_genre_conflict[i].mst_genre_id1 == a_genreID1 &&
				mst_genre_conflict[i].mst_genre_id2 == a_genreID2 )
			{
				//設定値は0～10で保存されているので、
				//実値を求めるために10で割った値を求める
				conf = (float)mst_genre_conflict[i].rate / 10f;
			}
		}
		return conf;
	}
		
	public class CMstGenreConflictData
	{
		public int id;
		public int mst_genre_id1;
		public int mst_genre_id2;
		public int rate;
	}

}
