/// <summary>
/// Describes one area: id, name, coin and item requirements, new, cycle and open flags, an event
/// id, start and end times kept as strings, and a banner id.
/// </summary>
public class CAsGetAreaList
{
    public int mst_area_id;

    public string name;

    public int request_coin_num;

    public int request_item_id;

    public string request_item_name;

    public int request_item_num;

    public int new_flg;

    public int is_cycle;

    public int mst_event_id;

    public string start_time;

    public string end_time;

    public int open_flg;

    public int banner_id;

    public CAsGetAreaList()
    {
        this.mst_area_id = 0;
        this.name = string.Empty;
        this.request_coin_num = 0;
        this.request_item_id = 0;
        this.request_item_name = string.Empty;
        this.request_item_num = 0;
        this.new_flg = 0;
        this.is_cycle = 0;
        this.open_flg = 0;
        this.mst_event_id = 0;
        this.start_time = string.Empty;
        this.end_time = string.Empty;
        // banner_id alone defaults to 1 instead of 0, so an unfilled entry still points at banner
        // 1.
        this.banner_id = 1;
    }
}
