/// <summary>
/// Holds a gacha id, name, icon string and rarity for one lineup entry, with strings empty and ints
/// zero.
/// </summary>
public class CAsGachaLineup
{
    public int mst_gacha_id;

    public string name;

    public string icon;

    public int rarity;

    public CAsGachaLineup()
    {
        this.mst_gacha_id = 0;
        this.name = string.Empty;
        this.icon = string.Empty;
        this.rarity = 0;
    }
}
