/// <summary>
/// Carries two counts and three integer arrays as public fields; the constructor zeroes the counts
/// and leaves every array null until it is assigned.
/// </summary>
public class CAsAfterCuteStatus
{
    public int free_stone_num;

    public int remain_cute_num;

    public int[] usr_player_id_list;

    public int[] usr_coordinate_id_list;

    public int[] usr_total_cute_list;

    public CAsAfterCuteStatus()
    {
        this.free_stone_num = 0;
        this.remain_cute_num = 0;
        this.usr_player_id_list = null;
        this.usr_coordinate_id_list = null;
        this.usr_total_cute_list = null;
    }
}
