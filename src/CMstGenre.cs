/*
 * Holds genre master rows and maps a genre id to its name by linear search.
 */
using UnityEngine;

public class CMstGenre
{
	public CMstGenreData[] mst_genre;
	public string GetGenreName( int a_mst_genre_id )
	{
		string	name = string.Empty;

		// A null table or an id with no row yields an empty string.
		if( mst_genre == null ){ return name; }

		for(int i = 0; i < mst_genre.Length; i++)
		{
			if( mst_genre[i].id == a_mst_genre_id )
			{
				name = mst_genre[i].name;
				break;
			}
		}
		return name;
	}
	public class CMstGenreData
	{
		public int		id;
		public string	name;
	}

}
