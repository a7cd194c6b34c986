/// <summary>
/// Adds mst_item_id, rarity and usage_info to CAsGachaEject; the base constructor runs first, and
/// this one then sets the inherited fields to the same values again.
/// </summary>
public class CAsGachaItemEject : CAsGachaEject
{
    public int mst_item_id;

    public int rarity;

    public string usage_info;

    public CAsGachaItemEject()
    {
        this.place = 0;
        this.coin_num = 0;
        this.name = string.Empty;
        this.description = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.mst_item_id = 0;
        this.rarity = 0;
        this.usage_info = string.Empty;
    }
}
