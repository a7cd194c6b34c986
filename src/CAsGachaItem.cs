/// <summary>
/// Holds stone, free stone and stone crumb counts plus max_present_box_num and now_present_num, all
/// integers starting at zero.
/// </summary>
public class CAsGachaItem
{
    public int stone_num;

    public int free_stone_num;

    public int stone_crumb_num;

    public int max_present_box_num;

    public int now_present_num;

    public CAsGachaItem()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.stone_crumb_num = 0;
        this.max_present_box_num = 0;
        this.now_present_num = 0;
    }
}
