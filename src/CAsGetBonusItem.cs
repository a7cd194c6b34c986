/// <summary>
/// Describes one bonus entry for a login_day: name, reward and production types, obj_id, num, wear
/// color, and resource and sprite fields, all starting at zero or empty.
/// </summary>
public class CAsGetBonusItem
{
    public int login_day;

    public string name;

    public int mst_reward_type_id;

    //報酬種別

    public int mst_reward_production_type_id;

    public int obj_id;

    public int num;

    public int mst_wear_color_id;

    public int resource_id;

    public string sprite_name;

    public CAsGetBonusItem()
    {
        this.login_day = 0;
        this.name = string.Empty;
        this.mst_reward_type_id = 0;
        this.mst_reward_production_type_id = 0;
        this.obj_id = 0;
        this.num = 0;
        this.mst_wear_color_id = 0;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
    }
}
