// ニックネームマスターデータ
public class CMstNickName
{
	// ニックネームデータ
	public CMstNickNameData[] mst_nickname;

	public class CMstNickNameData
	{
		public int	id;
		public string	name;
		public int place;
		
	}
	/// <summary>
	/// Returns the name of the first row with a matching id; an unknown id gives string.Empty, not
	/// null.
	/// </summary>
	public string GetNickName(int a_nickname_id){
		
		for(int i=0; i<mst_nickname.Length; i++)
		{
			if(mst_nickname[i].id == a_nickname_id){
				
				return mst_nickname[i].name;
			}
		}
		
		return string.Empty;
	}

}
