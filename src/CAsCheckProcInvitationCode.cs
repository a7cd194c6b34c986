/// <summary>
/// Holds seven integer counters, six of them in three pairs with a level20 partner (remain,
/// addstone, count) plus presentbox_count; the constructor sets every one to zero.
/// </summary>
public class CAsCheckProcInvitationCode
{
    public int remain;

    public int remain_level20;

    public int addstone_use;

    public int addstone_level20;

    public int count_input;

    public int count_level20;

    public int presentbox_count;

    public CAsCheckProcInvitationCode()
    {
        this.remain = 0;
        this.remain_level20 = 0;
        this.addstone_use = 0;
        this.addstone_level20 = 0;
        this.count_input = 0;
        this.count_level20 = 0;
        this.presentbox_count = 0;
    }
}
