/*----------------------------------------------------------------------------------------*/
/// <summary>
/// チュートリアルデータのグループ
/// A tutorial is looked up by its scene id (CSceneList.eSCENE, the SceneID of tutorial_data) and a
/// sub id; a group names the scene id whose sub ids are chosen by the screen (an event's tutorial
/// takes the event's id as its sub id).
/// </summary>
public class CTutorialDataList
{
	/// <summary>
	/// グループID (int, so callers pass them to CTutorialMain as they are)
	/// </summary>
	public static class eGROUP_ID
	{
		public const int EVENT_STRUCTURE	= (int)CSceneList.eSCENE.eEVENT_TOP;	//イベント構成の説明
	}
}
/*----------------------------------------------------------------------------------------*/
