/// <summary>
/// Pairs CAsItem and CAsMaterial arrays, both starting null.
/// </summary>
public class CAsGetItemList
{
    public CAsItem[] item_list;

    public CAsMaterial[] material_list;

    public CAsGetItemList()
    {
        this.item_list = null;
        this.material_list = null;
    }
}
