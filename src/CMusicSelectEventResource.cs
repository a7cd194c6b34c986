/// <summary>
/// 楽曲選択リソース。
/// </summary>
public class CMusicSelectEventResource
{
	/// <summary>テクスチャ定義</summary>
	public class CTextureData
	{
		public int AtlasID;		//!< 使用するアトラスID
		public string Name;		//!< テクスチャ名
	}

	/// <summary>イベント定義</summary>
	public class CEventData
	{
		public int EventID;		//!< イベントID

		/// <summary>
		/// Jacket and Icon each name a texture by an atlas id plus a name.
		/// </summary>
		public CTextureData Jacket;
		public CTextureData Icon;
	}

	/// <summary>MusicSelect_EventResource_Master</summary>
	public CEventData[] music_select_event_data;

	/// <summary>リソース定義を取得する</summary>
	/// <param name="a_EventID">使用するイベントID</param>
	public CEventData GetEventData( int a_EventID )
	{
		CEventData ReturnValue = null;

		// Returns the first event with a matching EventID, or null; the returned object and its
		// textures are the master array's own instances, not copies.
		for( int i=0; i<music_select_event_data.Length; i++ )
		{
			if( music_select_event_data[i].EventID == a_EventID )
			{
				ReturnValue = music_select_event_data[i];
				break;
			}
		}

		return ReturnValue;
	}
}
