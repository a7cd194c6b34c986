// お知らせ場所マスタ
public class CMstNotificationPlace
{
	/// <summary>
	/// Each row pairs a place name with an animation name under one id.
	/// </summary>
	public class CMstNotificationPlaceData
	{
		public int	id;
		public string	place_name;
		public string animation_name;

	}

	// お知らせ場所データ
	public CMstNotificationPlaceData[] mst_notification_place;
}
