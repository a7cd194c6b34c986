// お知らせシーンマスタ
public class CMstNotificationScene
{
	/// <summary>
	/// Each row links an app scene id to a notification place id.
	/// </summary>
	public class CMstNotificationSceneData
	{
		public int	id;
		public int	mst_appli_scene_id;
		public int  mst_notification_place_id;

	}

	// データ
	public CMstNotificationSceneData[] mst_notification_scene;

}
