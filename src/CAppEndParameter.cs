/// <summary>
/// Saved only from CSaveDataManager.OnApplicationQuit, so changes made after quit are lost.
/// </summary>
public class CAppEndParameter : CSaveParameter
{
    public int selectCharaID = 0;
    public int selectClassID = 0;

}
