/// <summary>
/// Describes a coin box by its ids, increase, max_amount and current coin_amount, with its last
/// time stored twice, as a string and as an int, plus resource and sprite fields.
/// </summary>
public class CAsCoinbox
{
    public int id;

    public int coinbox_id;

    public int increase;

    public int max_amount;

    /// <summary>
    /// Nothing in this class clamps coin_amount to max_amount.
    /// </summary>
    public int coin_amount;

    public string last_coinbox_time;

    //時刻は0:00:00形式文字列1

    public int last_coinbox_unixtime;

    //上記時刻のunixtime

    public int resource_id;

    public string sprite_name;

    public CAsCoinbox()
    {
        this.id = 0;
        this.coinbox_id = 0;
        this.increase = 0;
        this.max_amount = 0;
        this.coin_amount = 0;
        this.last_coinbox_time = null;
        this.last_coinbox_unixtime = 0;
        this.resource_id = 0;
        this.sprite_name = null;
    }
}
