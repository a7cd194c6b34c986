/// <summary>
/// Holds an integer usr_ticket_id, a name and two counts, ticket_num and use_num, all zero or empty
/// at first.
/// </summary>
public class CAsGachaTicket
{
    public int usr_ticket_id;

    public string name;

    public int ticket_num;

    public int use_num;

    public CAsGachaTicket()
    {
        this.usr_ticket_id = 0;
        this.name = string.Empty;
        this.ticket_num = 0;
        this.use_num = 0;
    }
}
