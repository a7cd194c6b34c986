// スタイルマスターデータ
public class CMstStyle
{
// スタイルデータ
	public CMstStyleData[] mst_style;

	public class CMstStyleData
	{
		public int	id;
		public string	name;

	}

	/// <summary>
	/// Returns the first row with a matching id, or null when the id is absent.
	/// </summary>
	public CMstStyleData GetStyleData( int a_id )
	{
		for(int i=0; i<mst_style.Length; i++)
		{
			if( mst_style[i].id == a_id )
			{
				return mst_style[i];
			}
		}

		return null;
	}
}
