/// <summary>
/// Describes one stone sale entry: store id, resource and sprite, a product_id string, and buy_num
/// with buy_limit, all starting at zero or empty.
/// </summary>
public class CAsGetStoneSaleList
{
    public string mst_stone_store_id;

    public int resource_id;

    public string sprite_name;

    public string product_id;

    public int buy_num;

    public int buy_limit;

    public CAsGetStoneSaleList()
    {
        this.mst_stone_store_id = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.product_id = string.Empty;
        this.buy_num = 0;
        this.buy_limit = 0;
    }
}
