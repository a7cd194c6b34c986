/// <summary>
/// ウェア反応マスター
/// </summary>
public class CMstWearReaction
{
	/// <summary>
	/// ウェア反応データ
	/// </summary>
	public class CMstWearReactionData
	{
		public int	id;
		public int mst_wear_id;
		public int mst_character_id;
		public int emotion;
		public int value;
	}
	
	/// <summary>
	/// Plain row holder; nothing here looks rows up by wear or character.
	/// </summary>
	public CMstWearReactionData[] mst_wear_reaction;
}
