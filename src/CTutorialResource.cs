/*
	更新履歴
	2015/10/01　コンバート元ができたので、新規作成
*/


public class CTutorialResource
{
	/*======================================
		section : 型定義
	======================================*/
	public class CTutorialTexture
	{
		/// <summary>
		/// Compared with the page index in CTutorialMain.GetTextureName.
		/// </summary>
		public int ID;
		public string Name;
	};

	public class CTutorialData
	{
		/// <summary>
		/// Stored in the tutorial save data to mark this tutorial as played.
		/// </summary>
		public int ID;
		public int SceneID;
		public int SceneSubID;
		public int AtlasID;
		public string Title;

		public CTutorialTexture[] Texture;
	}

	public CTutorialData[] tutorial_data;

	public CTutorialData GetTutorialData(int a_SceneID, int a_SceneSubID)
	{
		// Linear search that returns the first entry matching both IDs, or null if none matches.
		for (int i=0; i<tutorial_data.Length; ++i) {
			if (tutorial_data[i].SceneID == a_SceneID && tutorial_data[i].SceneSubID == a_SceneSubID) {
				return tutorial_data [i];
			}
		}
		return null;
	}
}
