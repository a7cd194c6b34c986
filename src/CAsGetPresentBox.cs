/*
 * Describes one present: string id, name, reward type, obj_id, num, an int opened flag, wear
 * color, message, and resource and sprite fields.
 */
using System;

public class CAsGetPresentBox
{
    public string usr_present_id;

    public string name;

    public int mst_reward_type_id;

    public int obj_id;

    public int num;

    public int opened;

    public int mst_wear_color_id;

    public string message;

    public int resource_id;

    public string sprite_name;

    /// <summary>
    /// receive_limit_datetime is not set in the constructor, so it stays default(DateTime) until
    /// filled.
    /// </summary>
    public DateTime receive_limit_datetime;

    public CAsGetPresentBox()
    {
        this.usr_present_id = string.Empty;
        this.name = string.Empty;
        this.mst_reward_type_id = 0;
        this.obj_id = 0;
        this.num = 0;
        this.opened = 0;
        this.mst_wear_color_id = 0;
        this.message = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
    }
}
