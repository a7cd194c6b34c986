/// <summary>
/// Groups eight integer balances and limits as public fields, all set to zero by the constructor,
/// so an instance that is never filled reads as zero everywhere rather than failing.
/// </summary>
public class CAsBuyItem
{
    public int stone_num;

    public int free_stone_num;

    public int coin_num;

    public int wear_ticket_gold_num;

    public int acce_ticket_num;

    public int drink_num;

    public int max_friend;

    public int max_common_closet;

    public CAsBuyItem()
    {
        this.stone_num = 0;
        this.free_stone_num = 0;
        this.coin_num = 0;
        this.wear_ticket_gold_num = 0;
        this.acce_ticket_num = 0;
        this.drink_num = 0;
        this.max_friend = 0;
        this.max_common_closet = 0;
    }
}
