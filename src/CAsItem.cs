/// <summary>
/// Describes one item by id, name, resource and sprite, description and usage_info text, a num and
/// a move_scene, with strings empty and integers zero.
/// </summary>
public class CAsItem
{
    public int mst_item_id;

    public string name;

    public int resource_id;

    public string sprite_name;

    public string description;

    public string usage_info;

    public int num;

    public int move_scene;

    public CAsItem()
    {
        this.mst_item_id = 0;
        this.name = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.description = string.Empty;
        this.usage_info = string.Empty;
        this.num = 0;
        this.move_scene = 0;
    }
}
