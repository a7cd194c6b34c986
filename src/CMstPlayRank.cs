// プレーヤーランクマスターデータ
public class CMstPlayRank
{
	// プレーヤーランクデータ
	public CMstPlayRankData[] mst_playrank;

	/// <summary>
	/// Each row pairs a numeric rank id with its name.
	/// </summary>
	public class CMstPlayRankData
	{
		public int	id;
		public string	name;

	}
}
