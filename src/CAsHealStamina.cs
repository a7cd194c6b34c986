/// <summary>
/// Holds stone, free stone and drink counts plus stamina, all integers starting at zero.
/// </summary>
public class CAsHealStamina
{
    public int stone_num;

    public int free_stone_num;

    public int drink_num;

    public int stamina;

    public CAsHealStamina()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.drink_num = 0;
        this.stamina = 0;
    }
}
