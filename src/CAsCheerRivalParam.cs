/// <summary>
/// Holds a name, a charisma value and a cheer_score array; the name and the array start null.
/// </summary>
public class CAsCheerRivalParam
{
    public string name;

    public int charisma;

    public int[] cheer_score;

    public CAsCheerRivalParam()
    {
        this.name = null;
        this.cheer_score = null;
    }
}
