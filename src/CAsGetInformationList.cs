/*
 * Holds a name, move_scene, resource and sprite fields, and start and finish DateTimes that the
 * constructor leaves at default(DateTime).
 */
using System;

public class CAsGetInformationList
{
    public string name;

    public int move_scene;

    public int resource_id;

    public string sprite_name;

    public DateTime start_datetime;

    public DateTime finish_datetime;

    public CAsGetInformationList()
    {
        this.name = string.Empty;
        this.move_scene = 0;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
    }
}
