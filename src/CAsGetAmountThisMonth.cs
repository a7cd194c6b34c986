/// <summary>
/// Holds amount and the two stone counts as integers, each starting at zero.
/// </summary>
public class CAsGetAmountThisMonth
{
    public int amount;

    public int stone_num;

    public int free_stone_num;

    public CAsGetAmountThisMonth()
    {
        this.amount = 0;
        this.stone_num = 0;
        this.free_stone_num = 0;
    }
}
