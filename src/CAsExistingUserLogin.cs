/// <summary>
/// Holds a session_id string and two ints; res_version is zeroed by its field initializer rather
/// than by the constructor.
/// </summary>
public class CAsExistingUserLogin
{
    public string session_id;

    public int recovery_flag;

    public int res_version = 0;

    public CAsExistingUserLogin()
    {
        this.session_id = string.Empty;
        this.recovery_flag = 0;
    }
}
