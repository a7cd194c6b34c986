/// <summary>
/// Pairs a CAsLoginBonusData array, starting null, with an integer present_count.
/// </summary>
public class CAsLoginBonus
{
    public CAsLoginBonusData[] login_bonus_data_list;

    public int present_count;

    public CAsLoginBonus()
    {
        this.login_bonus_data_list = null;
        this.present_count = 0;
    }
}
