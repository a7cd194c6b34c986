/// <summary>
/// Describes one gacha entry: id, name, type and event flag, two resource and sprite pairs, a stone
/// cost, a ticket array, and limits given as exec_limit, expire_hours_since_born, remain_secs and
/// remain_exec.
/// </summary>
public class CAsGacha
{
    public int mst_gacha_id;

    public string name;

    public int gacha_type;

    public int event_flag;

    public int resource_id;

    public string sprite_name;

    public int mini_resource_id;

    public string mini_sprite_name;

    public int use_stone_num;

    /// <summary>
    /// gacha_ticket_list starts null rather than empty, so readers must check it before iterating.
    /// </summary>
    public CAsGachaTicket[] gacha_ticket_list;

    public int exec_limit;

    public int expire_hours_since_born;

    public int remain_secs;

    public int remain_exec;

    public CAsGacha()
    {
        this.mst_gacha_id = 0;
        this.name = string.Empty;
        this.gacha_type = 0;
        this.event_flag = 0;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.mini_resource_id = 0;
        this.mini_sprite_name = string.Empty;
        this.use_stone_num = 0;
        this.gacha_ticket_list = null;
        this.exec_limit = 0;
        this.expire_hours_since_born = 0;
        this.remain_secs = 0;
        this.remain_exec = 0;
    }
}
