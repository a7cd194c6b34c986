/// <summary>
/// Mirrors the layout of CAsExpandCloset but names its limit max_common_closet; all three integers
/// start at zero.
/// </summary>
public class CAsExpandCommonCloset
{
    public int stone_num;

    public int free_stone_num;

    public int max_common_closet;

    public CAsExpandCommonCloset()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.max_common_closet = 0;
    }
}
