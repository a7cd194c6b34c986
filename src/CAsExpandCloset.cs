/// <summary>
/// Holds two stone counts and max_closet as integers, each starting at zero.
/// </summary>
public class CAsExpandCloset
{
    public int stone_num;

    public int free_stone_num;

    public int max_closet;

    public CAsExpandCloset()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.max_closet = 0;
    }
}
