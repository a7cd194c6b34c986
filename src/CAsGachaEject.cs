/// <summary>
/// Base type for eject entries, holding place, coin_num, name, description, resource_id and
/// sprite_name; CAsGachaItemEject and CAsGachaWearEject extend it.
/// </summary>
public class CAsGachaEject
{
    public int place;

    public int coin_num;

    public string name;

    public string description;

    public int resource_id;

    public string sprite_name;

    public CAsGachaEject()
    {
        this.place = 0;
        this.coin_num = 0;
        this.name = string.Empty;
        this.description = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
    }
}
