/// <summary>
/// Holds playerid and password strings, both starting empty, plus a zeroed max_length.
/// </summary>
public class CAsCreateNewPlayerID
{
    public string playerid;

    public string password;

    public int max_length;

    public CAsCreateNewPlayerID()
    {
        this.playerid = string.Empty;
        this.password = string.Empty;
        this.max_length = 0;
    }
}
