/// <summary>
/// Describes one drop item by reward type, obj_id, wear color, resource, sprite name, num and
/// box_color; only sprite_name is initialized, to an empty string.
/// </summary>
public class CAsEndCheerDropItemData
{
    public int mst_reward_type_id;

    //報酬種別

    public int obj_id;

    public int mst_wear_color_id;

    //wearの場合のみ使用

    public int resource_id;

    public string sprite_name;

    public int num;

    public int box_color;

    public CAsEndCheerDropItemData()
    {
        this.sprite_name = string.Empty;
    }
}
