/// <summary>
/// Wraps a single max_length integer, which is zero until set.
/// </summary>
public class CAsChangeUserName
{
    public int max_length;

    public CAsChangeUserName()
    {
        this.max_length = 0;
    }
}
