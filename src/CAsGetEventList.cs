/// <summary>
/// Describes one event list entry: id, name, move_scene, and three resource id and sprite name
/// pairs, one unprefixed, one point_ and one decoration_.
/// </summary>
public class CAsGetEventList
{
    public int mst_event_id;

    public string name;

    public int move_scene;

    /// <summary>
    /// Each resource_id travels with a sprite_name; all three pairs start as zero and an empty
    /// string.
    /// </summary>
    public int resource_id;

    public string sprite_name;

    public int point_resource_id;

    public string point_sprite_name;

    public int decoration_resource_id;        //イベント装飾リソースID

    public string decoration_sprite_name;    //イベント装飾名

    public CAsGetEventList()
    {
        this.mst_event_id = 0;
        this.name = string.Empty;
        this.move_scene = 0;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.point_resource_id = 0;
        this.point_sprite_name = string.Empty;
        this.decoration_resource_id = 0;
        this.decoration_sprite_name = string.Empty;
    }
}
