/// <summary>
/// アクティビティ
/// </summary>
public class CActivity : CWindowBase
{
}
