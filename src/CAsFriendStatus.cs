/// <summary>
/// Pairs a string id, starting empty, with an integer status starting at zero.
/// </summary>
public class CAsFriendStatus
{
    public string id;

    public int status;

    public CAsFriendStatus()
    {
        this.id = string.Empty;
        this.status = 0;
    }
}
