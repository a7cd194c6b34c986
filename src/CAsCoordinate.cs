/// <summary>
/// Describes one coordinate by a string id, character and class ids, num, rank, an is_entry flag
/// held as an int, and a string array of wear ids that starts null.
/// </summary>
public class CAsCoordinate
{
    public string usr_coordinate_id;

    public int mst_character_id;

    public int mst_class_id;

    public int num;

    public int rank;

    public int is_entry;

    public string[] usr_wear_id_list;

    public CAsCoordinate()
    {
        this.usr_coordinate_id = string.Empty;
        this.mst_character_id = 0;
        this.mst_class_id = 0;
        this.num = 0;
        this.rank = 0;
        this.is_entry = 0;
        this.usr_wear_id_list = null;
    }
}
