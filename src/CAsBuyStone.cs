/// <summary>
/// Holds stone_num, free_stone_num and price as integers, all starting at zero.
/// </summary>
public class CAsBuyStone
{
    public int stone_num;

    public int free_stone_num;

    public int price;

    public CAsBuyStone()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.price = 0;
    }
}
