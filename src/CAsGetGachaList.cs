/// <summary>
/// Holds a CAsGacha array, one CAsGachaItem and an integer bonus; the references start null.
/// </summary>
public class CAsGetGachaList
{
    public CAsGacha[] gacha_list;

    public CAsGachaItem gacha_item;

    public int bonus;

    public CAsGetGachaList()
    {
        this.gacha_list = null;
        this.gacha_item = null;
        this.bonus = 0;
    }
}
