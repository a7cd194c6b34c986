/// <summary>
/// Describes one purchasable entry by a string id, resource and sprite, the counts buy_num and
/// buy_limit, and the id and name of the currency item it costs, all zero or empty at first.
/// </summary>
public class CAsGetItemBuyList
{
    public string mst_item_buy_id;

    public int resource_id;
    public string sprite_name;
    public int buy_num;

    //既に購入した数
    public int buy_limit;

    //最大購入数
    public int currency_item_id;

    //使用通貨アイテムＩＤ
    public string currency_item_name;

    //使用通貨アイテム名

    public CAsGetItemBuyList()
    {
        this.mst_item_buy_id = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.buy_num = 0;
        this.buy_limit = 0;
        this.currency_item_id = 0;
        this.currency_item_name = string.Empty;
    }
}
