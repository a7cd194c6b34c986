/*
 * Holds the level-to-experience table and reads the top level and the experience stored for a
 * given level.
 */
using UnityEngine;
using System.Security.Cryptography;

public class CMstCharacterExperience
{
	public CMstCharacterExperienceData[]	mst_character_experience;

	public int GetMaxLevel()
	{
		// Takes the level of the last row, so the table must be ordered by level ascending. An
		// empty table makes the index -1 and throws.
		int count = mst_character_experience.Length -1;
		return mst_character_experience[ count ].level;
	}

	public int GetNextExpValue( int a_Lv )
	{
		for( int i = 0; i < mst_character_experience.Length; i++ )
		{
			// For a_Lv 10 it reads the level 11 row. At the top level no row matches and 0 comes
			// back.
			if( mst_character_experience[i].level == ( a_Lv +1 ))
			{
				return mst_character_experience[i].experience;
			}
		}

		return 0;
	}

	public int GetInitExpValue( int a_Lv )
	{
		for( int i = 0; i < mst_character_experience.Length; i++ )
		{
			if( mst_character_experience[i].level == a_Lv)
			{
				return mst_character_experience[i].experience;
			}
		}

		return 0;
	}

	//-----------------------------------------------------------------------
	public class CMstCharacterExperienceData
	{
		public int		id;				// サーバ上のデータのID
		public int		level;			// レベル
		public int		experience;		// 経験値
	}
}
