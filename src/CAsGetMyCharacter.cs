/// <summary>
/// Describes one owned character: string and master ids, last and first names, an asset bundle id,
/// fans, closet size, current and open class ids, wear_set_num, level and charm.
/// </summary>
public class CAsGetMyCharacter
{
    public string usr_character_id;

    public int mst_character_id;

    public string last_name;

    public string first_name;

    public int mst_2d_assetbundle_id;

    public int fan_num;

    public int max_closet;

    public int mst_class_id;

    public int open_mst_class_id;

    public int wear_set_num;

    /// <summary>
    /// voluntary_training_flag is a string, not an int like the other flags in these types, and it
    /// starts empty.
    /// </summary>
    public string voluntary_training_flag;

    public int level;

    public int charm;

    public CAsGetMyCharacter()
    {
        this.usr_character_id = string.Empty;
        this.mst_character_id = 0;
        this.last_name = string.Empty;
        this.first_name = string.Empty;
        this.mst_2d_assetbundle_id = 0;
        this.fan_num = 0;
        this.max_closet = 0;
        this.mst_class_id = 0;
        this.open_mst_class_id = 0;
        this.wear_set_num = 0;
        this.voluntary_training_flag = string.Empty;
        this.level = 0;
        this.charm = 0;
    }
}
