/// <summary>
/// Holds one CAsGachaEject, a bundle array, a CAsGachaItem, stone_crumb_flag and gacha_ticket_list,
/// which despite its name is a single CAsGachaTicket, not an array.
/// </summary>
public class CAsGacharu
{
    public CAsGachaEject gacha_eject;

    public CAsGachaBundle[] gacha_bundle_list;

    public CAsGachaItem gacha_item;

    public int stone_crumb_flag;

    public CAsGachaTicket gacha_ticket_list;

    public CAsGacharu()
    {
        this.gacha_eject = null;
        this.gacha_bundle_list = null;
        this.gacha_item = null;
        this.stone_crumb_flag = 0;
        this.gacha_ticket_list = null;
    }
}
