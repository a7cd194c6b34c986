/// <summary>
/// ウェアサムネイルマスタ
/// </summary>
public class CMstWearThumbnail
{
	/// <summary>
	/// ウェアサムネイルマスタデータ
	/// </summary>
	public class CMstWearThumbnailData
	{
		public int id;
		public int mst_wear_id;
		public int mst_class_id;
		public int resource_id;
		public string sprite_name;
	}

	/// <summary>
	/// ウェアサムネイルマスターデータ
	/// </summary>
	public CMstWearThumbnailData[] mst_wear_thumbnail;

	/// <summary>
	/// 目的のウェア情報を取得する
	/// </summary>
	public CMstWearThumbnailData GetMstWearThumbnailData(int a_mst_wear_id, int a_mst_class_id)
	{
		// Returns the first row that matches both the wear id and the class id.
		foreach (var t in mst_wear_thumbnail)
		{
			if (t.mst_wear_id != a_mst_wear_id)
				continue;
			if (t.mst_class_id != a_mst_class_id)
				continue;

			return t;
		}
		// ウェアが見つからない場合は既定のリソースを持つデータを返す
		return new CMstWearThumbnailData()
		{
			resource_id = 290,
		};
	}

	/// <summary>
	/// 無(true)か有(false)か
	/// </summary>
	public bool IsNullOrEmpty(int a_mst_wear_id, int a_mst_class_id)
	{
		// GetMstWearThumbnailData never returns null, and its fallback uses resource_id 290, so
		// this is true only when a matching row has resource_id 0.
		var data = GetMstWearThumbnailData(a_mst_wear_id, a_mst_class_id);
		return IsNullOrEmpty(data);
	}

	/// <summary>
	/// 無(true)か有(false)か
	/// </summary>
	public bool IsNullOrEmpty(CMstWearThumbnailData a_Data)
	{
		if (a_Data == null)
			return true;
		// A resource_id of 0 counts as empty even when the data object exists.
		if (a_Data.resource_id == 0)
			return true;

		return false;
	}
}
