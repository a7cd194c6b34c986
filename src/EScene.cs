/// <summary>
/// 移動先のシーン(値は CSceneList.eSCENE)
/// </summary>
public enum EScene
{
	/// <summary>
	/// Values are CSceneList.eSCENE members, so a cast to that enum names the same scene.
	/// </summary>
	Home		= CSceneList.eSCENE.eHOME,
	Present		= CSceneList.eSCENE.ePRESENT,
	IdolSelect	= CSceneList.eSCENE.eIDOL_SELECT,
	Shop		= CSceneList.eSCENE.eSHOP,
	Profile		= CSceneList.eSCENE.ePROFILE,
}
