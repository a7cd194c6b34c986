/// <summary>
/// Holds a single rsa_key string, which starts empty rather than null.
/// </summary>
public class CAsAndroidKey
{
    public string rsa_key;

    public CAsAndroidKey()
    {
        this.rsa_key = string.Empty;
    }
}
