/// <summary>
/// 衣装一覧のチュートリアル指定
/// The costume list's tutorial is looked up by the scene's id (CSceneList.eSCENE) and a sub id,
/// as the other screens pass theirs to CTutorialMain.
/// </summary>
public class CCostumeTutorialManager
{
	/// <summary>チュートリアルのシーンID(衣装一覧)</summary>
	public const int TAG = (int)CSceneList.eSCENE.eCOSTUME_LIST;

	/// <summary>サブシーンID</summary>
	public enum eID
	{
		MAIN = 1,	//衣装一覧の説明
	}
}
