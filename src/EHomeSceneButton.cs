/// <summary>
/// None is 0, the default; the four named buttons take 1 to 4.
/// </summary>
public enum EHomeSceneButton
{
	None,
	Standard_Album,
	Standard_Mission,
	AllMenu_Album,
	NewsMenu_Mission
}
