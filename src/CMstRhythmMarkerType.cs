// リズムゲーム マーカータイプマスター
public class CMstRhythmMarkerType
{
	/// <summary>
	/// リズムゲーム マーカータイプマスターデータ.
	/// </summary>
	public class CMstRhythmMarkerTypeData
	{
		public int	id;
		public string	name;

	}

	/// <summary>
	/// マーカータイプデータ.
	/// </summary>
	public CMstRhythmMarkerTypeData[] mst_rhythm_marker_type;
}
