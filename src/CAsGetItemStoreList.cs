/// <summary>
/// Holds a store id string, an integer type and the CAsGetItemBuyList entries it offers, which
/// start null.
/// </summary>
public class CAsGetItemStoreList
{
    public string mst_item_store_id;

    public int type;

    //アイテム交換所種別

    public CAsGetItemBuyList[] item_buy_list;

    public CAsGetItemStoreList()
    {
        this.mst_item_store_id = string.Empty;
        this.type = 0;
        this.item_buy_list = null;
    }
}
