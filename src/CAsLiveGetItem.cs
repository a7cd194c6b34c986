/// <summary>
/// Describes one reward item of the kind held in the item lists of CAsEndLive: reward and
/// production types, obj_id, wear color, resource and sprite, and a num, all zero or empty at
/// first.
/// </summary>
public class CAsLiveGetItem
{
    public int mst_reward_type_id;

    //報酬種別

    public int mst_reward_production_type_id;

    //報酬排出種別

    public int obj_id;

    public int mst_wear_color_id;

    public int resource_id;

    public string sprite_name;

    public int num;

    public CAsLiveGetItem()
    {
        this.mst_reward_type_id = 0;
        this.mst_reward_production_type_id = 0;
        this.obj_id = 0;
        this.mst_wear_color_id = 0;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.num = 0;
    }
}
