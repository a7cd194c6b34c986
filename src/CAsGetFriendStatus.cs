/// <summary>
/// Holds friend_num and unapproved_num counts with a CAsFriendStatus array that starts null.
/// </summary>
public class CAsGetFriendStatus
{
    public int friend_num;

    public int unapproved_num;

    public CAsFriendStatus[] friend_status;

    public CAsGetFriendStatus()
    {
        this.friend_num = 0;
        this.unapproved_num = 0;
        this.friend_status = null;
    }
}
